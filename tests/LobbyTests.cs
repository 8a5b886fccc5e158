/*
 * Tests the Lobby's garage tank list and consume item list by reaching into the child entries of
 * each list. Entries are found by child index, their labels are read in order through Game.Labels,
 * and their sprites are read by position. Data is set before the Lobby loads, either through a
 * tof.bin save that the title screen's start leads into or through Host.Set on the account's item
 * inventory.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The garage and consume item lists of the Lobby.
/// </summary>
public class LobbyTests
{
	static GameObject Entry(Component list, int nIndex)
	{
		return list.transform.GetChild(nIndex).gameObject;
	}

	/// <summary>
	/// An entry counts as locked when its fifth UISprite is enabled.
	/// </summary>
	static bool Locked(Component list, int nIndex)
	{
		return Entry(list, nIndex).GetComponentsInChildren<UISprite>()[4].enabled;
	}

	[Fact]
	public void TheGarageShowsTheSavedAccountsTanksAfterTheTitle()
	{
		Game.Start();
		Game.Account.m_bOpenTank[2] = true;
		Game.Account.m_nSelectTankSlot = 2;
		SaveData save = new SaveData();
		save.SetAccount(Game.Account);
		save.SaveGameData(save, "tof.bin");
		// The account with tank 2 opened and selected is saved to tof.bin before the title's 3.2
		// seconds pass and start is pressed, so the Lobby shows that saved choice.
		Host.Wait(3.2f);
		Host.Press("OnPressToStart");
		Host.Wait(0.1f);

		GarageTankAddList garage = Game.Find<GarageTankAddList>();
		Assert.Equal(DataManager.Instance.GetTankData().GetTankCount(), garage.GetInventoryCount());
		// Index 2 shows Tier.3, its name and Selected, while tank 1, which was never opened, stays
		// locked.
		Assert.Equal(new[] { "Tier.3", "Warden", "Selected" }, Game.Labels(Entry(garage, 2)));
		Assert.Equal("Tank_03", Entry(garage, 2).GetComponentsInChildren<UISprite>()[3].spriteName);
		Assert.False(Locked(garage, 2));
		Assert.True(Locked(garage, 1));

		garage.SetGarageTankList(0);
		Assert.Equal("Available", Game.Labels(Entry(garage, 0))[2]);
		// Changing an entry's name, sprite and tier keeps its lock state, and SetGarageTankListAll
		// puts the tank data back.
		garage.SetGarageTankList(2, "Renamed", "Tank_09", 9);
		Assert.Equal(new[] { "Tier.9", "Renamed", "Selected" }, Game.Labels(Entry(garage, 2)));
		Assert.False(Locked(garage, 2));
		garage.SetGarageTankList(1, "Renamed", "Tank_09", 9);
		Assert.True(Locked(garage, 1));
		garage.SetGarageTankListAll();
		Assert.Equal("Tier.3", Game.Labels(Entry(garage, 2))[0]);

		garage.RemoveAllInventoryList();
		Assert.Equal(0, garage.GetInventoryCount());
		// InitGarageTankList rebuilds the list, here to 4 entries, with the selection mark
		// restored.
		garage.InitGarageTankList();
		Assert.Equal(4, garage.GetInventoryCount());
		Assert.Equal("Selected", Game.Labels(Entry(garage, 2))[2]);
	}

	[Fact]
	public void TheItemListShowsTheInventoryAndChangesOneEntry()
	{
		Game.Start();
		Host.Set("DataManager.Instance.GetAccount().GetItemInventory().m_nCount[1]", "4");
		Host.Set("DataManager.Instance.GetAccount().GetItemInventory().m_bEquiped[1]", "true");
		Host.Command("load Lobby");
		ConsumeItemAddList items = Game.Find<ConsumeItemAddList>();
		// Count labels show held over maximum, so 4 held shows 4/10, and an item that is not
		// equipped shows an empty mark.
		Assert.Equal(new[] { "4/10", "Smoke Shell", "Equipped" }, Game.Labels(Entry(items, 1)));
		Assert.Equal(new[] { "0/10", "Repair Kit", "" }, Game.Labels(Entry(items, 0)));

		items.SetItemList(0, "Flare", 1, 2, true);
		Assert.Equal(new[] { "1/2", "Flare", "Equipped" }, Game.Labels(Entry(items, 0)));
		items.SetItemName(Entry(items, 1), "Mine");
		items.SetItemCount(Entry(items, 1), 3, 5);
		items.SetItemEquip(Entry(items, 1), false);
		Assert.Equal(new[] { "3/5", "Mine", "" }, Game.Labels(Entry(items, 1)));

		Assert.Equal(2, items.GetItemListIndex(Entry(items, 2)));
		// An object outside the list gives index 0, the same as the first entry.
		Assert.Equal(0, items.GetItemListIndex(GameObject.Find("GarageGrid")));
		items.RemoveAllInventoryList();
		Assert.Equal(0, items.GetInventoryCount());
	}

	[Fact]
	public void AKoreanLobbyShowsKoreanNamesAndMarks()
	{
		Game.Start("ko-KR");
		Host.Set("DataManager.Instance.GetAccount().GetItemInventory().m_bEquiped[0]", "true");
		Host.Command("load Lobby");
		// The ko-KR culture switches names and marks to Korean.
		Assert.Equal("선택됨", Game.Labels(Entry(Game.Find<GarageTankAddList>(), 0))[2]);
		Assert.Equal(new[] { "0/10", "수리 키트", "장착됨" }, Game.Labels(Entry(Game.Find<ConsumeItemAddList>(), 0)));
	}
}
