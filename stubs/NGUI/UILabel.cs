// Stand-in for NGUI 3's UILabel: a text widget holding its text and its outline/shadow effect settings.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Outline8 = 3,
	}

	public string text = string.Empty;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
}
