// Stand-in for NGUI 3's UIScrollBar: holds its value and bar size (0..1).
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	public float value;
	public float barSize = 1f;
}
