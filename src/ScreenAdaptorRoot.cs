using UnityEngine;

public class ScreenAdaptorRoot : MonoBehaviour {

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
		// Only non-standard screens are changed; X scale is set outright, not multiplied.
		if(!DeviceUtil.IsStandardScreen())
		{
			Vector3 temp = transform.localScale;
			temp.x = DeviceUtil.adjustScaleX * 0.99f;
			transform.localScale = temp;
		}
	}
	
}
