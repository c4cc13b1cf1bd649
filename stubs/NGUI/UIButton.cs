// Stand-in for NGUI: UIButton, a clickable button with an enabled state and a normal sprite.
using UnityEngine;

/// <summary>
/// A button takes clicks only while isEnabled; a disabled component is not enabled either.
/// </summary>
public class UIButton : MonoBehaviour
{
	bool mIsEnabled = true;
	string mNormalSprite;

	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; }
	}

	/// <summary>The sprite shown at rest; setting it shows it on the button's sprite.</summary>
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponentInChildren<UISprite>();
			if (sprite != null)
				sprite.spriteName = value;
		}
	}
}
