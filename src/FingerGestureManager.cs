using UnityEngine;

public class FingerGestureManager : MonoBehaviour {
    static FingerGestureManager instance;

    public MySwipeRecognizer mySwipeRecognizer;
    
    public TapTutorial tapTutorial;

    void Awake() 
	{
        // The last instance to run Awake becomes the singleton.
        instance = this;
	}

	public static FingerGestureManager GetInstance() 
	{
		// Logs an error but still returns null, so callers must check for it.
		if( instance == null ) // if object singleton is not already surely created in FingerGestureManager Awake()
		{
			Debug.LogError( "FingerGestureManager.instance==null" );
		}
		
		return instance;
	}
}
