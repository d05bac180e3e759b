// A small working replacement for NGUI's TweenAlpha, which no registry serves: it moves value from
// `from` to `to` over `duration` seconds and back, on unscaled time as NGUI's tweens do.
using System;
using UnityEngine;

public class TweenAlpha : MonoBehaviour {
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;
	public float value;
	float factor;
	int direction;

	public void PlayForward () {
		direction = 1;
	}

	public void PlayReverse () {
		direction = -1;
	}

	void Update () {
		factor = Math.Clamp (factor + direction * Time.unscaledDeltaTime / duration, 0f, 1f);
		value = from + (to - from) * factor;
	}
}
