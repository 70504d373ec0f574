// Stand-in for NGUI 3's UISlider: a progress bar holding its value (0..1) and the widget drawn as its fill.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public UIWidget foregroundWidget;
	/// <summary>
	/// A plain field here; in NGUI, setting value also fires onChange.
	/// </summary>
	public float value = 1f;
}
