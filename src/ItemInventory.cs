using System;

/// <summary>
/// The consume items: how many of each the account holds, how many it can hold, and whether it is
/// equipped. Item i is named by text 3101 + i.
/// </summary>
[Serializable]
public class ItemInventory
{
	// Attribute
	private int[]	m_nCount = new int[PlayerTank.MAX_ITEM_SLOT];
	private int[]	m_nMaxCount = { 10, 10, 10 };
	private bool[]	m_bEquiped = new bool[PlayerTank.MAX_ITEM_SLOT];

	// Function
	public int GetCount(int nIndex)
	{
		return m_nCount[nIndex];
	}

	public int GetMaxCount(int nIndex)
	{
		return m_nMaxCount[nIndex];
	}

	public bool IsEquiped(int nIndex)
	{
		return m_bEquiped[nIndex];
	}
}
