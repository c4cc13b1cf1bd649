// Stand-in for NGUI: UIPanel, the clipping panel; it keeps its alpha and clip region.
using UnityEngine;

/// <summary>
/// A panel of widgets. Scrolling moves the panel one way and its clip offset the other, so
/// the clip region's centre is baseClipRegion's plus clipOffset.
/// </summary>
public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector2 clipOffset;
	/// <summary>Centre (x, y) and size (z, w) of the clip before the offset.</summary>
	public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);

	public Vector4 finalClipRegion
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
	}

	public Transform cachedTransform
	{
		get { return transform; }
	}
}
