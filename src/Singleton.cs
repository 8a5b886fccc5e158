using UnityEngine;

/// <summary>
/// A behaviour of which there is one, made on its first use on an object of its own that is kept
/// across scenes.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
	private static T	m_Instance;

	public static T Instance
	{
		get
		{
			if (m_Instance == null)
			{
				GameObject obj = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(obj);
				m_Instance = obj.AddComponent<T>();
			}
			return m_Instance;
		}
	}
}
