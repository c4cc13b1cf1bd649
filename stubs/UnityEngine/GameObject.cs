// Stand-in for the Unity engine: GameObject (components, activation, lookup by name, messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>An object in the scene (or, inside the asset scope, a prefab asset) holding components.</summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keepOnLoad;
		internal readonly bool isAsset;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; private set; }

		/// <summary>The object itself, as in Unity.</summary>
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			isAsset = EngineHost.InAssetScope;
			if (!isAsset)
			{
				EngineHost.scene.Add(this);
			}
			AttachComponent(typeof(Transform), false);
		}

		/// <summary>Old form: reads as activeInHierarchy, sets as SetActive.</summary>
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get { return activeSelfValue && (transform.parentValue == null || transform.parentValue.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			ChangeActivation(this, () => activeSelfValue = value);
		}

		/// <summary>Sets this object and every descendant on or off.</summary>
		public void SetActiveRecursively(bool state)
		{
			ChangeActivation(this, () =>
			{
				foreach (GameObject g in Tree(true))
				{
					g.activeSelfValue = state;
				}
			});
		}

		public T AddComponent<T>() where T : Component { return (T)AttachComponent(typeof(T), true); }
		public Component AddComponent(Type componentType) { return AttachComponent(componentType, true); }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Tree(includeInactive).SelectMany(g => g.components).OfType<T>().ToArray();
		}

		/// <summary>First active scene object with that name; a name with '/' is a path from a root.</summary>
		public static GameObject Find(string name)
		{
			if (!name.Contains("/"))
			{
				return EngineHost.AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
			}
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject root in EngineHost.Roots().Where(g => g.name == parts[0]))
			{
				Transform found = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
				if (found != null && found.gameObject.activeInHierarchy)
				{
					return found.gameObject;
				}
			}
			return null;
		}

		/// <summary>Calls the named method on every component of this object that has one.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool taken = false;
			foreach (Component c in components.ToArray())
			{
				taken |= Messages.Send(c, methodName, value, true);
			}
			if (!taken && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>SendMessage to this object and every active descendant.</summary>
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool taken = false;
			foreach (Component c in Tree(false).SelectMany(g => g.components).ToArray())
			{
				taken |= Messages.Send(c, methodName, parameter, true);
			}
			if (!taken && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>The legacy shortcuts: GetComponent of that type.</summary>
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>This object and its descendants, parents first; inactive ones (and what is under them) only if asked.</summary>
		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				yield break;
			}
			yield return this;
			foreach (Transform child in transform.children.ToArray())
			{
				foreach (GameObject g in child.gameObject.Tree(includeInactive))
				{
					yield return g;
				}
			}
		}

		/// <summary>Creates a component; with messages on, an active scene object's new component gets Awake and OnEnable.</summary>
		internal Component AttachComponent(Type type, bool messages)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(r.m_Type0) == null)
				{
					AttachComponent(r.m_Type0, messages);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			if (c is Transform t)
			{
				transform = t;
			}
			if (messages)
			{
				Wake(c);
			}
			return c;
		}

		/// <summary>Awake (once) then OnEnable, when the object is active in the scene and no scene is being built.</summary>
		internal void Wake(Component c)
		{
			if (isAsset || EngineHost.buildingScene > 0 || !activeInHierarchy || !Alive(c))
			{
				return;
			}
			if (!c.awoken)
			{
				c.awoken = true;
				Messages.Send(c, "Awake");
			}
			if (c is Behaviour b && b.enabledValue && Alive(c) && activeInHierarchy)
			{
				Messages.Send(c, "OnEnable");
			}
		}

		/// <summary>Runs a change and sends Awake/OnEnable or OnDisable to the objects in the tree whose activity it changed.</summary>
		internal static void ChangeActivation(GameObject root, Action change)
		{
			List<KeyValuePair<GameObject, bool>> before = root.Tree(true).Select(g => new KeyValuePair<GameObject, bool>(g, g.activeInHierarchy)).ToList();
			change();
			foreach (KeyValuePair<GameObject, bool> pair in before)
			{
				GameObject g = pair.Key;
				if (g.activeInHierarchy != pair.Value && !g.isAsset && Alive(g))
				{
					g.SendActivation(!pair.Value);
				}
			}
		}

		/// <summary>Activation messages for this object's own components.</summary>
		internal void SendActivation(bool on)
		{
			foreach (Component c in components.ToArray())
			{
				if (on)
				{
					Wake(c);
				}
				else if (c.awoken && Alive(c))
				{
					if (c is Behaviour b && b.enabledValue)
					{
						Messages.Send(c, "OnDisable");
					}
					EngineHost.StopRoutines(c as MonoBehaviour, false);
				}
			}
		}

		/// <summary>Destroys one component now: OnDisable, OnDestroy, and its coroutines and invokes end.</summary>
		internal void RemoveComponent(Component c)
		{
			bool active = !isAsset && activeInHierarchy;
			if (active && c.awoken && c is Behaviour b && b.enabledValue)
			{
				Messages.Send(c, "OnDisable");
			}
			if (c.awoken)
			{
				Messages.Send(c, "OnDestroy");
			}
			EngineHost.StopRoutines(c as MonoBehaviour, true);
			components.Remove(c);
			c.destroyed = true;
		}

		/// <summary>Destroys this object, its components and its children now.</summary>
		internal void DestroyTree()
		{
			if (destroyed)
			{
				return;
			}
			foreach (Component c in components.ToArray())
			{
				if (!(c is Transform))
				{
					RemoveComponent(c);
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.DestroyTree();
			}
			transform.SetParentSilently(null);
			transform.destroyed = true;
			destroyed = true;
			EngineHost.scene.Remove(this);
		}
	}
}
