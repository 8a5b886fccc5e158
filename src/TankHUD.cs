/*
 * Drives the in-battle HUD for the player's tank. Each frame it refreshes ammo or reload progress,
 * health with one-shot low-health alerts, the weapon icon and remaining enemies. It also runs two
 * timed banners that alternate between wave clear and the next wave start. Game state from
 * DataManager decides when the results panel appears, after which best records are kept and
 * reported. Rewards are granted only when leaving through OnPressExit, and pause, resume and auto
 * control all steer Time.timeScale, which also paces the banner and result timers.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoVik;

public class TankHUD : MonoBehaviour
{
	public TankController	TankController;
	public Text 			HPText;
	public Text 			AmmoText;
	public Text 			ScoreText;
	public GameObject		GameMenu;

	public UISlider 		m_sldHP;
	public UISprite 		m_sprWeaponIcon;
	public UILabel 			m_lbWeaponCount;
	public UILabel 			m_lbEnemyCount;
	public UILabel 			m_lbKillCount;
	public GameObject 		m_objControlUI;
	public GameObject 		m_objResult;	
	public GameObject 		m_objPause;

	public UISprite			m_sprTankImage;
	public UILabel			m_lbYourTank;	
	public UILabel			m_lbTankName;		
	public UILabel			m_lbTankTier;	
	public UILabel			m_lbYourRecord;		
	public UILabel			m_lbYourScore;			
	public UILabel			m_lbYourKills;			
	public UILabel			m_lbYourHits;				
	public UILabel	 		m_lbDefaultReward;				
	public UILabel			m_lbRewardGolds;					
	public UILabel			m_lbRewardGems;					

	public UILabel			m_lbScore;						
	public UILabel			m_lbKills;							
	public UILabel			m_lbHits;								
	public UILabel			m_lbGolds;									
	public UILabel			m_lbGems;										

	public UILabel 			m_lbExit;
	public UILabel			m_lbResume;						
	public UILabel			m_lbLobby;					

	public UILabel 			m_lbSensivility;							
	public UILabel		 	m_lbOptSensor;
	public UISlider			m_sldSensitiveOption;

	/// <summary>
	/// Set by OnPressPause and cleared by OnPressResume; UpdateOption copies slider values into
	/// settings only while it is true.
	/// </summary>
	private bool			m_bPause;

	public UILabel 			m_lbWave;
	public UILabel 			m_lbWaveStart;
	public UILabel 			m_lbWaveClear;

	/// <summary>
	/// Starts true so the first wave's banner plays as soon as the scene runs.
	/// </summary>
	private bool			m_bWaveStart = true;
	private float			m_fWaveStartTime;
	private float 			m_fWaveStartBlink;

	private bool 			m_bWaveClear;
	/// <summary>
	/// Latches wave-clear detection so UpdateHUD raises the clear once per wave; UpdateWaveStart
	/// re-arms it when its banner ends.
	/// </summary>
	private bool 			m_bWaveClearEvent;
	private float 			m_fWaveClearTime;
	private float 			m_fWaveClearBlink;

	public UIToggle 		m_tgAutoControl;
	public UILabel 			m_lbAutoControl;
	public UIToggle 		m_tgHideAutoControl;
	public UILabel 			m_lbHideAutoControl;
	public UISlider			m_sldAutoSpeed;
	public UILabel 			m_lbAutoSpeed;
	public UILabel		 	m_lbOptAutoSpeed;

	/// <summary>
	/// Zero means not yet captured; InitUIHP fills it with the tank's HP the first time a target
	/// tank is found.
	/// </summary>
	private int 			m_nMaxHP;
	private int				m_nHP;

	/// <summary>
	/// Each alert plays once per HUD lifetime, as nothing in this class clears these flags.
	/// </summary>
	private bool			m_bWarning;
	private bool			m_bDanger;
	private AudioClip 		m_acBGM;
	private AudioClip 		m_acDanger;
	private AudioClip 		m_acWarning;
	
	void Start()
	{
		// Marks the match as running; UpdateResult waits for this to become GAMEOVER, which
		// GameMainmenu.GameOver sets.
		DataManager.Instance.m_nGameState = GameState.PLAY;
		// These Text fields stay hidden; the UILabel and UISlider fields carry the HUD instead.
		HPText.enabled = false;
		AmmoText.enabled = false;
		ScoreText.enabled = false;

		if(GameMenu)
		{
			GameMenu.SetActive(false);
		}
		
		// Replaces any inspector-assigned controller with the first TankController found in the
		// scene; its TargetTank is read every frame.
		TankController = (TankController)FindObjectOfType(typeof(TankController));

		m_acBGM = SoundManager.Instance.LoadAudioClip("Music/Play_Epic");
		m_acDanger = SoundManager.Instance.LoadAudioClip("Sound/snd_ingame_danger");
		m_acWarning = SoundManager.Instance.LoadAudioClip("Sound/snd_ingame_warning");

		SoundManager.Instance.PlayAudioClipBGM(m_acBGM, 0.7f);

		m_objResult.SetActive(false);
		m_objPause.SetActive(false);

		m_lbWaveStart.enabled = false;
		m_lbWaveClear.enabled = false;

		InitAutoControl();
	}

	void InitAutoControl()
	{
		// Auto control starts off at 1x speed each time the battle scene loads.
		m_tgAutoControl.value = false;
		m_tgHideAutoControl.value = false;
		m_sldAutoSpeed.value = 0;

		// Korean reads the _kr text table; every other language uses the default one, as in
		// ViewResult and OnPressPause.
		if(DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean)
		{
			m_lbAutoControl.text = DataManager.Instance.GetTextData().GetComment_kr(1411);
			m_lbHideAutoControl.text = DataManager.Instance.GetTextData().GetComment_kr(1412);
			m_lbAutoSpeed.text = DataManager.Instance.GetTextData().GetComment_kr(1413);
		}
		else if(DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean)
		{
			m_lbAutoControl.text = DataManager.Instance.GetTextData().GetComment(1411);
			m_lbHideAutoControl.text = DataManager.Instance.GetTextData().GetComment(1412);
			m_lbAutoSpeed.text = DataManager.Instance.GetTextData().GetComment(1413);
		}

		// Stays empty until pausing, when UpdateOption writes the speed multiplier into it.
		m_lbOptAutoSpeed.text = "";
	}

	void OnPressAutoControl()
	{
		// Requires TankController and its TargetTank to be set, and the tank to carry a TankAI
		// component.
		TankAI tankAI = this.TankController.TargetTank.gameObject.GetComponent<TankAI>();

		tankAI.enabled = m_tgAutoControl.value;

		// A slider value of 0.5 gives 1 + 0.5 * 2 = 2, double speed; a value of 1 gives triple
		// speed.
		if(m_tgAutoControl.value)
			Time.timeScale = 1 + m_sldAutoSpeed.value * 2;
		else
			Time.timeScale = 1;
	}

	void OnPressHideAuto()
	{
		// Only the toggle disappears; auto control keeps whatever state it had.
		m_tgAutoControl.gameObject.SetActive(!m_tgHideAutoControl.value);
	}

	void Update()
	{
		// UpdateHUD runs before UpdateWaveClear so a clear detected this frame starts its timer in
		// the same frame.
		UpdateHUD();
		UpdateResult();
		UpdateOption();
		UpdateWaveStart();
		UpdateWaveClear();
	}

	void UpdateWaveStart()
	{
		if(!m_bWaveStart)
			return;

		// Uses scaled time, so the banner stops while paused and runs faster under auto speed.
		m_fWaveStartTime += Time.deltaTime;
		if(m_fWaveStartTime > 1.0f)
		{
			// From 1 s to 4 s the label blinks: 0.5 s hidden while the blink timer climbs to 0.5,
			// then 0.5 s shown while it drains to 0.
			if(!m_lbWaveStart.enabled)
			{
				m_fWaveStartBlink += Time.deltaTime;
				if(m_fWaveStartBlink > 0.5f)
				{
					m_fWaveStartBlink = 0.5f;
					m_lbWaveStart.enabled = true;	
					
					// Text is refreshed each time the label reappears, reading the wave number
					// UpdateWaveClear last incremented.
					m_lbWaveStart.text = "Wave " + DataManager.Instance.GetPlayData().m_nWave.ToString();
				}
			}
			else
			{
				m_fWaveStartBlink -= Time.deltaTime;
				if(m_fWaveStartBlink < 0.0f)
				{
					m_fWaveStartBlink = 0.0f;		
					m_lbWaveStart.enabled = false;						
				}
			}

		}

		if(m_fWaveStartTime > 4.0f)
		{
			m_fWaveStartTime = 0.0f;
			m_lbWaveStart.enabled = false;	
			m_bWaveStart = false;
			// Re-arming clear detection only here means a remaining count of zero during the
			// banner cannot trigger another clear.
			m_bWaveClearEvent = false;

			// The permanent wave label changes only when the banner finishes, about 4 s after the
			// wave number rose.
			m_lbWave.text = "Wave " + DataManager.Instance.GetPlayData().m_nWave.ToString();
		}
	}

	void UpdateWaveClear()
	{
		if(!m_bWaveClear)
			return;

		m_fWaveClearTime += Time.deltaTime;
		if(m_fWaveClearTime > 1.0f)
		{
			if(!m_lbWaveClear.enabled)
			{
				m_fWaveClearBlink += Time.deltaTime;
				if(m_fWaveClearBlink > 0.5f)
				{
					m_fWaveClearBlink = 0.5f;
					m_lbWaveClear.enabled = true;							
				}
			}
			else
			{
				m_fWaveClearBlink -= Time.deltaTime;
				if(m_fWaveClearBlink < 0.0f)
				{
					m_fWaveClearBlink = 0.0f;		
					m_lbWaveClear.enabled = false;						
				}
			}

		}

		if(m_fWaveClearTime > 4.0f)
		{
			// Checked after the blink block, so from 4 s to 8 s the label stays hidden even when
			// the blink turns it back on.
			m_lbWaveClear.enabled = false;	
		}

		// After 8 s the next wave begins and the start banner takes over with its timer at 0;
		// m_fWaveClearTime is left as is until UpdateHUD zeroes it at the next clear.
		if(m_fWaveClearTime > 8.0f)
		{
			print("wave start");
			m_bWaveStart = true;
			m_bWaveClear = false;
			DataManager.Instance.GetPlayData().m_nWave++;
			DataManager.Instance.GetPlayData().m_bWaveStart = true;
		}
	}

	/// <summary>
	/// Counts scaled seconds since game over; m_bResult makes ViewResult run only once, as nothing
	/// here resets it.
	/// </summary>
	float m_fResultCount;
	bool m_bResult;

	void UpdateResult()
	{
		if(DataManager.Instance.m_nGameState != GameState.GAMEOVER)
			return;

		if(!m_bResult)
		{
			m_fResultCount += Time.deltaTime;
			// Results appear 3 s after game over; at time scale 0 this countdown does not advance.
			if(m_fResultCount > 3.0f)
			{
				ViewResult();
				m_fResultCount = 0;
				m_bResult = true;
			}
		}
	}

	void UpdateHUD()
	{
		// Runs first so the ratio below has a max HP once the tank exists.
		InitUIHP();

		if(this.TankController != null && this.TankController.TargetTank != null)
		{
			if(this.TankController.TargetTank.weapon) 
			{
				WeaponLauncher weapon = this.TankController.TargetTank.weapon.GetCurrentWeapon();
				if(weapon) 
				{
					if(weapon.Reloading) 
					{
						// Shows how much reload remains: a ReloadingProcess of 0.25 gives
						// floor(0.75 * 100) = 75%.
						m_lbWeaponCount.text = Mathf.Floor((1f - weapon.ReloadingProcess) * 100f) + "%";
					}
					else
					{
						m_lbWeaponCount.text = weapon.Ammo.ToString();
					}
				}	
			}

			m_nHP = this.TankController.TargetTank.HP;

			// Float cast avoids integer division; with max 200 and HP 80 the slider reads 0.4 and
			// sounds the warning, and at HP 40 it reads 0.2 for danger.
			m_sldHP.value = ((float)m_nHP / m_nMaxHP);

			if(!m_bWarning && m_sldHP.value <= 0.4f)
			{
				m_bWarning = true;
				SoundManager.Instance.PlayAudioClip(m_acWarning, false);
			}

			// A single big hit can cross both thresholds in one frame, playing both clips.
			if(!m_bDanger && m_sldHP.value <= 0.2f)
			{
				m_bDanger = true;
				SoundManager.Instance.PlayAudioClip(m_acDanger, false);
			}

			// Weapon indices other than 0 and 1 leave the previous icon in place.
			if(this.TankController.GetWeapon() == 0)
				m_sprWeaponIcon.spriteName = "InGame_Icon_Cannon";
			else if(this.TankController.GetWeapon() == 1)
				m_sprWeaponIcon.spriteName = "InGame_Icon_Gun";

			int nTotalCount = DataManager.Instance.GetPlayData().GetTotalEnemySpawnCount();
			int nDestructCount = DataManager.Instance.GetPlayData().GetEnemyDestructCount();

			// Remaining enemies are spawned minus destroyed; 10 spawned and 7 destroyed shows
			// 3/10.
			int nLifeCount = nTotalCount - nDestructCount;

			m_lbEnemyCount.text = nLifeCount.ToString() + "/" + nTotalCount.ToString();
			m_lbKillCount.text = TankGame.PlayerScore.ToString();

			// With nothing spawned yet 0 - 0 is 0 and counts as cleared unless the latch is set;
			// the clear timer restarts from 0 here.
			if(!m_bWaveClearEvent && nLifeCount <= 0)
			{
				print("wave clear");
				m_bWaveClear = true;
				m_bWaveClearEvent = true;
				m_fWaveClearTime = 0.0f;					
			}
		}
	}

	private void UpdateOption()
	{
		if(!m_bPause)
		return;

		// Slider 0 to 1 is stored as a whole percent, truncated: 0.357 becomes 35.
		DataManager.Instance.GetAccount().m_nSensitivity = (int)(m_sldSensitiveOption.value * 100f);
		m_lbOptSensor.text = DataManager.Instance.GetAccount().m_nSensitivity.ToString();

		// Shows the speed auto control would use, e.g. 0.5 gives 2.00X; nothing changes until
		// OnPressAutoControl or OnPressResume applies it.
		m_lbOptAutoSpeed.text = (1 + m_sldAutoSpeed.value * 2).ToString("N2") + "X";
	}

	/// <summary>
	/// Called by GameMainmenu.Continue; the mouse is locked while the menu is hidden and unlocked
	/// while it shows, and without a GameMenu nothing happens.
	/// </summary>
	public void ShowMenu(bool active)
	{
		if(GameMenu)
		{
			GameMenu.SetActive(active);
			MouseLock.MouseLocked = !active;
		}
	}

	void InitUIHP()
	{
		// Captures only the first HP seen, so a tank already damaged at that moment has that value
		// as its 100% mark.
		if(this.TankController != null && this.TankController.TargetTank != null && m_nMaxHP == 0)
		{
			m_nMaxHP = this.TankController.TargetTank.HP;
			m_nHP = this.TankController.TargetTank.HP;
		}
	}

	void ViewResult()
	{
		// Tank name, tier and picture come from the account's selected slot, not from the tank in
		// the scene.
		int nTankIndex = DataManager.Instance.GetAccount().m_nSelectTankSlot;
		int nTankID = DataManager.Instance.GetAccount().GetPlayer(nTankIndex).GetID();
		int nTankLevel = DataManager.Instance.GetAccount().GetPlayer(nTankIndex).GetLevel();
		string id = DataManager.Instance.GetAccount().m_strdeviceUniqueIdentifier;

		m_objResult.SetActive(true);
		m_objControlUI.SetActive(false);

		m_lbTankName.text = DataManager.Instance.GetTankData().GetName(nTankID);
		m_lbTankTier.text = "Tier : " + nTankLevel.ToString();
		m_sprTankImage.spriteName = DataManager.Instance.GetTankData().GetPicture(nTankID);

		if(DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean)
		{
			m_lbYourTank.text = DataManager.Instance.GetTextData().GetComment_kr(1601);
			m_lbYourRecord.text = DataManager.Instance.GetTextData().GetComment_kr(1602);
			m_lbYourScore.text = DataManager.Instance.GetTextData().GetComment_kr(1603);
			m_lbYourKills.text = DataManager.Instance.GetTextData().GetComment_kr(1604);
			m_lbYourHits.text = DataManager.Instance.GetTextData().GetComment_kr(1605);
			m_lbDefaultReward.text = DataManager.Instance.GetTextData().GetComment_kr(1606);
			m_lbRewardGolds.text = DataManager.Instance.GetTextData().GetComment_kr(1607);
			m_lbRewardGems.text = DataManager.Instance.GetTextData().GetComment_kr(1608);

			m_lbExit.text = DataManager.Instance.GetTextData().GetComment_kr(1410);
			
			
			// With the ad double-drop flag the reward heading gets an extra note; the doubling
			// itself is applied in OnPressExit.
			if(DataManager.Instance.GetAccount().m_bADItemDrop2X)
			{
				m_lbDefaultReward.text += " (" + DataManager.Instance.GetTextData().GetComment_kr(1316) + ")";
			}
		}
		else if(DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean)
		{
			m_lbYourTank.text = DataManager.Instance.GetTextData().GetComment(1601);
			m_lbYourRecord.text = DataManager.Instance.GetTextData().GetComment(1602);
			m_lbYourScore.text = DataManager.Instance.GetTextData().GetComment(1603);
			m_lbYourKills.text = DataManager.Instance.GetTextData().GetComment(1604);
			m_lbYourHits.text = DataManager.Instance.GetTextData().GetComment(1605);
			m_lbDefaultReward.text = DataManager.Instance.GetTextData().GetComment(1606);
			m_lbRewardGolds.text = DataManager.Instance.GetTextData().GetComment(1607);
			m_lbRewardGems.text = DataManager.Instance.GetTextData().GetComment(1608);

			m_lbExit.text = DataManager.Instance.GetTextData().GetComment(1410);
			
			if(DataManager.Instance.GetAccount().m_bADItemDrop2X)
			{
				m_lbDefaultReward.text += " (" + DataManager.Instance.GetTextData().GetComment(1316) + ")";
			}
		}

		float fHit = DataManager.Instance.GetPlayData().m_nHit;
		float fShoot = DataManager.Instance.GetPlayData().m_nShoot;
		// Zero shots count as one so the rate is 0% instead of a division by zero; 7 hits of 20
		// shots gives 35%, truncated when shown.
		if(fShoot == 0)
			fShoot = 1;
		float fHitRate = (fHit / fShoot) * 100;

		m_lbScore.text = DataManager.Instance.GetPlayData().m_nScore.ToString();
		m_lbKills.text = DataManager.Instance.GetPlayData().m_nKills.ToString();
		m_lbHits.text = DataManager.Instance.GetPlayData().m_nHit.ToString() + "/" + DataManager.Instance.GetPlayData().m_nShoot.ToString() + " (" + ((int)fHitRate).ToString() + "%)";
		m_lbGolds.text = DataManager.Instance.GetPlayData().m_nGolds.ToString();
		m_lbGems.text = DataManager.Instance.GetPlayData().m_nGems.ToString();

		// Best score, wave, kills and time are each raised on their own when this run is at least
		// as high, so the records can come from different runs.
		if(DataManager.Instance.GetAccount().m_nScore <= DataManager.Instance.GetPlayData().m_nScore)
		{
			DataManager.Instance.GetAccount().m_nScore = DataManager.Instance.GetPlayData().m_nScore;
		}

		if(DataManager.Instance.GetAccount().m_nWave <= DataManager.Instance.GetPlayData().m_nWave)
		{
			DataManager.Instance.GetAccount().m_nWave = DataManager.Instance.GetPlayData().m_nWave;
		}

		if(DataManager.Instance.GetAccount().m_nKills <= DataManager.Instance.GetPlayData().m_nKills)
		{
			DataManager.Instance.GetAccount().m_nKills = DataManager.Instance.GetPlayData().m_nKills;
		}

		if(DataManager.Instance.GetAccount().m_nTime <= DataManager.Instance.GetPlayData().m_nTime)
		{
			DataManager.Instance.GetAccount().m_nTime = DataManager.Instance.GetPlayData().m_nTime;
		}
		
		// Sent once per match, since ViewResult runs once; only the device identifier goes in the
		// query.
		PHP.Instance.SendPacket(Protocol.URL + "updatePlay.php?id=" + id, false);

		if(DataManager.Instance.GetAccount().m_bADItemDrop2X)
		{
			// Label suffix only; gold and gems are doubled when OnPressExit grants them.
			m_lbGolds.text += " (2X)";
			m_lbGems.text += " (2X)";
		}
	}

	public void OnPressExit()
	{
		// The only path that grants this run's gold and gems; OnPressLobby leaves without them.
		int nGoldScale = 1;
		int nGemScale = 1;

		if(DataManager.Instance.GetAccount().m_bADItemDrop2X)
		{			
			// With the flag, 40 gold earned adds 80; gems go to free cash with the same factor.
			nGoldScale *= 2;
			nGemScale *= 2;			
		}

		DataManager.Instance.GetAccount().AddGold(DataManager.Instance.GetPlayData().m_nGolds * nGoldScale);
		DataManager.Instance.GetAccount().AddFreeCash(DataManager.Instance.GetPlayData().m_nGems * nGemScale);

		// High score is kept apart from m_nScore and replaced only by a strictly higher score.
		if(DataManager.Instance.GetAccount().GetHighScore() < DataManager.Instance.GetPlayData().m_nScore)
		{
			DataManager.Instance.GetAccount().SetHighScore(DataManager.Instance.GetPlayData().m_nScore);
		}

		// Account is copied into save data before writing, so the file includes the rewards just
		// added.
		DataManager.Instance.GetSaveData().SetAccount(DataManager.Instance.GetAccount());
		DataManager.Instance.GetSaveData().SaveGameData<SaveData>(DataManager.Instance.GetSaveData(), Save.FILE);

		// Auto control may have raised the time scale, and it carries into the next scene.
		Time.timeScale = 1.0f;
		Application.LoadLevel("Lobby");	


	}

	public void OnPressPause()
	{
		// Freezes the wave banners and result countdown, which run on scaled deltaTime; Update
		// itself keeps running.
		Time.timeScale = 0.0f;
		m_bPause = true;
		m_objPause.SetActive(true);

		if(DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean)
		{
			m_lbResume.text = DataManager.Instance.GetTextData().GetComment_kr(1409);		
			m_lbLobby.text = DataManager.Instance.GetTextData().GetComment_kr(1410);
		}
		else if(DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean)
		{
			m_lbResume.text = DataManager.Instance.GetTextData().GetComment(1409);		
			m_lbLobby.text = DataManager.Instance.GetTextData().GetComment(1410);
		}

		m_lbOptSensor.text = DataManager.Instance.GetAccount().m_nSensitivity.ToString();
		// Slider is loaded from the saved value first, since UpdateOption writes the slider back
		// every frame while paused; 35 becomes 0.35.
		m_sldSensitiveOption.value = DataManager.Instance.GetAccount().m_nSensitivity / 100f;
	}

	public void OnPressResume()
	{
		Time.timeScale = 1.0f;
		m_bPause = false;
		m_objPause.SetActive(false);

		// A speed changed while paused takes effect here.
		if(m_tgAutoControl.value)
			Time.timeScale = 1 + m_sldAutoSpeed.value * 2;
		
		// Saving keeps the sensitivity edited while paused.
		DataManager.Instance.GetSaveData().SetAccount(DataManager.Instance.GetAccount());
		DataManager.Instance.GetSaveData().SaveGameData<SaveData>(DataManager.Instance.GetSaveData(), Save.FILE);		
	}

	public void OnPressLobby()
	{
		// Leaves without granting rewards or saving; the reset keeps a pause or auto speed from
		// carrying over.
		Time.timeScale = 1.0f;
		Application.LoadLevel("Lobby");	
	}
}
