// Stand-in for NGUI 3's UIWidget: the base of the drawn UI pieces. Nothing is drawn here; it holds the colour,
// alpha and depth the game sets and reads.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}
