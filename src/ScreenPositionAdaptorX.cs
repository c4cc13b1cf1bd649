using UnityEngine;

public class ScreenPositionAdaptorX : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Runs once at start; later layout changes are not followed.
		transform.localPosition = DeviceUtil.ResetPos(transform.localPosition);
	}
	
}
