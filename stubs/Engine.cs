// Stand-in for the frame loop that the Unity player runs: scenes registered by name and built in
// code, one frame a Step (coroutines, Start, box triggers, Update, then the frame's Destroy calls and
// a pending LoadLevel).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<GameObject> s_DestroyQueue = new List<GameObject>();
		internal static bool s_Loading;
		internal static string s_PendingLevel;
		static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> s_Touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		public static void RegisterScene(string name, Action build)
		{
			s_Scenes[name] = build;
		}

		/// <summary>Replaces the scene's objects by the named scene's, then wakes them once all are built.</summary>
		public static void LoadScene(string name)
		{
			s_Objects.Clear();
			s_DestroyQueue.Clear();
			s_Touching.Clear();
			s_Loading = true;
			s_Scenes[name]();
			s_Loading = false;
			Application.loadedLevelName = name;
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.transform.parent == null && go.activeSelf)
				{
					go.Wake();
				}
			}
		}

		/// <summary>The left mouse button goes up in the next frame.</summary>
		public static void ReleaseMouse()
		{
			Input.s_ButtonUp = true;
		}

		public static GameObject Find(string name)
		{
			return s_Objects.Find(go => go.name == name);
		}

		public static void Step()
		{
			Each(behaviour =>
			{
				foreach (IEnumerator routine in behaviour.m_Routines.ToArray())
				{
					if (!routine.MoveNext())
					{
						behaviour.m_Routines.Remove(routine);
					}
				}
			});
			Each(behaviour =>
			{
				if (!behaviour.m_Started)
				{
					behaviour.m_Started = true;
					behaviour.Send("Start");
				}
			});
			Touch();
			Each(behaviour =>
			{
				if (behaviour.m_Started)
				{
					behaviour.Send("Update");
				}
			});
			foreach (GameObject go in s_DestroyQueue)
			{
				if (go.transform.parent != null)
				{
					go.transform.parent.m_Children.Remove(go.transform);
				}
				Remove(go);
			}
			s_DestroyQueue.Clear();
			Input.s_ButtonUp = false;
			Time.time += Time.deltaTime;
			if (s_PendingLevel != null)
			{
				string level = s_PendingLevel;
				s_PendingLevel = null;
				LoadScene(level);
			}
		}

		/// <summary>Calls the action on each behaviour that is active when its turn comes.</summary>
		static void Each(Action<MonoBehaviour> action)
		{
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (behaviour.gameObject.activeInHierarchy)
				{
					action(behaviour);
				}
			}
		}

		/// <summary>OnTriggerEnter2D to both objects on the first frame two boxes overlap, OnTriggerStay2D after.</summary>
		static void Touch()
		{
			BoxCollider2D[] boxes = Object.FindObjectsOfType<BoxCollider2D>();
			HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Length; ++i)
			{
				for (int j = i + 1; j < boxes.Length; ++j)
				{
					Vector3 delta = boxes[i].transform.position - boxes[j].transform.position;
					if (2 * Math.Abs(delta.x) < boxes[i].size.x + boxes[j].size.x && 2 * Math.Abs(delta.y) < boxes[i].size.y + boxes[j].size.y)
					{
						touching.Add((boxes[i], boxes[j]));
					}
				}
			}
			foreach ((BoxCollider2D a, BoxCollider2D b) in touching)
			{
				string message = s_Touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				Tell(a, b, message);
				Tell(b, a, message);
			}
			s_Touching = touching;
		}

		static void Tell(Collider2D self, Collider2D other, string message)
		{
			if (self.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy)
			{
				foreach (MonoBehaviour behaviour in self.gameObject.GetComponents<MonoBehaviour>())
				{
					behaviour.Send(message, other);
				}
			}
		}

		static void Remove(GameObject go)
		{
			go.SetActive(false);
			s_Objects.Remove(go);
			foreach (Transform child in go.transform.m_Children)
			{
				Remove(child.gameObject);
			}
		}
	}
}
