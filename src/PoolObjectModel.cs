/*
 * Data holder that pairs a prefab and its name with an untyped ArrayList and Stack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoolObjectModel
{
	public GameObject Prefab;
	public string PrefabName;
	public ArrayList All;
	public Stack Available;
}
