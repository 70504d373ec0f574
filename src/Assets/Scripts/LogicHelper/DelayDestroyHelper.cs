/*
 * Destroys its own GameObject delayTime seconds after Start, and cancels the pending call if the
 * object is destroyed earlier.
 */
using UnityEngine;

public class DelayDestroyHelper : MonoBehaviour {
	public float delayTime;

	void Start () {
		Invoke("DestroyThis",delayTime);
	}
	
	void OnDestroy () {
		CancelInvoke ();
	}

	void DestroyThis()
	{
		Destroy (gameObject);
	}


}
