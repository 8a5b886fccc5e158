/*
 * Shows the device's unique identifier and sends two server requests through the PHP singleton: a
 * repair request carrying the account's gold, cash, free cash and stamina, and an unblock request.
 * Update checks each frame for a reply; reply 1001 enables only the confirm button, and reply 1002
 * disables both buttons and loads the CompanyLogo scene.
 */
using UnityEngine;

public class Blocked : MonoBehaviour {

	public UILabel m_lbCode;
	public UIButton m_ibRepair;
	public UIButton m_ibConfirm;
	string m_strdeviceUniqueIdentifier;
	bool m_bRepair;
	// Use this for initialization
	void Start () {
		m_strdeviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
		m_lbCode.text = "CODE : " + m_strdeviceUniqueIdentifier;
		m_ibConfirm.isEnabled = false;
		// Restores the saved account, so the repair request reports the saved values.
		if( DataManager.Instance.GetSaveData().IsHaveFile( Save.FILE ) ) {
			DataManager.Instance.SetAccount( DataManager.Instance.GetSaveData().LoadGameData<SaveData>( Save.FILE ).GetAccount() );
		}
	}
	
	// Update is called once per frame
	void Update () {
		if( !PHP.Instance.m_bRecvMsg )
			return;
		if( PHP.Instance.GetReqMsg() == "1001" ) {
			m_ibConfirm.isEnabled = true;
			m_ibRepair.isEnabled = false;
		}
		else if( PHP.Instance.GetReqMsg() == "1002" ) {
			// Makes the scene load start only once; this early return leaves the received flag
			// set.
			if( m_bRepair )
				return;
			m_ibConfirm.isEnabled = false;
			m_ibRepair.isEnabled = false;
			m_bRepair = true;
			Repair();
		}

		PHP.Instance.m_bRecvMsg = false;
	}

	void Repair() {
		Application.LoadLevel( "CompanyLogo" );
	}

	public void OnPressRepair() {
		PHP.Instance.SendPacket( Protocol.URL + "reqBlocked.php?id=" + m_strdeviceUniqueIdentifier + "&gold=" + DataManager.Instance.GetAccount().GetGold().ToString() + "&cash=" + DataManager.Instance.GetAccount().GetCash() + "&freecash=" + DataManager.Instance.GetAccount().GetFreeCash() + "&stamina=" + DataManager.Instance.GetAccount().GetStamina(), false );
	}

	public void OnPressConfirm() {
		PHP.Instance.SendPacket( Protocol.URL + "unBlocked.php?id=" + m_strdeviceUniqueIdentifier, false );
	}
}
