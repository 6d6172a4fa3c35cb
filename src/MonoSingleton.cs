using UnityEngine;

/// <summary>
/// A behaviour the scene holds once: inst finds it and keeps it, finds it again once it is destroyed,
/// and makes a new object with one where the scene has none.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	static T m_Instance;

	public static T inst
	{
		get
		{
			if(m_Instance == null)
			{
				m_Instance = FindObjectOfType(typeof(T)) as T;
				if(m_Instance == null)
				{
					m_Instance = new GameObject(typeof(T).Name).AddComponent(typeof(T)) as T;
				}
			}
			return m_Instance;
		}
	}
}
