/*
 * Awake replaces each child MeshRenderer's shader with the one Shader.Find returns for the same
 * name.
 */
using UnityEngine;

public class UpdateAllShaders : MonoBehaviour {
	void Awake () {
		foreach(MeshRenderer meshRenderer in gameObject.GetComponentsInChildren<MeshRenderer>())
		{
			meshRenderer.material.shader=Shader.Find(meshRenderer.material.shader.name);
		}
	}
	
	void Start () {
	}
	
	void Update () {
	}
}
