using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A pool of inactive copies of a prefab under a parent; nextFree hands out a free one, adding a copy
/// when all are out.
/// </summary>
public class ObjectRecycler
{
	GameObject m_Prefab;
	Transform m_Parent;
	List<GameObject> m_Objects = new List<GameObject>();

	public ObjectRecycler()
	{
	}

	public ObjectRecycler(GameObject prefab, int count, Transform parent)
	{
		m_Prefab = prefab;
		m_Parent = parent;
		for(int i=0; i<count; i++) {
			Add();
		}
	}

	/// <summary>
	/// Makes the copies one a frame.
	/// </summary>
	public IEnumerator ObjectRecyclerThreading(GameObject prefab, int count, Transform parent)
	{
		m_Prefab = prefab;
		m_Parent = parent;
		for(int i=0; i<count; i++) {
			Add();
			yield return null;
		}
	}

	GameObject Add()
	{
		GameObject obj = (GameObject)Object.Instantiate(m_Prefab);
		obj.SetActive(false);
		obj.transform.parent = m_Parent;
		m_Objects.Add(obj);
		return obj;
	}

	/// <summary>
	/// Activates and returns a free copy.
	/// </summary>
	public GameObject nextFree
	{
		get
		{
			GameObject obj = null;
			for(int i=0; i<m_Objects.Count && obj == null; i++) {
				if(!m_Objects[i].activeSelf) {
					obj = m_Objects[i];
				}
			}
			if(obj == null) {
				obj = Add();
			}
			obj.SetActive(true);
			return obj;
		}
	}
}
