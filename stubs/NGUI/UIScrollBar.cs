// Stand-in for NGUI 3's UIScrollBar: holds its bar size (0..1).
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	public float barSize = 1f;
}
