using UnityEngine;

/// <summary>
/// Scrolls the level list so that a card sits in the centre of the clip region of the panel
/// that holds it, as NGUI's UICenterOnChild.CenterOn does.
/// </summary>
public class UIScrollViewFits : MonoBehaviour {
	
	public void CenterOn(Transform target)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(target.gameObject) ;
		if(panel == null)
		{
			return ;
		}
		// The panel moves by the card's distance from the clip centre and the clip offset back
		// by the same amount.
		Vector3 local = panel.cachedTransform.InverseTransformPoint(target.position) ;
		Vector4 clip = panel.finalClipRegion ;
		Vector2 offset = new Vector2(local.x - clip.x , local.y - clip.y) ;
		panel.cachedTransform.localPosition -= (Vector3)offset ;
		panel.clipOffset += offset ;
	}
}
