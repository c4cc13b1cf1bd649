// Stand-in for NGUI: the widgets (UIWidget, UISprite, UILabel) and the atlas type; they only keep their state.
using UnityEngine;

/// <summary>
/// A drawn UI element: colour (alpha is its a), depth and size. Nothing is drawn.
/// </summary>
public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	/// <summary>Would size the widget to its source pixels; there are none here.</summary>
	public virtual void MakePixelPerfect()
	{
	}
}

/// <summary>
/// A sprite out of an atlas, with the fill amount that filled sprites use.
/// </summary>
public class UISprite : UIWidget
{
	UIAtlas mAtlas;
	public string spriteName;

	/// <summary>The atlas is an asset the sprite points at, not part of the sprite's object.</summary>
	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}
	float mFillAmount = 1f;

	/// <summary>Kept within 0..1.</summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

/// <summary>
/// A text widget.
/// </summary>
public class UILabel : UIWidget
{
	public string text = "";
}

/// <summary>
/// A sprite atlas; callers only hand it from field to field.
/// </summary>
public class UIAtlas : MonoBehaviour
{
}
