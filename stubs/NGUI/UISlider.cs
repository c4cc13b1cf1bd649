// Stand-in for NGUI: UISlider and UIScrollBar, which keep a value from 0 to 1.
using UnityEngine;

/// <summary>A progress slider.</summary>
public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

/// <summary>A scroll view's bar; callers only test whether one is set.</summary>
public class UIScrollBar : MonoBehaviour
{
}
