// Stand-in for Unity's scene objects (UnityEngine.Object, GameObject, Component, Transform): the
// object tree, components, activation, deferred Destroy and Instantiate. The frame loop is Engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Takes the object out of the scene at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Engine.s_DestroyQueue.Add((GameObject)obj);
		}

		/// <summary>
		/// Clones a GameObject with its children: new component instances, public fields copied, and
		/// references into the original's tree pointed at the copy. The active flag is kept.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = Clone((GameObject)original, map);
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy)
			{
				copy.Wake();
			}
			return copy;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.s_Objects)
			{
				if (go.activeInHierarchy)
				{
					found.AddRange(go.GetComponents<T>());
				}
			}
			return found.ToArray();
		}

		static GameObject Clone(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.m_Active = source.m_Active;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.m_Components)
			{
				map[component] = copy.AddComponent(component.GetType(), false);
			}
			foreach (Transform child in source.transform.m_Children)
			{
				Transform childCopy = Clone(child.gameObject, map).transform;
				childCopy.m_Parent = copy.transform;
				copy.transform.m_Children.Add(childCopy);
			}
			return copy;
		}

		static void CopyFields(object source, object copy, Dictionary<object, object> map)
		{
			foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = field.GetValue(source);
				if (value is Object[])
				{
					Array array = (Array)((Array)value).Clone();
					for (int i = 0; i < array.Length; ++i)
					{
						array.SetValue(Remap(array.GetValue(i), map), i);
					}
					value = array;
				}
				field.SetValue(copy, Remap(value, map));
			}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			return value != null && map.TryGetValue(value, out mapped) ? mapped : value;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool m_Active = true;
		internal List<Component> m_Components = new List<Component>();

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.s_Objects.Add(this);
		}

		public bool activeSelf { get { return m_Active; } }

		public bool activeInHierarchy
		{
			get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == m_Active)
			{
				return;
			}
			m_Active = value;
			if (!value)
			{
				StopCoroutines();
			}
			else if (activeInHierarchy)
			{
				Wake();
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T), !Engine.s_Loading);
		}

		internal Component AddComponent(Type type, bool wake)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			m_Components.Add(component);
			if (wake && activeInHierarchy && component is MonoBehaviour)
			{
				((MonoBehaviour)component).Wake();
			}
			return component;
		}

		public T GetComponent<T>() where T : Object
		{
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : null;
		}

		internal T[] GetComponents<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Component component in m_Components)
			{
				if (component is T)
				{
					found.Add((T)(object)component);
				}
			}
			return found.ToArray();
		}

		/// <summary>Awake (the first time) and OnEnable for this object and its active children.</summary>
		internal void Wake()
		{
			foreach (Component component in m_Components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					((MonoBehaviour)component).Wake();
				}
			}
			foreach (Transform child in transform.m_Children.ToArray())
			{
				if (child.gameObject.m_Active)
				{
					child.gameObject.Wake();
				}
			}
		}

		void StopCoroutines()
		{
			foreach (Component component in m_Components)
			{
				if (component is MonoBehaviour)
				{
					((MonoBehaviour)component).m_Routines.Clear();
				}
			}
			foreach (Transform child in transform.m_Children)
			{
				child.gameObject.StopCoroutines();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Object
		{
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>Position without rotation or scale: the world position is the parent's plus the local one.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();

		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 world = position;
				if (m_Parent != null)
				{
					m_Parent.m_Children.Remove(this);
				}
				m_Parent = value;
				if (value != null)
				{
					value.m_Children.Add(this);
				}
				position = world;
			}
		}

		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }
	}
}
