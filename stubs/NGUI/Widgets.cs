// Replacement for the NGUI widget kit's widgets (UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel, UIRoot), written from their callers: they keep values, nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public int absolute;
	}

	public AnchorPoint leftAnchor = new AnchorPoint();

	public abstract float alpha { get; set; }

	public Transform cachedTransform => transform;
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public override float alpha
	{
		get
		{
			return color.a;
		}
		set
		{
			color.a = value;
		}
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : UIRect
{
	public Vector4 clipRange;
	float mAlpha = 1f;

	public override float alpha
	{
		get
		{
			return mAlpha;
		}
		set
		{
			mAlpha = Mathf.Clamp01(value);
		}
	}
}

public class UIRoot : MonoBehaviour
{
}
