// Stand-in for Unity's UI package (UnityEngine.UI) and its events, which can't run here: the fields the
// scripts set, and clicks and toggles raised by a call. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> calls = new List<Action>();
		public void AddListener(Action call) { calls.Add(call); }
		public void Invoke() { calls.ToList().ForEach(c => c()); }
	}

	public class UnityEvent<T0>
	{
		readonly List<Action<T0>> calls = new List<Action<T0>>();
		public void AddListener(Action<T0> call) { calls.Add(call); }
		public void Invoke(T0 arg) { calls.ToList().ForEach(c => c(arg)); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { public Sprite sprite; }
	public class RawImage : Behaviour { public Texture2D texture; }

	/// <summary>onClick.Invoke() is a click.</summary>
	public class Button : Behaviour { public UnityEvent onClick = new UnityEvent(); }

	public class Toggle : Behaviour
	{
		bool m_IsOn;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		/// <summary>A new value raises onValueChanged.</summary>
		public bool isOn
		{
			get { return m_IsOn; }
			set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); }
		}
	}

	public class ScrollRect : Behaviour
	{
		public float horizontalNormalizedPosition;
		public Vector2 velocity;
	}

	public class GridLayoutGroup : Behaviour
	{
		public Vector2 cellSize;
		public Vector2 spacing;
	}
}
