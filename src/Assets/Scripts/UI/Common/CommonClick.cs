/*
 * Forwards NGUI clicks on its GameObject to a registered delegate, together with a stored string.
 * Start installs OnClickMe as the click handler. The parameter and delegate may be registered
 * before or after Start.
 */
using UnityEngine;

public class CommonClick : MonoBehaviour 
{
	public delegate void delegateClick(string param,GameObject go);
	private string sParam;
	delegateClick delClick;

	void Start ()
	{
		// Assigning with = replaces any onClick handler already set on this object.
		UIEventListener.Get(gameObject).onClick = OnClickMe;
	}
	public void RegistParam(string param)
	{
		sParam = param;
	}

	public void RegistClickDelegate(delegateClick del)
	{
		delClick = del;
	}

	public void RegistParamAndDele(string param,delegateClick del)
	{
		RegistParam(param);
		RegistClickDelegate(del);
	}

	void OnClickMe(GameObject go)
	{
		// A click with no delegate registered is ignored.
		if (delClick == null)
			return ;
		delClick(sParam,go);
	}

	public string GetMyParam()
	{
		return sParam;
	}
}
