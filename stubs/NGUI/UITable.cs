// Stand-in for NGUI 3's UITable: lays its active children out in a column, one cellHeight apart, in child
// order (nothing is drawn, so cells have no measured size).
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public float cellHeight = 100f;

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf) list.Add(t);
		}
		for (int i = 0; i < list.Count; i++)
		{
			Vector3 p = list[i].localPosition;
			list[i].localPosition = new Vector3(p.x, -cellHeight * i, p.z);
		}
	}
}
