// Stand-in for NGUI's widgets: the members that the project calls. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
	public int width, height;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
	public string text;
}
