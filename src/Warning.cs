/*
 * Runs a warning screen that shows the device identifier and talks to the server through PHP. The
 * two button handlers send requests, and Update reacts to the reply code: 1003 enables Confirm,
 * while 1004 rewrites and saves the account and then moves to the CompanyLogo scene.
 */
using UnityEngine;

public class Warning : MonoBehaviour {

	public UILabel m_lbCode;
	public UIButton m_ibRepair;
	public UIButton m_ibConfirm;

	private string m_strdeviceUniqueIdentifier;

	private bool m_bRepair = false;
	
	// Use this for initialization
	void Start () {
		m_strdeviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
		m_lbCode.text = "CODE : " + m_strdeviceUniqueIdentifier;
		
		// Confirm stays disabled until the server answers 1003.
		m_ibConfirm.isEnabled = false;
		
		if(DataManager.Instance.GetSaveData().IsHaveFile( Save.FILE )) {
			DataManager.Instance.SetAccount( DataManager.Instance.GetSaveData().LoadGameData<SaveData>( Save.FILE ).GetAccount() );
		}
	}
	
	// Update is called once per frame
	void Update () {
	    // Polls PHP every frame and acts only once a reply has arrived; reply codes other than
	    // 1003 and 1004 only clear the flag.
	    if(PHP.Instance.m_bRecvMsg == false)
	        return;
	    
	    if(PHP.Instance.GetReqMsg() == "1003")
	    {
	        // Reply 1003 swaps the buttons: Confirm becomes usable and Repair is disabled.
	        m_ibConfirm.isEnabled = true;
	        m_ibRepair.isEnabled = false;
	    }
	    else if(PHP.Instance.GetReqMsg() == "1004")
	    {
	        // m_bRepair makes Repair run at most once, even if 1004 is seen on several frames.
	        if(m_bRepair == true)
	            return;
	            
	        m_ibConfirm.isEnabled = false;
	        m_ibRepair.isEnabled = false;
	        
	        m_bRepair = true;
	        
	        Repair();
	    }
	    
	    PHP.Instance.m_bRecvMsg = false;
	}
	
	void Repair()
	{
	    // Writes this device's identifier and a count of 995 onto the account, saves it to
	    // Save.FILE, then loads the CompanyLogo scene, which must be in the build.
	    DataManager.Instance.GetAccount().m_strdeviceUniqueIdentifier = m_strdeviceUniqueIdentifier;
	    DataManager.Instance.GetAccount().m_nCount = 995;
        DataManager.Instance.GetSaveData().SetAccount( DataManager.Instance.GetAccount() );
        DataManager.Instance.GetSaveData().SaveGameData<SaveData>( DataManager.Instance.GetSaveData(), Save.FILE );
        
        Application.LoadLevel( "CompanyLogo" );
	}

    public void OnPressRepair()
    {
        // Sends this device's identifier together with the account's stored identifier, gold,
        // cash, free cash, stamina and count; the reply is handled in Update.
        PHP.Instance.SendPacket( Protocol.URL + "reqWarning.php?id=" + m_strdeviceUniqueIdentifier + "&mac=" + DataManager.Instance.GetAccount().m_strdeviceUniqueIdentifier + "&gold=" + DataManager.Instance.GetAccount().GetGold().ToString() + "&cash=" + DataManager.Instance.GetAccount().GetCash() + "&freecash=" + DataManager.Instance.GetAccount().GetFreeCash() + "&stamina=" + DataManager.Instance.GetAccount().GetStamina() + "&count=" + DataManager.Instance.GetAccount().m_nCount.ToString(), false );
    }

    public void OnPressConfirm()
    {
        PHP.Instance.SendPacket( Protocol.URL + "unLockWarning.php?id=" + m_strdeviceUniqueIdentifier, false );
    }
}
