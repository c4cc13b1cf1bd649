// Stand-in for NGUI: UIScrollView, UICenterOnChild and UIGrid, as plain position bookkeeping.
using UnityEngine;

/// <summary>
/// A draggable view; its panel's position and clip offset hold the scroll. Nothing is measured,
/// so there are no bounds for scroll bars to show.
/// </summary>
public class UIScrollView : MonoBehaviour
{
	public void UpdateScrollbars(bool recalculateBounds)
	{
	}
}

/// <summary>
/// Scrolls its panel so that a child of this object sits at the centre of the panel's clip
/// region, and remembers it as centeredObject.
/// </summary>
public class UICenterOnChild : MonoBehaviour
{
	GameObject mCenteredObject;

	public GameObject centeredObject
	{
		get { return mCenteredObject; }
	}

	/// <summary>
	/// Moves the panel by the target's distance from the clip centre and the clip offset back by
	/// the same amount, so the target is in the centre.
	/// </summary>
	public void CenterOn(Transform target)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (target == null || panel == null)
			return;
		Vector2 offset = OffsetFromCentre(panel, target);
		panel.cachedTransform.localPosition -= (Vector3)offset;
		panel.clipOffset += offset;
		mCenteredObject = target.gameObject;
	}

	/// <summary>Centres on the active child nearest the clip centre.</summary>
	public void Recenter()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null)
			return;
		Transform closest = null;
		float min = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeInHierarchy)
				continue;
			float sqr = OffsetFromCentre(panel, child).sqrMagnitude;
			if (sqr < min)
			{
				min = sqr;
				closest = child;
			}
		}
		if (closest != null)
			CenterOn(closest);
	}

	static Vector2 OffsetFromCentre(UIPanel panel, Transform target)
	{
		Vector3 local = panel.cachedTransform.InverseTransformPoint(target.position);
		Vector4 clip = panel.finalClipRegion;
		return new Vector2(local.x - clip.x, local.y - clip.y);
	}
}

/// <summary>
/// Lays its active children out in one row of cells along x, in child order.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	void Start()
	{
		Reposition();
	}

	public void Reposition()
	{
		int x = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeSelf)
				continue;
			child.localPosition = new Vector3(cellWidth * x++, 0f, child.localPosition.z);
		}
	}
}
