// Stand-in for NGUI: UISlider, which keeps a value from 0 to 1, and UIScrollBar.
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

	/// <summary>A drag sets the value where it ends. The stand-in's widgets have no size, so the slider spans one unit
	/// of its own space to the right of its position: a drop at its local x 0.5 gives 0.5.</summary>
	void OnDrag(Vector2 delta)
	{
		value = transform.InverseTransformPoint(transform.position + (Vector3)delta).x;
	}
}

/// <summary>A scroll view's bar; callers only test whether one is set.</summary>
public class UIScrollBar : MonoBehaviour
{
}
