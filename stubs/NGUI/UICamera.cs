// Stand-in for NGUI: UICamera, the UI event source; its static Click/Press/Drag deliver the host's input as NGUI would.
using UnityEngine;

/// <summary>
/// Events go to an object's components as messages (OnPress, OnClick, OnDrag...), which is how
/// UIEventListener, UIDragDropItem and UISlider receive them. hoveredObject is set first.
/// </summary>
public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;

	/// <summary>
	/// An object can take events only while active in the hierarchy and not holding a disabled
	/// UIButton.
	/// </summary>
	static bool TakesEvents(GameObject go)
	{
		if (go == null || !go.activeInHierarchy)
			return false;
		UIButton button = go.GetComponent<UIButton>();
		return button == null || button.isEnabled;
	}

	/// <summary>Presses and releases go, then clicks it. Returns false when go takes no click.</summary>
	public static bool Click(GameObject go)
	{
		if (!TakesEvents(go))
			return false;
		SendPress(go, true);
		SendPress(go, false);
		hoveredObject = go;
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	/// <summary>Sends OnPress(isPressed) to go. Returns false when go takes no press; a release reaches it even when disabled since.</summary>
	public static bool Press(GameObject go, bool isPressed)
	{
		if (isPressed ? !TakesEvents(go) : go == null)
			return false;
		SendPress(go, isPressed);
		return true;
	}

	static void SendPress(GameObject go, bool isPressed)
	{
		hoveredObject = go;
		go.SendMessage("OnPress", isPressed, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Drags item onto onto: press, drag start, one drag over onto (hoveredObject is then onto),
	/// release and drag end. Returns false when item takes no events.
	/// </summary>
	public static bool Drag(GameObject item, GameObject onto)
	{
		if (!TakesEvents(item))
			return false;
		SendPress(item, true);
		item.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
		Vector2 delta = onto != null ? Position(onto) - Position(item) : Vector2.zero;
		hoveredObject = onto;
		item.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
		item.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		item.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	static Vector2 Position(GameObject go)
	{
		return go.transform.position;
	}
}
