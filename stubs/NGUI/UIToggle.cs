// Stand-in for NGUI 3's UIToggle: a check box holding its state; a click (the OnClick message) flips it, as in NGUI.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	/// <summary>
	/// A plain field here; in NGUI, setting value also fires onChange.
	/// </summary>
	public bool value = true;

	void OnClick()
	{
		if (enabled) value = !value;
	}
}
