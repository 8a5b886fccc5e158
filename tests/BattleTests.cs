/*
 * Each test starts the game afresh with Game.Start, which resets the DataManager and save folder,
 * so account and play data must be set after it and before Battle loads the scene that reads them.
 * Time moves only through Host.Wait, Game.Seen or direct Engine.Frame calls, and buttons are
 * pressed by their handler name through Host.Press. Results are read from HUD widgets, from engine
 * statics such as Time.timeScale, from the tof.bin save that Game.Saved reads back, and from the
 * request paths the GameServer recorded.
 */
using System.Linq;
using UnityEngine;
using SolvoVik;
using Xunit;

/// <summary>
/// Battle_Forest: the HUD, waves, auto control, pause, results, the game menu, the camera and the
/// tank.
/// </summary>
public class BattleTests
{
	/// <summary>
	/// Loads the scene through the host's command line and returns the first TankHUD found, which
	/// the tests then read directly.
	/// </summary>
	static TankHUD Battle()
	{
		Host.Command("load Battle_Forest");
		return Game.Find<TankHUD>();
	}

	[Fact]
	public void TheHudShowsHpAmmoWeaponEnemiesAndKillsAndEachAlarmOnce()
	{
		Game.Start();
		Game.Play.m_nTotalEnemySpawnCount = 5;
		Game.Play.m_nEnemyDestructCount = 2;
		TankGame.PlayerScore = 3;
		TankHUD hud = Battle();
		Tank tank = Game.Find<Tank>();
		Assert.Equal(new[] { "30", "InGame_Icon_Cannon", "3/5", "3" }, new[] { hud.m_lbWeaponCount.text, hud.m_sprWeaponIcon.spriteName, hud.m_lbEnemyCount.text, hud.m_lbKillCount.text });

		// A reload progress of 0.25 shows as 75%, so the label gives what is left of the reload
		// rather than what is done.
		tank.weapon.WeaponLists[0].Reloading = true;
		tank.weapon.WeaponLists[0].ReloadingProcess = 0.25f;
		Host.Wait(0.1f);
		Assert.Equal("75%", hud.m_lbWeaponCount.text);
		tank.weapon.CurrentWeapon = 1;
		Host.Wait(0.1f);
		Assert.Equal(new[] { "200", "InGame_Icon_Gun" }, new[] { hud.m_lbWeaponCount.text, hud.m_sprWeaponIcon.spriteName });

		AudioSource sound = SoundManager.Instance.gameObject.GetComponentsInChildren<AudioSource>()[1];
		// The second AudioSource of the sound manager carries the alarm: 200 HP gives a 0.4 bar,
		// which fits a full bar of 500, and the warning clip; at 100 the clip turns to danger, and
		// climbing back to 150 leaves it on danger.
		tank.HP = 200;
		Host.Wait(0.1f);
		Assert.Equal(0.4f, hud.m_sldHP.value);
		Assert.Equal("snd_ingame_warning", sound.clip.name);
		tank.HP = 100;
		Host.Wait(0.1f);
		Assert.Equal("snd_ingame_danger", sound.clip.name);
		tank.HP = 150;
		Host.Wait(0.1f);
		Assert.Equal("snd_ingame_danger", sound.clip.name);
	}

	[Fact]
	public void EachWaveBlinksItsBannerAndAClearStartsTheNextWave()
	{
		Game.Start();
		Game.Play.m_nTotalEnemySpawnCount = 2;
		TankHUD hud = Battle();
		// The banner must stay off for the first second, come on with "Wave 1" within the next
		// three, and be off again a tenth of a second later.
		Assert.False(Game.Seen(() => hud.m_lbWaveStart.enabled, 1.0f));
		Assert.True(Game.Seen(() => hud.m_lbWaveStart.enabled && hud.m_lbWaveStart.text == "Wave 1", 3.0f));
		Host.Wait(0.1f);
		Assert.False(hud.m_lbWaveStart.enabled);
		Assert.Equal("Wave 1", hud.m_lbWave.text);

		// Destroying both spawned enemies clears the wave; after the four-second window, the wave
		// must stay 1 with the clear banner off for 3.9 s, and wave 2 must then start within 0.2 s
		// more.
		Game.Play.m_nEnemyDestructCount = 2;
		Assert.True(Game.Seen(() => hud.m_lbWaveClear.enabled, 4.0f));
		Assert.False(Game.Seen(() => hud.m_lbWaveClear.enabled || Game.Play.m_nWave != 1, 3.9f));
		Host.Wait(0.2f);
		Assert.Equal(2, Game.Play.m_nWave);
		Assert.True(Game.Play.m_bWaveStart);
		Assert.True(Game.Seen(() => hud.m_lbWaveStart.enabled && hud.m_lbWaveStart.text == "Wave 2", 4.0f));
	}

	[Fact]
	public void AutoControlDrivesTheTankToTheNearestTargetFaster()
	{
		Game.Start();
		TankHUD hud = Battle();
		Transform tank = Game.Find<Tank>().transform;
		hud.m_tgAutoControl.value = true;
		hud.m_sldAutoSpeed.value = 0.5f;
		// The speed slider maps to timeScale as 1 + 2 × value: 0.5 gives 2.0 here, and 0.25 gives
		// 1.5 in the pause test.
		Host.Press("OnPressAutoControl");
		Assert.True(Game.Find<TankAI>().enabled);
		Assert.Equal(2.0f, Time.timeScale);
		Host.Wait(1.0f);
		// 36.87 degrees is the yaw whose x and z parts stand in the ratio 3:4, and the tank must
		// by then sit 10 units from the origin.
		Assert.Equal(36.87f, tank.rotation.eulerAngles.y, 1);
		Assert.Equal(10.0f, tank.position.magnitude, 1);

		// Switching auto control off puts timeScale back to 1, and with no input the tank must
		// stay where the AI left it.
		hud.m_tgAutoControl.value = false;
		Host.Press("OnPressAutoControl");
		Host.Wait(1.0f);
		Assert.Equal(1.0f, Time.timeScale);
		Assert.Equal(10.0f, tank.position.magnitude, 1);

		hud.m_tgHideAutoControl.value = true;
		Host.Press("OnPressHideAuto");
		Assert.False(hud.m_tgAutoControl.gameObject.activeSelf);
	}

	[Fact]
	public void PauseStopsTimeSetsTheOptionsAndResumeSaves()
	{
		Game.Start();
		Game.Account.m_nSensitivity = 40;
		TankHUD hud = Battle();
		hud.m_tgAutoControl.value = true;
		Host.Press("OnPressAutoControl");
		Host.Press("OnPressPause");
		Assert.Equal(0.0f, Time.timeScale);
		// Pausing sets timeScale to 0 and fills the options: sensitivity 40 shows as "40" and as
		// 0.4 on its slider, so the slider holds the sensitivity divided by 100.
		Assert.Equal(new[] { "Resume", "Lobby", "40" }, new[] { hud.m_lbResume.text, hud.m_lbLobby.text, hud.m_lbOptSensor.text });
		Assert.Equal(0.4f, hud.m_sldSensitiveOption.value);

		// Slider changes take effect in the next frame even while paused: 0.75 becomes sensitivity
		// 75 and speed 0.25 the label "1.50X"; Resume then restores the 1.5 timeScale and writes
		// the account to tof.bin.
		hud.m_sldSensitiveOption.value = 0.75f;
		hud.m_sldAutoSpeed.value = 0.25f;
		Host.Wait(0.1f);
		Assert.Equal(75, Game.Account.m_nSensitivity);
		Assert.Equal("1.50X", hud.m_lbOptAutoSpeed.text);
		Host.Press("OnPressResume");
		Assert.Equal(1.5f, Time.timeScale);
		Assert.Equal(75, Game.Saved.m_nSensitivity);

		Host.Press("OnPressPause");
		// Leaving for the Lobby from the pause menu resets timeScale to 1.
		Host.Press("OnPressLobby");
		Host.Wait(0.1f);
		Assert.Equal("Lobby", Engine.m_strScene);
		Assert.Equal(1.0f, Time.timeScale);
	}

	[Fact]
	public void ResultsShowTheRecordAndExitGrantsDoubledRewards()
	{
		Game.Start();
		Game.Play.m_nScore = 1200;
		Game.Play.m_nKills = 4;
		Game.Play.m_nHit = 7;
		Game.Play.m_nShoot = 20;
		Game.Play.m_nGolds = 150;
		Game.Play.m_nGems = 5;
		Game.Account.m_bADItemDrop2X = true;
		Game.Account.m_strdeviceUniqueIdentifier = "device-1";
		TankHUD hud = Battle();
		// The result panel must not appear within 2.9 s of GameOver but must be up 0.2 s later,
		// with the control UI hidden.
		Host.Press("GameOver");
		Assert.False(Game.Seen(() => hud.m_objResult.activeSelf, 2.9f));
		Host.Wait(0.2f);
		Assert.True(hud.m_objResult.activeSelf);
		Assert.False(hud.m_objControlUI.activeSelf);
		Assert.Equal(new[] { "Scout", "Tier : 1", "Tank_01" }, new[] { hud.m_lbTankName.text, hud.m_lbTankTier.text, hud.m_sprTankImage.spriteName });
		Assert.Equal(new[] { "Your Tank", "Your Record", "Score", "Kills", "Hits", "Reward (Drop 2X)", "Golds", "Gems" },
			new[] { hud.m_lbYourTank, hud.m_lbYourRecord, hud.m_lbYourScore, hud.m_lbYourKills, hud.m_lbYourHits, hud.m_lbDefaultReward, hud.m_lbRewardGolds, hud.m_lbRewardGems }.Select(label => label.text));
		// Hits show hits over shots with their rate, 7/20 being 35%; the 2X marks follow
		// m_bADItemDrop2X, and the record is copied into the account and sent as updatePlay with
		// the device id.
		Assert.Equal(new[] { "1200", "4", "7/20 (35%)", "150 (2X)", "5 (2X)" }, new[] { hud.m_lbScore, hud.m_lbKills, hud.m_lbHits, hud.m_lbGolds, hud.m_lbGems }.Select(label => label.text));
		Assert.Equal(new[] { 1200, 1, 4 }, new[] { Game.Account.m_nScore, Game.Account.m_nWave, Game.Account.m_nKills });
		Assert.Contains("/tof/updatePlay.php?id=device-1", Host.m_Server.m_lstRequests);

		Host.Press("OnPressExit");
		Host.Wait(0.1f);
		Assert.Equal("Lobby", Engine.m_strScene);
		// Exit saves doubled rewards: 150 golds become 300, 5 gems become 10 free cash, and the
		// score of 1200 becomes the high score.
		Assert.Equal(new[] { 300, 10, 1200 }, new[] { Game.Saved.GetGold(), Game.Saved.GetFreeCash(), Game.Saved.GetHighScore() });
	}

	[Fact]
	public void ResultsWithNoShotsShowNoRateAndExitGrantsPlainRewards()
	{
		Game.Start();
		Game.Play.m_nGolds = 150;
		TankHUD hud = Battle();
		Host.Press("GameOver");
		// Auto control is switched on after GameOver so that Exit can be shown to bring timeScale
		// back to 1 from 2.
		hud.m_tgAutoControl.value = true;
		hud.m_sldAutoSpeed.value = 0.5f;
		Host.Press("OnPressAutoControl");
		Host.Wait(3.1f);
		// With no shots the rate shows as 0%, and without the 2X flag no mark or doubling appears.
		Assert.Equal(new[] { "0/0 (0%)", "150", "Reward" }, new[] { hud.m_lbHits.text, hud.m_lbGolds.text, hud.m_lbDefaultReward.text });
		Host.Press("OnPressExit");
		Assert.Equal(150, Game.Account.GetGold());
		Assert.Equal(1.0f, Time.timeScale);
	}

	[Fact]
	public void TheGameMenuOpensOnEscapeAndItsButtonsLoadScenes()
	{
		Game.Start();
		TankHUD hud = Battle();
		// Escape opens the game menu and frees the cursor; Continue closes it and locks the cursor
		// again.
		Input.SetKey(KeyCode.Escape, true);
		Host.Wait(0.1f);
		Assert.True(hud.GameMenu.activeSelf);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
		Host.Press("Continue");
		Assert.False(hud.GameMenu.activeSelf);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

		// timeScale is set to 0 first, so the test shows BackToMainmenu restoring it to 1 and
		// showing the cursor.
		Time.timeScale = 0.0f;
		Host.Press("BackToMainmenu");
		Host.Wait(0.1f);
		Assert.Equal("Menu", Engine.m_strScene);
		Assert.Equal(1.0f, Time.timeScale);
		Assert.True(Cursor.visible);
		Host.Press("Play");
		Host.Wait(0.1f);
		Assert.Equal("Battle_Forest", Engine.m_strScene);
		Host.Press("ExitGame");
		Assert.True(Engine.m_bQuit);
	}

	[Fact]
	public void ContinueWithNoPlayerTankReloadsTheBattle()
	{
		Game.Start();
		Battle();
		// With the player tank destroyed, Continue reloads the battle, and the reload creates a
		// fresh tank.
		Object.Destroy(Game.Find<Tank>().gameObject);
		Host.Press("Continue");
		Host.Wait(0.1f);
		Assert.Equal("Battle_Forest", Engine.m_strScene);
		Assert.NotNull(Game.Find<Tank>());
	}

	[Fact]
	public void TheGameOverScoreFollowsThePlayerScore()
	{
		Game.Start();
		Battle();
		TankGame.PlayerScore = 7;
		Host.Wait(0.1f);
		Assert.Equal("7", Game.Find<GameOverScore>().ScoreText.text);
	}

	[Fact]
	public void TheFreeCameraMovesRisesAndTurnsWithoutRoll()
	{
		Game.Start();
		Battle();
		Transform camera = Game.Find<CameraController>().transform;
		Input.SetAxis("Vertical", 1.0f);
		Input.SetKey(KeyCode.Space, true);
		Host.Wait(1.0f);
		// One second of full Vertical axis with Space held moves the camera 10 units forward and
		// 10 up.
		Assert.Equal(10.0f, camera.position.z, 1);
		Assert.Equal(10.0f, camera.position.y, 1);
		Input.SetAxis("Vertical", 0.0f);
		Input.SetKey(KeyCode.Space, false);
		// Half a second of Mouse X 1 and Mouse Y -1 turns the camera about 30 degrees in pitch and
		// in yaw, near 60 degrees a second each, while roll stays exactly 0.
		Input.SetAxis("Mouse X", 1.0f);
		Input.SetAxis("Mouse Y", -1.0f);
		Host.Wait(0.5f);
		Assert.InRange(camera.rotation.eulerAngles.x, 25.0f, 35.0f);
		Assert.InRange(camera.rotation.eulerAngles.y, 25.0f, 35.0f);
		Assert.Equal(0.0f, camera.rotation.eulerAngles.z);
	}

	[Fact]
	public void TheTankDrivesTurnsAndScrollsItsTracks()
	{
		Game.Start();
		Battle();
		SimpleControl drive = Game.Find<SimpleControl>();
		Input.SetKey(KeyCode.W, true);
		// A second at twice the host's frame rate.
		for (int i = 0; i < 60; i++)
			Engine.Frame(Host.FRAME_TIME / 2);
		// In that second, W drives the tank 30 units forward, turns the left wheels 60 degrees and
		// scrolls the left track texture by 2.
		Assert.Equal(30.0f, drive.transform.position.z, 1);
		Assert.Equal(60.0f, drive.LeftWheels[0].transform.rotation.eulerAngles.x, 1);
		Assert.Equal(2.0f, drive.LeftTrack.GetComponent<Renderer>().material.mainTextureOffset.y, 1);
		Input.SetKey(KeyCode.W, false);
		Input.SetKey(KeyCode.D, true);
		Host.Wait(1.0f);
		// A second of D alone turns the tank 30 degrees and leaves the right track texture at an
		// offset of 4.
		Assert.Equal(30.0f, drive.transform.rotation.eulerAngles.y, 1);
		Assert.Equal(4.0f, drive.RightTrack.GetComponent<Renderer>().material.mainTextureOffset.y, 1);
	}
}
