/*
 * Loads a named Resources prefab, instantiates it under a given parent and keeps only the latest
 * instance. destroyUI destroys that instance, unloads unused assets and forces a garbage
 * collection.
 */
using System;
using UnityEngine;

public class UICreator
{
	private GameObject ojUI;


		public bool willDestroy = true;



	public GameObject createUI(Transform transform, String UIPrefabName)
	{
		UnityEngine.Object prefab = Resources.Load(UIPrefabName);
		if (prefab == null)
				Debug.LogWarning ("forget make a " + UIPrefabName + " prefab in Resources folder");
		// ojUI is null when the prefab is missing or is not a GameObject, and createUI then
		// returns null after a warning.
		ojUI = prefab != null ? UnityEngine.Object.Instantiate(prefab) as GameObject : null;
		

	
		if(ojUI != null)
		{
			ojUI.transform.parent = transform;
		}
		else
		{
			Debug.LogWarning("create " + transform.name + " UI failed");
		}
		return ojUI;
	}


	public void destroyUI()
	{
		GameObject.Destroy(ojUI);
		ojUI = null;

		Resources.UnloadUnusedAssets();

		System.GC.Collect();
		
		
	}
}
