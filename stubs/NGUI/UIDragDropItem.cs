// Stand-in for NGUI: UIDragDropItem, an object that can be dragged and dropped onto a surface.
using UnityEngine;

/// <summary>
/// Receives the drag messages UICamera sends: start, move by the drag delta, and release onto
/// the object under the touch (UICamera.hoveredObject). Release leaves the item where it is.
/// </summary>
public class UIDragDropItem : MonoBehaviour
{
	protected void OnDragStart()
	{
		OnDragDropStart();
	}

	protected void OnDrag(Vector2 delta)
	{
		OnDragDropMove(delta);
	}

	protected void OnDragEnd()
	{
		OnDragDropRelease(UICamera.hoveredObject);
	}

	protected virtual void OnDragDropStart()
	{
	}

	/// <summary>Follows the finger.</summary>
	protected virtual void OnDragDropMove(Vector3 delta)
	{
		transform.localPosition += delta;
	}

	protected virtual void OnDragDropRelease(GameObject surface)
	{
	}
}
