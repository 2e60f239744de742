// Stand-in for the NGUI kit (no namespace, as NGUI has none): UIEventListener, UISprite and
// NGUITools, called members only. There is no sound device: PlaySound prints the clip's name.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

public class UISprite : MonoBehaviour { }

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab, parent.transform.position, Quaternion.identity);
		go.transform.parent = parent.transform;
		return go;
	}

	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	public static void PlaySound(AudioClip clip)
	{
		Debug.Log("Sound: " + clip.name);
	}
}
