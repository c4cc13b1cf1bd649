using UnityEngine;

public class ScreenAdaptorSub : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
		Adjust();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void Adjust()
	{
		if(!DeviceUtil.IsStandardScreen())
		{
			Vector3 temp = transform.localScale;
			// Inverse of the root scale, so children under the root keep roughly their width.
			temp.x = 0.99f / DeviceUtil.adjustScaleX;
			transform.localScale = temp;
		}
	}
	
}
