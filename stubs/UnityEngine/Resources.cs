// Stand-in for the Unity engine: Resources.Load (data files, host-registered prefabs, blank placeholders) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>A data file read through Resources.Load.</summary>
	public class TextAsset : Object
	{
		public string text { get; }

		internal TextAsset(string file)
		{
			name = Path.GetFileNameWithoutExtension(file);
			text = File.ReadAllText(file);
		}
	}

	/// <summary>Loads assets by path under the Resources folder.</summary>
	public static class Resources
	{
		static readonly string[] Extensions = { ".txt", ".csv", ".bytes", ".json", "" };
		internal static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		/// <summary>A TextAsset if a file for the path exists, else the host's prefab, else a blank placeholder (none for TextAsset).</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance;
			foreach (string ext in Extensions)
			{
				string file = Path.Combine(EngineHost.ResourcesRoot, path + ext);
				if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file))
				{
					return new TextAsset(file);
				}
			}
			GameObject prefab = EngineHost.Prefab(path);
			if (prefab != null && type.IsAssignableFrom(typeof(GameObject)))
			{
				return prefab;
			}
			if (prefab != null && typeof(Component).IsAssignableFrom(type))
			{
				return prefab.GetComponent(type);
			}
			if (type == typeof(TextAsset))
			{
				return null;
			}
			if (!placeholders.TryGetValue((path, type), out Object blank))
			{
				blank = placeholders[(path, type)] = Placeholder(Path.GetFileName(path), type);
			}
			return blank;
		}

		/// <summary>An empty asset of that type named after the path's last part.</summary>
		static Object Placeholder(string name, Type type)
		{
			if (type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type))
			{
				using (EngineHost.AssetScope())
				{
					GameObject go = new GameObject(name);
					return type.IsAssignableFrom(typeof(GameObject)) ? go : type.IsAbstract ? null : go.AddComponent(type);
				}
			}
			if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
			{
				return null;
			}
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}

		/// <summary>Nothing to free here; the operation is done at once.</summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
	}
}
