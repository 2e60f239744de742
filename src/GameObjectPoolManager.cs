using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one PoolObjectModel per prefab: All holds every object made from it, Available those put
/// back by Destroy, which Spawn hands out again before it makes a new one.
/// </summary>
public static class GameObjectPoolManager
{
	private static Dictionary<GameObject, PoolObjectModel> m_PoolMap = new Dictionary<GameObject, PoolObjectModel>();

	public static GameObject Spawn(GameObject prefab, Vector3 pos, Quaternion rot)
	{
		PoolObjectModel pool;
		if(!m_PoolMap.TryGetValue(prefab, out pool))
		{
			pool = new PoolObjectModel();
			pool.Prefab = prefab;
			pool.PrefabName = prefab.name;
			pool.All = new ArrayList();
			pool.Available = new Stack();
			m_PoolMap.Add(prefab, pool);
		}
		GameObject go;
		if(pool.Available.Count > 0)
		{
			go = (GameObject)pool.Available.Pop();
			go.transform.position = pos;
			go.transform.rotation = rot;
		}
		else
		{
			go = (GameObject)Object.Instantiate(prefab, pos, rot);
			pool.All.Add(go);
		}
		go.SetActive(true);
		return go;
	}

	public static void Destroy(GameObject go)
	{
		go.SetActive(false);
		foreach(PoolObjectModel pool in m_PoolMap.Values)
		{
			if(pool.All.Contains(go))
			{
				pool.Available.Push(go);
			}
		}
	}
}
