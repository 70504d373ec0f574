// Stand-in for NGUI 3's UIEventListener: a component that turns the messages NGUI's UICamera sends to its
// GameObject (here OnClick, the one the game listens to) into delegate calls; Get(go) finds or adds it.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
