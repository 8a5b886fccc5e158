using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts the game through the host as from nothing, with a new save folder and a new DataManager.
/// </summary>
static class Game
{
	public static void Start(string strCulture = "en-US")
	{
		CultureInfo.CurrentUICulture = new CultureInfo(strCulture);
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		typeof(DataManager).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		TankGame.PlayerScore = 0;
		Host.Start();
	}

	public static T Find<T>() where T : Component
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	public static Account Account { get { return DataManager.Instance.GetAccount(); } }
	public static PlayData Play { get { return DataManager.Instance.GetPlayData(); } }
	public static Account Saved { get { return new SaveData().LoadGameData<SaveData>("tof.bin").GetAccount(); } }

	/// <summary>
	/// Runs frames for the given time and tells whether the condition held in any of them.
	/// </summary>
	public static bool Seen(Func<bool> condition, float fSeconds)
	{
		bool bSeen = false;
		for (float f = 0; f < fSeconds; f += Host.FRAME_TIME)
		{
			Host.Wait(Host.FRAME_TIME);
			bSeen |= condition();
		}
		return bSeen;
	}

	public static string[] Labels(GameObject obj)
	{
		return Array.ConvertAll(obj.GetComponentsInChildren<UILabel>(), label => label.text);
	}
}
