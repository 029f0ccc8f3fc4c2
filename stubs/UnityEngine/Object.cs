// Stand-in for the Unity engine (UnityEngine), which can't run here: the objects, components and
// hierarchy that the scripts call, under Unity's names. Engine.cs runs their lifecycle.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public static T Instantiate<T>(T original) where T : Object { return Engine.Instantiate(original); }
		public static void Destroy(Object obj, float t = 0) { Engine.Schedule(obj, null, t, () => Engine.Remove(obj)); }
		public static void DontDestroyOnLoad(Object target) { }
		public override string ToString() { return name; }
	}

	/// <summary>Inactive (in itself or a parent), it stands for a prefab: nothing on it wakes, starts or is found by tag.</summary>
	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal readonly List<GameObject> children = new List<GameObject>();
		internal GameObject parent;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get { return (Transform)components[0]; } }
		internal bool live { get { return activeSelf && !destroyed && (parent == null || parent.live); } }

		public GameObject(string name)
		{
			this.name = name;
			Attach(new RectTransform());
			all.Add(this);
		}

		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }
		public T AddComponent<T>() where T : Component, new() { T c = new T(); Attach(c); Engine.Wake(c); return c; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// Activation here only wakes (Awake now, Start on the next Run); OnEnable and OnDisable,
		/// which Unity calls, are never called.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; if (value) Engine.WakeTree(this); }
		public static GameObject FindGameObjectWithTag(string tag) { return all.FirstOrDefault(g => g.live && g.tag == tag); }
	}

	public class Component : Object
	{
		internal bool woken;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, () => Engine.Call(this, methodName)); }
		public void CancelInvoke(string methodName) { Engine.Cancel(this, methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localScale = Vector3.one;
		public Vector3 localPosition;
		public Transform parent { get { return gameObject.parent?.transform; } }
		public int childCount { get { return gameObject.children.Count; } }
		public Transform GetChild(int index) { return gameObject.children[index].transform; }
		public Transform Find(string n) { return gameObject.children.FirstOrDefault(c => c.name == n)?.transform; }

		/// <summary>
		/// worldPositionStays is ignored here; Unity recomputes the local position, rotation and
		/// scale when it is true.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			gameObject.parent?.children.Remove(gameObject);
			gameObject.parent = p?.gameObject;
			gameObject.parent?.children.Add(gameObject);
		}

		public void SetAsLastSibling() { SetParent(parent); }
		public IEnumerator GetEnumerator() { return gameObject.children.Select(c => c.transform).ToList().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}
}
