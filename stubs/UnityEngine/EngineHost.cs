// Stand-in for the Unity engine: the player loop and the hooks the host and tests drive it by (no Unity counterpart).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Runs frames, swaps scenes, builds prefabs and scene objects, and feeds input, as Unity's player would.</summary>
	public static class EngineHost
	{
		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float due;
			internal float repeat;
		}

		sealed class LevelRequest
		{
			internal string name;
			internal AsyncOperation operation;
			internal bool async;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<string> levelNames = new List<string>();
		static LevelRequest pendingLevel;
		static int assetScope;
		internal static int buildingScene;

		/// <summary>Simulated seconds per frame.</summary>
		public static float FrameStep { get; set; } = 1f / 30f;

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; set; }

		/// <summary>Builds the named scene's objects (set by the host).</summary>
		public static Action<string> SceneBuilder { get; set; }

		/// <summary>Length of an inspector array field when filling: (component type, field name) -> length; default 0.</summary>
		public static Func<Type, string, int> ArrayLength { get; set; }

		/// <summary>Folder Resources.Load reads data files from.</summary>
		public static string ResourcesRoot { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>The PlayerPrefs file; setting it reloads from that file (null: back to the default).</summary>
		public static string PlayerPrefsPath
		{
			get { return PlayerPrefs.FilePath; }
			set { PlayerPrefs.FilePath = value; }
		}

		/// <summary>Every live scene object (not prefab assets), in creation order.</summary>
		public static GameObject[] AllObjects() { return scene.Where(Object.Alive).ToArray(); }

		/// <summary>Scene objects without a parent.</summary>
		public static GameObject[] Roots() { return AllObjects().Where(g => g.transform.parentValue == null).ToArray(); }

		/// <summary>One frame: input, time, Start, FixedUpdate, Update, coroutines and invokes, EngineTick, LateUpdate,
		/// destroys, then a pending level load.</summary>
		public static void Step()
		{
			Input.BeginFrame();
			Time.Advance(FrameStep);
			foreach (Behaviour b in Running(false))
			{
				if (!b.started && Running(b))
				{
					b.started = true;
					Messages.Send(b, "Start");
				}
			}
			Broadcast("FixedUpdate");
			Broadcast("Update");
			RunCoroutines();
			RunInvokes();
			foreach (Component c in Live())
			{
				if (!(c is Behaviour b) || b.enabledValue)
				{
					Tick(c);
				}
			}
			Broadcast("LateUpdate");
			foreach (KeyValuePair<Object, float> d in destroyQueue.Where(d => d.Value <= Time.time).ToList())
			{
				destroyQueue.Remove(d);
				Object.DestroyImmediate(d.Key);
			}
			LoadPendingLevel();
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames && !QuitRequested; i++)
			{
				Step();
			}
		}

		public static void RunSeconds(float seconds) { Run((int)Math.Ceiling(seconds / FrameStep - 0.001f)); }

		/// <summary>Drops every object, coroutine, invoke, pending destroy and load, built prefab and placeholder; clears time and input.</summary>
		public static void Reset()
		{
			foreach (GameObject g in scene.Concat(prefabs.Values))
			{
				g.components.ForEach(c => c.destroyed = true);
				g.destroyed = true;
			}
			foreach (Object o in Resources.placeholders.Values.Where(o => (object)o != null))
			{
				o.destroyed = true;
			}
			scene.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			prefabs.Clear();
			Resources.placeholders.Clear();
			levelNames.Clear();
			pendingLevel = null;
			assetScope = buildingScene = 0;
			QuitRequested = false;
			Application.loadedLevelName = "";
			Application.loadedLevel = -1;
			Time.Reset();
			Input.Reset();
		}

		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			prefabBuilders[path] = build;
			prefabs.Remove(path);
		}

		/// <summary>The prefab asset for a path, built once inside the asset scope; null if none is registered.</summary>
		internal static GameObject Prefab(string path)
		{
			if (!prefabs.TryGetValue(path, out GameObject prefab) && prefabBuilders.TryGetValue(path, out Func<GameObject> build))
			{
				using (AssetScope())
				{
					prefab = prefabs[path] = build();
				}
			}
			return prefab;
		}

		internal static bool InAssetScope { get { return assetScope > 0; } }

		/// <summary>While open, new game objects are assets: not in the scene, no messages.</summary>
		internal static IDisposable AssetScope()
		{
			assetScope++;
			return new Scope(() => assetScope--);
		}

		sealed class Scope : IDisposable
		{
			readonly Action end;
			internal Scope(Action end) { this.end = end; }
			public void Dispose() { end(); }
		}

		/// <summary>Input for the coming frame: the key is down in it and up the frame after.</summary>
		public static void PressKey(KeyCode key) { Input.PressKey(key); }

		/// <summary>Mouse for the coming frames; button Down/Up follow from the change of held.</summary>
		public static void SetMouse(Vector3 position, bool held) { Input.SetMouse(position, held); }

		/// <summary>Touches for the coming frame only.</summary>
		public static void SetTouches(params Touch[] touches) { Input.SetTouches(touches); }

		/// <summary>The phone leaving (true) or coming back to (false) the game: OnApplicationPause, then OnApplicationFocus.</summary>
		public static void Pause(bool paused)
		{
			SendToAll("OnApplicationPause", paused);
			SendToAll("OnApplicationFocus", !paused);
		}

		public static T CreateSceneObject<T>(string name, Transform parent = null) where T : Component
		{
			return (T)CreateSceneObject(name, typeof(T), parent);
		}

		/// <summary>A new object holding that component, its inspector fields filled (see Fill), then woken.</summary>
		public static Component CreateSceneObject(string name, Type type, Transform parent = null)
		{
			GameObject go = NewInactive(name, parent);
			Component c = go.AddComponent(type);
			Fill(c, new List<Component>());
			go.SetActive(true);
			return c;
		}

		/// <summary>Fills the component's null inspector fields (public or [SerializeField], not [NonSerialized] or
		/// [HideInInspector]) of GameObject, component or array-of-those types, as a scene would.</summary>
		static void Fill(Component c, List<Component> chain)
		{
			chain.Insert(0, c);
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					Type element = ft.IsArray ? ft.GetElementType() : ft;
					if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField))) || (f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsDefined(typeof(HideInInspector))
						|| !IsSceneObjectType(element) || f.GetValue(c) != null)
					{
						continue;
					}
					if (!ft.IsArray)
					{
						f.SetValue(c, Make(ft, f.Name, c, chain));
						continue;
					}
					int length = ArrayLength?.Invoke(c.GetType(), f.Name) ?? 0;
					if (length == 0 && f.DeclaringType != c.GetType())
					{
						length = ArrayLength?.Invoke(f.DeclaringType, f.Name) ?? 0;
					}
					Array items = Array.CreateInstance(element, length);
					for (int i = 0; i < length; i++)
					{
						items.SetValue(Make(element, f.Name + i, c, chain), i);
					}
					f.SetValue(c, items);
				}
			}
			chain.RemoveAt(0);
		}

		static bool IsSceneObjectType(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

		/// <summary>A value for one field: the component an object up the chain holds, else a new child named after the field.</summary>
		static Object Make(Type type, string name, Component owner, List<Component> chain)
		{
			if (type != typeof(GameObject) && type != typeof(Transform))
			{
				foreach (Component holder in chain)
				{
					Component held = holder.gameObject.GetComponent(type);
					if (held != null)
					{
						return held;
					}
				}
				if (type.IsAbstract)
				{
					return null;
				}
			}
			GameObject child = NewInactive(name, owner.transform);
			Object made = child;
			if (type == typeof(Transform))
			{
				made = child.transform;
			}
			else if (type != typeof(GameObject))
			{
				Component c = child.AddComponent(type);
				Fill(c, chain);
				made = c;
			}
			child.SetActive(true);
			return made;
		}

		static GameObject NewInactive(string name, Transform parent)
		{
			GameObject go = new GameObject(name);
			go.activeSelfValue = false;
			if (parent != null)
			{
				go.transform.SetParentSilently(parent);
			}
			return go;
		}

		internal static AsyncOperation RequestLevel(string name, bool async)
		{
			pendingLevel = new LevelRequest { name = name, operation = new AsyncOperation(), async = async };
			return pendingLevel.operation;
		}

		/// <summary>Sends a message to every component of every active scene object.</summary>
		internal static void SendToAll(string message, object argument)
		{
			foreach (Component c in Live())
			{
				Messages.Send(c, message, argument, argument != null);
			}
		}

		/// <summary>Ends a behaviour's coroutines (and, when it is destroyed, its invokes).</summary>
		internal static void StopRoutines(MonoBehaviour owner, bool destroyed)
		{
			if (owner == null)
			{
				return;
			}
			owner.StopAllCoroutines();
			if (destroyed)
			{
				owner.CancelInvoke();
			}
		}

		// Components of active scene objects, taken once per phase; Start and Broadcast check each again before its call.
		static IEnumerable<Component> Live()
		{
			return scene.Where(g => Object.Alive(g) && g.activeInHierarchy).SelectMany(g => g.components).ToArray();
		}

		static IEnumerable<Behaviour> Running(bool startedOnly)
		{
			return Live().OfType<Behaviour>().Where(b => b.enabledValue && (!startedOnly || b.started)).ToArray();
		}

		static bool Running(Behaviour b)
		{
			return Object.Alive(b) && b.enabledValue && b.awoken && b.owner.activeInHierarchy;
		}

		static void Broadcast(string message)
		{
			foreach (Behaviour b in Running(true))
			{
				if (Running(b))
				{
					Messages.Send(b, message);
				}
			}
		}

		static void Tick(Component c)
		{
			try
			{
				c.EngineTick(Time.deltaTime);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.Ready())
				{
					c.Advance();
				}
			}
			coroutines.RemoveAll(c => c.done || !Object.Alive(c.owner));
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.due > Time.time)
				{
					continue;
				}
				if (i.repeat < 0f)
				{
					invokes.Remove(i);
				}
				else
				{
					i.due += Math.Max(i.repeat, FrameStep);
				}
				if (Object.Alive(i.owner))
				{
					Messages.Send(i.owner, i.method);
				}
			}
			invokes.RemoveAll(i => !Object.Alive(i.owner));
		}

		/// <summary>Advances a pending load; the swap destroys what DontDestroyOnLoad does not keep, builds the new scene
		/// through SceneBuilder (its objects are woken once all exist), then sends OnLevelWasLoaded.</summary>
		static void LoadPendingLevel()
		{
			LevelRequest request = pendingLevel;
			if (request == null)
			{
				return;
			}
			AsyncOperation op = request.operation;
			if (request.async && op.progress < 0.9f)
			{
				op.progress = Math.Min(0.9f, op.progress + 0.3f);
			}
			if (request.async && op.progress < 0.9f)
			{
				return;
			}
			pendingLevel = null;
			foreach (GameObject root in Roots().Where(g => !g.keepOnLoad))
			{
				root.DestroyTree();
			}
			if (!levelNames.Contains(request.name))
			{
				levelNames.Add(request.name);
			}
			Application.loadedLevelName = request.name;
			Application.loadedLevel = levelNames.IndexOf(request.name);
			buildingScene++;
			try
			{
				SceneBuilder?.Invoke(request.name);
			}
			finally
			{
				buildingScene--;
			}
			foreach (GameObject g in AllObjects().Where(g => g.activeInHierarchy))
			{
				foreach (Component c in g.components.Where(c => !c.awoken).ToArray())
				{
					g.Wake(c);
				}
			}
			SendToAll("OnLevelWasLoaded", Application.loadedLevel);
			op.progress = 1f;
			op.isDone = true;
		}
	}
}
