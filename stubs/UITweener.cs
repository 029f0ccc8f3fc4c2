// Stand-in for a tween library's UITweener component, which can't be had here: it moves nothing (the
// renderer is not rebuilt); its factor runs from 0 to 1 over duration, after delay, by Time.time.
using System;
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1;
	float startTime = float.PositiveInfinity;

	public float factor { get { return Math.Clamp((Time.time - startTime - delay) / duration, 0f, 1f); } }

	public void ResetAndPlayForward() { startTime = Time.time; }
}
