using UnityEngine;

/// <summary>
/// Holds the game's data for the whole run: the save, the account, the text and tank tables and the
/// battle's play data.
/// </summary>
public class DataManager
{
	// Attribute
	private static DataManager	m_Instance;

	private SaveData	m_SaveData = new SaveData();
	private TextData	m_TextData = new TextData();
	private TankData	m_TankData = new TankData();
	private PlayData	m_PlayData = new PlayData();
	private Account		m_Account;

	public int			m_nGameState;
	public Resolution	m_Resolution;

	// Function
	public static DataManager Instance
	{
		get
		{
			if (m_Instance == null)
				m_Instance = new DataManager();
			return m_Instance;
		}
	}

	private DataManager()
	{
		m_Account = new Account(m_TankData);
		m_Resolution.nWidth = Screen.width;
		m_Resolution.nHeight = Screen.height;
	}

	public SaveData GetSaveData()
	{
		return m_SaveData;
	}

	public Account GetAccount()
	{
		return m_Account;
	}

	public void SetAccount(Account account)
	{
		m_Account = account;
	}

	public TextData GetTextData()
	{
		return m_TextData;
	}

	public TankData GetTankData()
	{
		return m_TankData;
	}

	public PlayData GetPlayData()
	{
		return m_PlayData;
	}
}
