using UnityEngine;

public class MonoInstance<T> : MonoBehaviour where T : MonoInstance<T>
{
    public static T instance;

    public void Awake()
    {
        // A second copy keeps the first as the instance and only logs a warning.
        if (instance != null && instance != this)
        {
            Debug.LogWarning(instance.name + " instance should be singleton!");
            return;
        }
        instance = (T)this;
    }

    public void OnDestroy()
    {
        // Clears the shared instance only when the instance itself is destroyed.
        if (instance == this)
            instance = null;
    }
}
