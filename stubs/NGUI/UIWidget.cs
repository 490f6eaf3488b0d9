// Replaces NGUI's widgets (UIWidget, UILabel, UISprite, UITexture): a small working replacement, no drawing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int width = 100;
	public int height = 100;

	// without an atlas or a font the widget keeps its size
	public virtual void MakePixelPerfect()
	{
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";

	private float fill = 1f;

	// kept within 0..1, as NGUI does
	public float fillAmount
	{
		get { return fill; }
		set { fill = Mathf.Clamp(value, 0f, 1f); }
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	// the texture's own size
	public override void MakePixelPerfect()
	{
		if (mainTexture != null)
		{
			width = mainTexture.width;
			height = mainTexture.height;
		}
	}
}
