// Stand-in for the Unity engine: Component and Behaviour (components held by a game object).
namespace UnityEngine
{
	/// <summary>Whether SendMessage reports a message nobody takes.</summary>
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	/// <summary>Something attached to a game object.</summary>
	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner?.transform; } }

		public override string name
		{
			get { return owner != null ? owner.name : base.name; }
			set { if (owner != null) owner.name = value; else base.name = value; }
		}

		public bool CompareTag(string tag) { return owner.tag == tag; }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }

		/// <summary>The legacy shortcuts: GetComponent of that type.</summary>
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		/// <summary>Called once a frame, after Update and coroutines, on an enabled component of an active object.</summary>
		internal virtual void EngineTick(float deltaTime) {}
	}

	/// <summary>A component that can be switched on and off.</summary>
	public class Behaviour : Component
	{
		internal bool enabledValue = true;

		/// <summary>Switching it on an active object sends OnEnable/OnDisable.</summary>
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value)
				{
					return;
				}
				enabledValue = value;
				if (awoken && owner != null && !owner.isAsset && owner.activeInHierarchy)
				{
					Messages.Send(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}
}
