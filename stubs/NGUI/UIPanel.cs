// Stand-in for NGUI 3's UIPanel: the container that orders its widgets; here it holds its depth.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int depth;
}
