using UnityEngine;

/// <summary>
/// Sends the game's requests to the game server and keeps the last reply. Kept across scenes.
/// </summary>
public class PHP : Singleton<PHP>
{
	// Attribute
	/// <summary>
	/// Stands for Protocol.URL in each request, so that the requests can go to another server.
	/// </summary>
	public string		m_strServerURL = Protocol.URL;
	public bool			m_bRecvMsg;
	private string		m_strReqMsg;
	private WWW			m_www;

	// Function
	public void SendPacket(string strURL, bool bWait)
	{
		m_bRecvMsg = false;
		m_www = new WWW(strURL.Replace(Protocol.URL, m_strServerURL));
	}

	void Update()
	{
		if (m_www == null || !m_www.isDone)
			return;

		if (m_www.error != null)
			print(m_www.error);
		m_strReqMsg = m_www.text;
		m_www = null;
		m_bRecvMsg = true;
	}

	public string GetReqMsg()
	{
		return m_strReqMsg;
	}
}
