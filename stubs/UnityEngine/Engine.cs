// Stand-in for the Unity engine's player loop, which can't run here. Besides what Unity does by itself
// (Awake, Start, Invoke, deferred Destroy, Instantiate), it has the two host calls: Run and AddPrefab.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Timed { public float time; public Object owner; public string name; public Action action; }

		static readonly List<Timed> timed = new List<Timed>();
		static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>Puts a prefab (an inactive object) under a name for Resources.Load.</summary>
		public static void AddPrefab(string name, GameObject prefab) { prefabs[name] = prefab; }

		/// <summary>Runs the engine for some seconds: pending Starts first, then each due Invoke and
		/// Destroy in time order, each followed by the Starts it caused.</summary>
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (true)
			{
				while (toStart.Count > 0)
				{
					MonoBehaviour m = toStart[0];
					toStart.RemoveAt(0);
					if (m) Call(m, "Start");
				}
				Timed next = timed.Where(t => t.time <= end).OrderBy(t => t.time).FirstOrDefault();
				if (next == null) break;
				timed.Remove(next);
				Time.time = Math.Max(Time.time, next.time);
				if (next.owner) next.action();
			}
			Time.time = end;
		}

		internal static void Schedule(Object owner, string name, float delay, Action action)
		{
			timed.Add(new Timed { time = Time.time + delay, owner = owner, name = name, action = action });
		}

		internal static void Cancel(Object owner, string name) { timed.RemoveAll(t => t.owner == owner && t.name == name); }

		internal static void Call(MonoBehaviour m, string method)
		{
			m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, null);
		}

		internal static void Wake(Component c)
		{
			if (c.woken || !(c is MonoBehaviour m) || !c.gameObject.live) return;
			c.woken = true;
			Call(m, "Awake");
			toStart.Add(m);
		}

		internal static void WakeTree(GameObject g)
		{
			g.components.ToList().ForEach(Wake);
			g.children.ToList().ForEach(WakeTree);
		}

		internal static void Remove(Object obj)
		{
			if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			((GameObject)obj).transform.SetParent(null);
			Mark((GameObject)obj);
		}

		static void Mark(GameObject g)
		{
			g.destroyed = true;
			GameObject.all.Remove(g);
			g.components.ForEach(c => c.destroyed = true);
			g.children.ForEach(Mark);
		}

		/// <summary>Copies the object's whole tree, active and live: references into the original point at the
		/// copy's parts, arrays are copied, and listeners and other runtime state start anew.</summary>
		internal static T Instantiate<T>(T original) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = Copy(root, null, map);
			foreach (var pair in map.Where(p => p.Key is Component)) CopyFields(pair.Key, pair.Value, map);
			copy.SetActive(true);
			return (T)map[original];
		}

		/// <summary>Values, strings and object references (remapped into the copy) are copied, arrays as new
		/// arrays; any other reference, such as a listener list, is left as the copy's constructor made it.</summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					if (v is Array array)
					{
						var a = (Array)array.Clone();
						for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
						v = a;
					}
					else if (v != null && !(v is string) && !(v is Object) && !v.GetType().IsValueType) continue;
					f.SetValue(to, Remap(v, map));
				}
		}

		static object Remap(object v, Dictionary<Object, Object> map) { return v is Object o && map.TryGetValue(o, out Object n) ? n : v; }

		static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(o.name) { tag = o.tag };
			g.SetActive(false);
			g.transform.SetParent(parent);
			map[o] = g;
			map[o.transform] = g.transform;
			foreach (Component c in o.components.Skip(1))
			{
				var n = (Component)Activator.CreateInstance(c.GetType());
				g.Attach(n);
				map[c] = n;
			}
			foreach (GameObject child in o.children) Copy(child, g.transform, map);
			if (parent) g.SetActive(o.activeSelf);
			return g;
		}
	}
}
