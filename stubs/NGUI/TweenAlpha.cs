// Stand-in for NGUI 3's TweenAlpha: tweens the alpha of the widget on its GameObject.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	public float value
	{
		// Only a UIWidget fades here; NGUI's TweenAlpha also fades a UIPanel.
		set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.alpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Mathf.Lerp(from, to, factor);
	}
}
