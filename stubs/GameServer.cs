// Stand-in for the game server: answers the game's /tof/*.php requests on a free port of this
// machine's loopback address, and prints each request it gets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class GameServer
{
	// Attribute
	public string m_strURL;
	public List<string> m_lstRequests = new List<string>();
	private HttpListener m_listener = new HttpListener();
	private HashSet<string> m_setBlocked = new HashSet<string>();
	private HashSet<string> m_setWarning = new HashSet<string>();

	// Function
	public GameServer()
	{
		TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
		tcp.Start();
		m_strURL = "http://127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port + "/tof/";
		tcp.Stop();
		m_listener.Prefixes.Add(m_strURL);
		m_listener.Start();
		new Thread(Listen) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		m_listener.Close();
	}

	void Listen()
	{
		try
		{
			while (true)
			{
				HttpListenerContext context = m_listener.GetContext();
				Console.WriteLine("server: " + context.Request.RawUrl);
				lock (m_lstRequests)
					m_lstRequests.Add(context.Request.RawUrl);
				byte[] data = Encoding.UTF8.GetBytes(Answer(Path.GetFileNameWithoutExtension(context.Request.Url.AbsolutePath), context.Request.QueryString["id"]));
				context.Response.OutputStream.Write(data, 0, data.Length);
				context.Response.Close();
			}
		}
		catch (Exception)
		{
			// The listener was closed.
		}
	}

	/// <summary>
	/// reqBlocked and reqWarning remember the id; unBlocked and unLockWarning answer only an id that
	/// asked first, else 0.
	/// </summary>
	string Answer(string strPage, string strID)
	{
		lock (m_lstRequests)
		{
			switch (strPage)
			{
			case "reqBlocked":
				m_setBlocked.Add(strID);
				return "1001";
			case "unBlocked":
				return m_setBlocked.Contains(strID) ? "1002" : "0";
			case "reqWarning":
				m_setWarning.Add(strID);
				return "1003";
			case "unLockWarning":
				return m_setWarning.Contains(strID) ? "1004" : "0";
			default:
				return "0";
			}
		}
	}
}
