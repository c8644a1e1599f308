// Stand-in for the NGUI widgets that the game uses: a label's text, a sprite's name, the atlas and the trigger
// of a button message. Nothing is drawn; the host program prints them.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UIAtlas : MonoBehaviour
{
}

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick
	}
}
