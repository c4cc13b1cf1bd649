// Stand-in for the Unity engine: UnityEngine.Object (identity, fake-null, Instantiate, Destroy, DontDestroyOnLoad).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Base of every engine object. A destroyed object compares equal to null, as in Unity.</summary>
	public class Object
	{
		static int nextId;
		internal int instanceId = ++nextId;
		internal bool destroyed;
		string objectName = "";

		/// <summary>The object's name; a component answers its game object's name.</summary>
		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public override bool Equals(object other) { return other == null ? !Alive(this) : ReferenceEquals(this, other); }

		public override int GetHashCode() { return instanceId; }

		internal static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b))
			{
				return !Alive(a) && !Alive(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return Alive(o); }

		/// <summary>Copies an object; a game object (or a component's game object) is copied with its whole tree.</summary>
		public static Object Instantiate(Object original)
		{
			if (original is GameObject go)
			{
				return CloneTree(go);
			}
			if (original is Component c)
			{
				Dictionary<Object, Object> map = new Dictionary<Object, Object>();
				CloneTree(c.gameObject, map);
				return map[c];
			}
			Object copy = (Object)original.MemberwiseClone();
			copy.instanceId = ++nextId;
			copy.name = original.name + "(Clone)";
			return copy;
		}

		/// <summary>Destroys the object at the end of the frame (or after t seconds).</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (Alive(obj))
			{
				EngineHost.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			}
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!Alive(obj))
			{
				return;
			}
			if (obj is GameObject go)
			{
				go.DestroyTree();
			}
			else if (obj is Component c && !(c is Transform))
			{
				c.gameObject.RemoveComponent(c);
			}
			else
			{
				// A Transform also ends up here and is only flagged as destroyed, while its game
				// object and children stay; Unity refuses to destroy a Transform and logs an error
				// instead.
				obj.destroyed = true;
			}
		}

		/// <summary>Keeps the object's root (with its children) through level loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				go.transform.root.gameObject.keepOnLoad = true;
			}
		}

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		/// <summary>Active scene objects (game objects or components) of that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			IEnumerable<GameObject> active = EngineHost.scene.Where(g => Alive(g) && g.activeInHierarchy);
			if (typeof(GameObject).IsAssignableFrom(type))
			{
				return active.ToArray();
			}
			return active.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}

		// Instantiate: copy the tree, then copy field values, pointing references inside the tree at the copies.
		static GameObject CloneTree(GameObject source)
		{
			return CloneTree(source, new Dictionary<Object, Object>());
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject root = CopyObjects(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
			{
				if (pair.Key is Component from && !(from is Transform))
				{
					CopyFields(from, (Component)pair.Value, map);
				}
			}
			foreach (GameObject g in root.Tree(false).ToArray())
			{
				g.SendActivation(true);
			}
			return root;
		}

		static GameObject CopyObjects(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.activeSelfValue = source.activeSelfValue;
			copy.tag = source.tag;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null)
			{
				copy.transform.SetParentSilently(parent);
			}
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					map[c] = copy.AttachComponent(c.GetType(), false);
				}
			}
			foreach (Transform child in source.transform.children)
			{
				CopyObjects(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b)
			{
				((Behaviour)to).enabledValue = b.enabledValue;
			}
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour))
				{
					break;
				}
				// Every instance field is copied here, private or public, serialized or not, and a
				// field holding a class that is neither [Serializable] nor an array or list ends
				// up sharing the source's object; Unity copies serialized fields only and leaves
				// the rest as the new component's constructor set them.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (Copyable(f.FieldType))
					{
						f.SetValue(to, CopyValue(f.GetValue(from), map, new Dictionary<object, object>()));
					}
				}
			}
		}

		/// <summary>Delegates and containers other than arrays and lists are not copied: the copy keeps its own, as Unity does.</summary>
		static bool Copyable(Type t)
		{
			if (typeof(Delegate).IsAssignableFrom(t))
			{
				return false;
			}
			if (t.IsArray || !typeof(IEnumerable).IsAssignableFrom(t) || t == typeof(string))
			{
				return true;
			}
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		static object CopyValue(object value, Dictionary<Object, Object> map, Dictionary<object, object> seen)
		{
			if (value == null || value is string || value.GetType().IsValueType)
			{
				return value;
			}
			if (value is Object o)
			{
				return map.TryGetValue(o, out Object copy) ? copy : o;
			}
			if (seen.TryGetValue(value, out object done))
			{
				return done;
			}
			if (value is Array array)
			{
				Array a = (Array)array.Clone();
				seen[value] = a;
				for (int i = 0; i < a.Length; i++)
				{
					a.SetValue(CopyValue(array.GetValue(i), map, seen), i);
				}
				return a;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				seen[value] = list;
				foreach (object item in (IList)value)
				{
					list.Add(CopyValue(item, map, seen));
				}
				return list;
			}
			if ((type.Attributes & TypeAttributes.Serializable) != 0 && !(value is Delegate) && !(value is IEnumerable))
			{
				// A [Serializable] class (e.g. an event entry) is copied as Unity copies serialized data.
				object copy = MemberwiseCloneMethod.Invoke(value, null);
				seen[value] = copy;
				for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (Copyable(f.FieldType))
						{
							f.SetValue(copy, CopyValue(f.GetValue(value), map, seen));
						}
					}
				}
				return copy;
			}
			return value;
		}

		static readonly MethodInfo MemberwiseCloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
	}
}
