/*
 * An NGUI press handler. After _longClickDuration seconds held, it sends _functionName to _target,
 * either once or every _repeatInterval seconds. Releasing the press or disabling the component
 * cancels pending sends.
 */
using UnityEngine;

/// <summary>
/// 长按：按住一段时间后向_target发送_functionName，_Onece为false时按住期间一直发送
/// </summary>
public class LongPress : MonoBehaviour
{
	public GameObject _target;
	public string _functionName;
	public bool _Onece = false;

	public float _longClickDuration = 0.5f;
	public float _repeatInterval = 0.1f;

	void OnPress(bool pressed)
	{
		// Cancelling first stops invokes from an earlier press from stacking up.
		CancelInvoke("SendFunction");
		if (pressed)
		{
			if (_Onece)
			{
				Invoke("SendFunction", _longClickDuration);
			}
			else
			{
				InvokeRepeating("SendFunction", _longClickDuration, _repeatInterval);
			}
		}
	}

	void OnDisable()
	{
		CancelInvoke("SendFunction");
	}

	void SendFunction()
	{
		if (null != _target)
		{
			_target.SendMessage(_functionName, SendMessageOptions.DontRequireReceiver);
		}
	}
}
