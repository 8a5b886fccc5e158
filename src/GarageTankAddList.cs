/*
 * Builds a lobby grid of garage tank entries from DataManager data and keeps it up to date. Start
 * finds the UI Root, then InitGarageTankList creates one prefab item per tank through
 * AddGarageTankList. Each item is stored in m_objGarageList at index m_nItemCount, so a slot index
 * and its list position stay aligned. The SetGarageTankList overloads and SetGarageTankListAll
 * later rewrite stored items by that index, and RemoveAllInventoryList destroys them and resets
 * the count.
 */
using UnityEngine;

public class GarageTankAddList : MonoBehaviour
{
	// Attribute
	private GameObject	m_objUIRoot;
	/// <summary>
	/// Fixed capacity: more than MAX_TANK entries would overflow this array in AddGarageTankList.
	/// </summary>
	private GameObject[]	m_objGarageList = new GameObject[PlayerTank.MAX_TANK];
	/// <summary>
	/// Number of items added so far. It is also the slot index of the next item and the loop bound
	/// in SetGarageTankListAll.
	/// </summary>
	private int				m_nItemCount;
	
	// Function	
	void Start () 
	{
		// Found once by name. It becomes each item's button-message target, so it must exist
		// before InitGarageTankList runs.
		m_objUIRoot = GameObject.Find("UI Root");
		
		InitGarageTankList();
	}

	void Update () 
	{
	}

	public void InitGarageTankList()
	{
		for (int i = 0; i < DataManager.Instance.GetTankData().GetTankCount(); i++)
		{
			// Player i's tank ID keys the name and picture lookups, while the level comes from the
			// player record itself.
			int	nID = DataManager.Instance.GetAccount().GetPlayer(i).GetID();
			int		nLevel = DataManager.Instance.GetAccount().GetPlayer(i).GetLevel();
			string		strName = DataManager.Instance.GetTankData().GetName(nID);	
			string		strPicture = DataManager.Instance.GetTankData().GetPicture(nID);
			AddGarageTankList(strName, strPicture, nLevel);
		}
		
		// Reposition lays out the newly parented items in the grid. The scroll view is reset
		// afterwards so it starts from the rebuilt content.
		GetComponent<UIGrid>().Reposition();
		GetComponentInParent<UIScrollView>().ResetPosition();
	}

	private void AddGarageTankList(string strName, string strPic, int nLevel)
	{
		GameObject item = Instantiate(Resources.Load("UI/Lobby/SelectGarageTank"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		// Parenting under this object places the item in the grid. Scale is set back to one after
		// parenting.
		item.transform.parent = transform;
		item.transform.localScale = new Vector3(1, 1, 1);
		
		// Label order comes from the prefab hierarchy: 0 tier, 1 name, 2 status.
		UILabel[]	lb = item.GetComponentsInChildren<UILabel>();
		lb[0].text = "Tier." + nLevel.ToString();
		lb[1].text = strName;
		lb[2].text = string.Empty;
		
		UISprite[]	sp = item.GetComponentsInChildren<UISprite>();
		// Sprite indices are fixed by the prefab hierarchy, like the labels: 3 takes the tank
		// picture and 4 is the lock overlay, hidden once the slot is open.
		sp[3].spriteName = strPic;
		sp[4].enabled = true;
		if (DataManager.Instance.GetAccount().m_bOpenTank[m_nItemCount] == true)
		{
			sp[4].enabled = false;
		}		
		
		// Only the currently selected slot gets status text 1404, in Korean or the default
		// language. Every other slot keeps the empty text.
		if (DataManager.Instance.GetAccount().m_nSelectTankSlot == m_nItemCount)
		{
			if (DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean)
			{
				lb[2].text = DataManager.Instance.GetTextData().GetComment_kr(1404);
			}
			else if (DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean)
			{
				lb[2].text = DataManager.Instance.GetTextData().GetComment(1404);
			}
		}		
		
		item.GetComponent<UIButtonMessage>().target = m_objUIRoot;
		// Storing and counting happen last, so m_nItemCount still equals this item's slot index in
		// the checks above.
		m_objGarageList[m_nItemCount] = item;
		m_nItemCount++;
	}

	/// <summary>
	/// Rewrites every field of one stored item. Order matters: an open slot first gets text 1405,
	/// then the selected slot overwrites it with 1404. For example, slot 2 that is both open and
	/// selected ends up showing 1404.
	/// </summary>
	public void	SetGarageTankList(int nIndex, string strName, string strPic, int nLevel)
	{
		GameObject	item = m_objGarageList[nIndex];
		
		UILabel[]	lb = item.GetComponentsInChildren<UILabel>();
		lb[0].text = "Tier." + nLevel.ToString();
		lb[1].text = strName;
		lb[2].text = string.Empty;
		
		if (DataManager.Instance.GetAccount().m_bOpenTank[nIndex] == true)
		{
			if (DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean)
			{
				lb[2].text = DataManager.Instance.GetTextData().GetComment_kr(1405);
			}
			else if (DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean)
			{
				lb[2].text = DataManager.Instance.GetTextData().GetComment(1405);
			}
		}
		
		if (DataManager.Instance.GetAccount().m_nSelectTankSlot == nIndex)
		{
			if (DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean)
			{
				lb[2].text = DataManager.Instance.GetTextData().GetComment_kr(1404);
			}
			else if (DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean)
			{
				lb[2].text = DataManager.Instance.GetTextData().GetComment(1404);
			}
		}
		
		UISprite[]	sp = item.GetComponentsInChildren<UISprite>();
		sp[3].spriteName = strPic;
		// The lock sprite shows only for a tank that is not open.
		sp[4].enabled = !DataManager.Instance.GetAccount().m_bOpenTank[nIndex];
	}

	/// <summary>
	/// Refreshes only the status label and leaves tier, name and sprites as they are. The label is
	/// not cleared first, so a slot that is neither open nor selected keeps its earlier status.
	/// </summary>
	public void	SetGarageTankList(int nIndex)
	{
		GameObject	item = m_objGarageList[nIndex];
		
		UILabel[]	lb = item.GetComponentsInChildren<UILabel>();
		
		if (DataManager.Instance.GetAccount().m_bOpenTank[nIndex] == true)
		{
			if (DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean)
			{
				lb[2].text = DataManager.Instance.GetTextData().GetComment_kr(1405);
			}
			else if (DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean)
			{
				lb[2].text = DataManager.Instance.GetTextData().GetComment(1405);
			}
		}
		
		if (DataManager.Instance.GetAccount().m_nSelectTankSlot == nIndex)
		{
			if (DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean)
			{
				lb[2].text = DataManager.Instance.GetTextData().GetComment_kr(1404);
			}
			else if (DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean)
			{
				lb[2].text = DataManager.Instance.GetTextData().GetComment(1404);
			}
		}		
	}
	
	/// <summary>
	/// Refreshes tier and status for each added item from current player data. Names and pictures
	/// are left as set.
	/// </summary>
	public void	SetGarageTankListAll()
	{
		GameObject	item;

		for (int i=0; i<m_nItemCount; i++)
		{
			item = m_objGarageList[i];
			
			UILabel[]	lb = item.GetComponentsInChildren<UILabel>();
			int nLevel = DataManager.Instance.GetAccount().GetPlayer(i).GetLevel();
			lb[0].text = "Tier." + nLevel.ToString();
			lb[2].text = string.Empty;
			
			if (DataManager.Instance.GetAccount().m_bOpenTank[i] == true)
			{
				UISprite[]	sp = item.GetComponentsInChildren<UISprite>();
				sp[4].enabled = false;
			}
			
			if (i == DataManager.Instance.GetAccount().m_nSelectTankSlot)
			{
				if (DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean)
				{
					lb[2].text = DataManager.Instance.GetTextData().GetComment_kr(1404);
				}
				else if (DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean)
				{
					lb[2].text = DataManager.Instance.GetTextData().GetComment(1404);
				}
			}
		}
	}
	
	public void	RemoveAllInventoryList()
	{
		for (int i=0; i<transform.childCount; i++)
		{
			NGUITools.DestroyImmediate(transform.GetChild(i).gameObject);
		}
		
		UIGrid	grid = GetComponent<UIGrid>();
		
		// Also clears the grid's children through NGUI and detaches any that remain. The count
		// then resets so the next AddGarageTankList writes from slot 0.
		NGUITools.DestroyChildren(grid.transform);
		grid.transform.DetachChildren();
		m_nItemCount = 0;	
	}
	
	/// <summary>
	/// Counts live child objects, not m_nItemCount.
	/// </summary>
	public int	GetInventoryCount()
	{
		return	transform.childCount;
	}
	
}
