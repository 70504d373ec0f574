// Stand-in for NGUI 3's UISprite: an atlas sprite widget holding its sprite name and fill amount.
public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
	public float fillAmount = 1f;
}
