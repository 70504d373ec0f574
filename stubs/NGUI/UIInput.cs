// Stand-in for NGUI 3's UIInput: a text field holding the text typed into it.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	/// <summary>
	/// A plain field here; in NGUI, setting value also fires onChange.
	/// </summary>
	public string value = string.Empty;
}
