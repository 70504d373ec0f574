// Stand-in for NGUI 3's NGUITools: AddChild (a copy of a prefab put under a parent, on its layer) and Destroy.
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		Attach(parent, go);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		if (obj is GameObject)
		{
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
		}
		Object.Destroy(obj);
	}
}
