/*
 * Drives the game through a scripted host and checks the start-up flow: text lookup by id in
 * English and Korean, first and later starts, the touch-to-start title, the loading screen, the
 * two repair screens and the spinner. Most tests begin with Game.Start, sometimes with a culture
 * name, then send commands, button presses and timed waits through Host. They read back scene
 * names, component fields, the save and the request paths the test server recorded.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Texts, the title, loading, the two account screens and the spinner.
/// </summary>
public class StartTests
{
	[Fact]
	public void TextsComeByIdInBothLanguagesAndNullForAnUnknownId()
	{
		TextData text = DataManager.Instance.GetTextData();
		Assert.Equal("Resume", text.GetComment(1409));
		Assert.Equal("계속하기", text.GetComment_kr(1409));
		// An unknown id gives null in either language, not an empty string.
		Assert.Null(text.GetComment(9999));
		Assert.Null(text.GetComment_kr(9999));
	}

	[Fact]
	public void FirstStartSavesTheAccountAndTouchToStartLoadsTheLobby()
	{
		Game.Start("ko-KR");
		Host.Wait(0.1f);
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, Game.Saved.m_strdeviceUniqueIdentifier);
		Assert.Equal("kr", Game.Saved.GetLocation());
		Assert.Equal(new[] { 800, 450 }, new[] { Screen.width, Screen.height });
		Assert.False(Game.Find<BloomAndFlares>().enabled || Game.Find<VignetteAndChromaticAberration>().enabled || Game.Find<ColorCorrectionCurves>().enabled);
		// The first login sends the device id with a count of 0.
		Assert.Contains("/tof/loginAccount.php?id=" + SystemInfo.deviceUniqueIdentifier + "&ver=1.0.0&count=0&device=android", Host.m_Server.m_lstRequests);

		// The label is kept before the scene changes so its state can still be read on the logo
		// screen.
		UILabel touch = Game.Find<TitleScene>().lbTouchtoStart;
		Host.Press("OnPressToStart");
		Host.Wait(0.1f);
		Assert.Equal("CompanyLogo", Engine.m_strScene);
		// The label must stay off for the first 2.7 seconds, come on within 0.2 more, then go off
		// again within 0.6.
		Assert.False(Game.Seen(() => touch.enabled, 2.7f));
		Host.Wait(0.2f);
		Assert.True(touch.enabled);
		Assert.True(Game.Seen(() => !touch.enabled, 0.6f));
		Host.Press("OnPressToStart");
		Host.Wait(0.1f);
		Assert.Equal("Lobby", Engine.m_strScene);
	}

	[Fact]
	public void ALaterStartLoadsTheSaveAndFillsAMissingLocation()
	{
		Game.Start();
		SaveData save = new SaveData();
		save.SetAccount(Game.Account);
		Game.Account.m_nCount = 7;
		Game.Account.m_nGraphics = 4;
		// The save holds a count of 7; resetting the live value to 0 afterwards means a later 7
		// can only come from the file.
		save.SaveGameData(save, "tof.bin");
		Game.Account.m_nCount = 0;
		DataManager.Instance.m_Resolution.nWidth = 2560;
		DataManager.Instance.m_Resolution.nHeight = 1440;
		Host.Wait(0.1f);
		Assert.Equal(7, Game.Account.m_nCount);
		// The expected 1920 by 1080 differs from the 2560 by 1440 set above, so the size is not
		// simply copied from that resolution.
		Assert.Equal(new[] { 1920, 1080 }, new[] { Screen.width, Screen.height });
		// No culture was given, so the location is filled with "us", where a ko-KR start gives
		// "kr".
		Assert.Equal("us", Game.Saved.GetLocation());
	}

	[Fact]
	public void LoadingShowsATipFillsTheBarFadesOutAndLoadsTheBattle()
	{
		Game.Start();
		Host.Command("load Loading");
		Loading loading = Game.Find<Loading>();
		Assert.Matches("^loading_0[1-4]$", loading.m_sprLoadingBG.spriteName);
		// Range(1201, 7) yields ids 1201 through 1207, the pool the tip must come from.
		Assert.Contains(loading.m_lbTip.text, Enumerable.Range(1201, 7).Select(DataManager.Instance.GetTextData().GetComment));
		Host.Wait(1.0f);
		Assert.Equal(1.0f, loading.m_sprLoadingBG.alpha);
		Host.Wait(3.0f);
		Assert.Equal(1.0f, loading.m_sldProgress.value);
		Host.Wait(0.5f);
		// At 4.5 seconds in, the alpha is expected midway through the fade.
		Assert.InRange(loading.m_sprLoadingBG.alpha, 0.3f, 0.7f);
		Host.Wait(0.6f);
		Assert.Equal("Battle_Forest", Engine.m_strScene);
	}

	[Fact]
	public void AKoreanAccountGetsTheKoreanTip()
	{
		Game.Start("ko-KR");
		Host.Command("load Loading");
		Assert.Contains(Game.Find<Loading>().m_lbTip.text, Enumerable.Range(1201, 7).Select(DataManager.Instance.GetTextData().GetComment_kr));
	}

	[Fact]
	public void BlockedRepairSendsTheMoneyAndConfirmLoadsTheLogo()
	{
		Game.Start();
		Game.Account.AddGold(120);
		Host.Command("load Blocked");
		Blocked blocked = Game.Find<Blocked>();
		Assert.Equal("CODE : " + SystemInfo.deviceUniqueIdentifier, blocked.m_lbCode.text);
		// Confirm is off until repair has run.
		Assert.False(blocked.m_ibConfirm.isEnabled);
		Host.Press("OnPressRepair");
		Host.Wait(0.1f);
		// Gold is 120 from AddGold above, and the other amounts are 0 on a fresh account.
		Assert.Contains("/tof/reqBlocked.php?id=" + SystemInfo.deviceUniqueIdentifier + "&gold=120&cash=0&freecash=0&stamina=0", Host.m_Server.m_lstRequests);
		Assert.True(blocked.m_ibConfirm.isEnabled);
		Assert.False(blocked.m_ibRepair.isEnabled);
		Host.Press("OnPressConfirm");
		Host.Wait(0.1f);
		Assert.Equal("CompanyLogo", Engine.m_strScene);
	}

	[Fact]
	public void BlockedConfirmBeforeRepairLeavesTheScreenAsItWas()
	{
		Game.Start();
		Host.Command("load Blocked");
		Blocked blocked = Game.Find<Blocked>();
		Host.Press("OnPressConfirm");
		Host.Wait(0.1f);
		Assert.Equal("Blocked", Engine.m_strScene);
		Assert.False(blocked.m_ibConfirm.isEnabled);
		Assert.True(blocked.m_ibRepair.isEnabled);
	}

	[Fact]
	public void WarningRepairStoresTheDeviceAndCountInTheSave()
	{
		Game.Start();
		Host.Command("load Warning");
		Warning warning = Game.Find<Warning>();
		Host.Press("OnPressRepair");
		Host.Wait(0.1f);
		Assert.True(warning.m_ibConfirm.isEnabled);
		Assert.False(warning.m_ibRepair.isEnabled);
		Host.Press("OnPressConfirm");
		Host.Wait(0.1f);
		Assert.Equal("CompanyLogo", Engine.m_strScene);
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, Game.Saved.m_strdeviceUniqueIdentifier);
		Assert.Equal(995, Game.Saved.m_nCount);
	}

	[Fact]
	public void TheSpinnerTurnsAHundredDegreesASecond()
	{
		Game.Start();
		Host.Command("load Warning");
		Transform spinner = Game.Find<waiting>().m_sprWaiting.transform;
		float fStart = spinner.rotation.eulerAngles.z;
		Host.Wait(0.5f);
		// At 100 degrees a second, 0.5 seconds gives 50, compared to one decimal place.
		Assert.Equal(50.0f, spinner.rotation.eulerAngles.z - fStart, 1);
	}
}
