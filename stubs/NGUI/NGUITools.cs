// Stand-in for NGUI: NGUITools, the helper functions src calls.
using UnityEngine;

public static class NGUITools
{
	/// <summary>The first T on go or on one of its parents, or null.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
			return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null)
				return comp;
		}
		return null;
	}
}
