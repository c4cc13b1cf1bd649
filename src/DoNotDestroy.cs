using UnityEngine;

public class DoNotDestroy : MonoBehaviour {
	private static DoNotDestroy instance = null;

	void Awake()  
	{  
		// The first copy persists across scene loads; later copies remove their whole GameObject.
		if (instance == null) {    
			DontDestroyOnLoad(this);
			instance = this;  
		} else {
			// Destroy the gameObject so we don't have more than one copy of it
            Destroy(this.gameObject);  
		}
	}  

}
