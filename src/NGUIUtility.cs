/*
 * Helpers for NGUI object lists: GetObjectFrom reuses or grows a list of child objects,
 * HideObjects deactivates a range of them, and ClearChilden destroys every child of a parent.
 */
using System.Collections.Generic;
using UnityEngine;

public class NGUIUtility 
{
	public static GameObject GetObjectFrom(int index, List <GameObject> objectBuffers, GameObject parent, GameObject objPrefab, UIEventListener.VoidDelegate onClickObj)
	{
		// The list grows by one at a time, so index must be at most objectBuffers.Count. The click
		// handler is attached only when the object is first created.
		if(index >= objectBuffers.Count)
		{
			objectBuffers.Add(NGUITools.AddChild(parent, objPrefab));
			UIEventListener.Get(objectBuffers[index]).onClick = onClickObj;
		}
		NGUITools.SetActive(objectBuffers[index], true);
		return objectBuffers[index];
	}
	
	public static void HideObjects(List <GameObject> objectList, int begin, int end)
	{
		// The range is half-open: begin is hidden and end is not.
		for(int i = begin; i < end; ++i)
		{
			NGUITools.SetActive(objectList[i], false);
		}
	}
	
	public static void ClearChilden(GameObject parent)
	{
		// GameObject.Destroy is deferred to the end of the frame, so childCount does not shrink
		// while this loop runs.
		for(int i = 0; i < parent.transform.childCount; ++i)
		{
			GameObject.Destroy(parent.transform.GetChild(i).gameObject);
		}
	}
}
