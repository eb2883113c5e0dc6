// Stand-in for the NGUI widgets the scripts look up: each holds what the game sets, for the host
// to print; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public Color color = Color.white;
	public float fillAmount = 1f;

	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISlider : MonoBehaviour
{
	float current;

	public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
}
