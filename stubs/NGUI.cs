// Stand-in for NGUI, the store plug-in that draws the game's interface: the two widgets the HUD
// writes to, holding their values. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public float fillAmount;
}
