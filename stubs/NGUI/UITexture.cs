// Stand-in for NGUI 3's UITexture: a widget showing one texture, held in mainTexture.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
