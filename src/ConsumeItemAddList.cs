/*
 * Fills the rows of a grid with the account's items, matching child row i to inventory slot i.
 * Each row's labels are used by position: the first holds the count over the maximum, the second
 * the name, and the third the equipped marker (text 1311), in Korean or in the other language.
 * InitItemList writes every row, then lays out the grid and resets the parent scroll view.
 */
using UnityEngine;

public class ConsumeItemAddList : MonoBehaviour {
	GameObject m_objUIRoot;
	// Use this for initialization
	void Start () {
		m_objUIRoot = GameObject.Find( "UI Root" );

		InitItemList();
	}

	// Update is called once per frame
	void Update () {
	}

	public void InitItemList() {
		SetItemListAll();
		GetComponent<UIGrid>().Reposition();
		GetComponentInParent<UIScrollView>().ResetPosition();
	}

	public void SetItemName( GameObject obj, string strName ) {
		// Label positions follow GetComponentsInChildren order, so every row needs at least three
		// labels in that order.
		UILabel[] uilbItemInfo = obj.GetComponentsInChildren<UILabel>();
		uilbItemInfo[1].text = strName;
	}

	public void SetItemCount( GameObject obj, int nCount, int nMaxCount ) {
		UILabel[] uilbItemInfo = obj.GetComponentsInChildren<UILabel>();
		uilbItemInfo[0].text = nCount.ToString() + "/" + nMaxCount.ToString();
	}

	public void SetItemEquip( GameObject obj, bool bEquiped ) {
		UILabel[] uilbItemInfo = obj.GetComponentsInChildren<UILabel>();
		// Cleared first so that an unequipped row shows nothing; any language option other than
		// Korean reads GetComment.
		uilbItemInfo[2].text = string.Empty;

		if( DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean ) {
			if( bEquiped )
				uilbItemInfo[2].text = DataManager.Instance.GetTextData().GetComment_kr( 1311 );
		}
		else if( DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean ) {
			if( bEquiped )
				uilbItemInfo[2].text = DataManager.Instance.GetTextData().GetComment( 1311 );
		}
	}

	/// <summary>
	/// Writes all three labels of row nIndex at once; an index outside the child range throws in
	/// GetChild.
	/// </summary>
	public void SetItemList( int nIndex, string strName, int nCount, int nMaxCount, bool bEquiped ) {
		GameObject objChild = transform.GetChild( nIndex ).gameObject;
		UILabel[] uilbItemInfo = objChild.GetComponentsInChildren<UILabel>();
		uilbItemInfo[0].text = nCount.ToString() + "/" + nMaxCount.ToString();
		uilbItemInfo[1].text = strName;
		uilbItemInfo[2].text = string.Empty;

		if( DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean ) {
			if( bEquiped )
				uilbItemInfo[2].text = DataManager.Instance.GetTextData().GetComment_kr( 1311 );
		}
		else if( DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean ) {
			if( bEquiped )
				uilbItemInfo[2].text = DataManager.Instance.GetTextData().GetComment( 1311 );
		}
	}

	/// <summary>
	/// The number of rows, not the inventory size, bounds the loop. Example: row i = 2 reads slot 2
	/// and name text 3103, and with a count of 4 and a maximum of 10 it shows "4/10".
	/// </summary>
	public void SetItemListAll() {
		for( int i = 0; i < transform.childCount; i++ ) {
			GameObject objChild = transform.GetChild( i ).gameObject;
			UILabel[] uilbItemInfo = objChild.GetComponentsInChildren<UILabel>();
			ItemInventory item = DataManager.Instance.GetAccount().GetItemInventory();
			int nCount = item.GetCount( i );
			int nMaxCount = item.GetMaxCount( i );
			bool bEquiped = item.IsEquiped( i );

			uilbItemInfo[0].text = nCount.ToString() + "/" + nMaxCount.ToString();
			uilbItemInfo[2].text = string.Empty;

			if( DataManager.Instance.GetAccount().m_eLanguageOption == SystemLanguage.Korean ) {
				uilbItemInfo[1].text = DataManager.Instance.GetTextData().GetComment_kr( 3101 + i );
				if( bEquiped )
					uilbItemInfo[2].text = DataManager.Instance.GetTextData().GetComment_kr( 1311 );
			}
			else if( DataManager.Instance.GetAccount().m_eLanguageOption != SystemLanguage.Korean ) {
				uilbItemInfo[1].text = DataManager.Instance.GetTextData().GetComment( 3101 + i );
				if( bEquiped )
					uilbItemInfo[2].text = DataManager.Instance.GetTextData().GetComment( 1311 );
			}
		}
	}

	/// <summary>
	/// A GameObject that isn't a child also returns 0, the same as the first row.
	/// </summary>
	public int GetItemListIndex( GameObject obj ) {
		for( int i = 0; i < transform.childCount; i++ ) {
			GameObject objChild = transform.GetChild( i ).gameObject;
			if( object.Equals( obj, objChild ) ) {
				return i;
			}
		}

		return 0;
	}

	public void RemoveAllInventoryList() {
		for( int i = 0; i < transform.childCount; i++ ) {
			NGUITools.DestroyImmediate( transform.GetChild( i ).gameObject );
		}

		// The grid sits on this object, so its transform is this transform; destroying and
		// detaching its children clears any row still attached.
		UIGrid grid = GetComponent<UIGrid>();
		NGUITools.DestroyChildren( grid.transform );
		grid.transform.DetachChildren();

	}

	public int GetInventoryCount() {
		return transform.childCount;
	}
}
