/*
 * Scales the attached GUITexture's pixel inset once by GlobalDefine.screenScale, then reports its
 * half size and centre as fractions of the screen.
 */
using UnityEngine;

public class GUITextureScale : MonoBehaviour
{
	
	/// <summary>
	/// Set by the first Init call, so the inset is multiplied only once even though both Awake and
	/// GetHalfWidthAndHeight call Init.
	/// </summary>
	bool init = false;
	
	
	// Use this for initialization
	void Awake ()
	{
		 Init ();		
	}


	private void Init ()
	{
		if (init) {		
			return;		
		}
		init = true;
		
		GlobalDefine.init ();
		
		if (guiTexture) {
			// Each axis is scaled on its own: inset (10, 20, 100, 50) with screenScale (2, 1.5)
			// becomes (20, 30, 200, 75).
			float posX = guiTexture.pixelInset.x * GlobalDefine.screenScale.x;
			float posY = guiTexture.pixelInset.y * GlobalDefine.screenScale.y;
			float width = guiTexture.pixelInset.width * GlobalDefine.screenScale.x;
			float height = guiTexture.pixelInset.height * GlobalDefine.screenScale.y;
			guiTexture.pixelInset = new Rect (posX, posY, width, height);
		}
	}
	
	
	public Vector3 getCenterPos ()
	{
		float scaleX = (guiTexture.pixelInset.width * 0.5f + guiTexture.pixelInset.x) / Screen.width;
		float scaleY = (guiTexture.pixelInset.height * 0.5f + guiTexture.pixelInset.y) / Screen.height;
		return transform.position + new Vector3 (scaleX, scaleY, 0f);
	}
	
	public Vector3 GetHalfWidthAndHeight ()
	{		
		Init();

		// A scaled width of 200 on an 800-pixel screen gives 0.125.
		float scaleX = guiTexture.pixelInset.width * 0.5f / Screen.width;
		float scaleY = guiTexture.pixelInset.height * 0.5f / Screen.height;
		
		return new Vector3 (scaleX, scaleY, 0f);
	}

	//根据当前分辨率对图片进行调整
	void scaleImg (Vector2 scale)
	{		
		Rect rect = guiTexture.pixelInset;
		guiTexture.pixelInset = new Rect (rect.x * scale.x, rect.y * scale.y, rect.width * scale.x, rect.height * scale.y); 
	}
				
}
