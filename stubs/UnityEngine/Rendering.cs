// Stand-in for the Unity engine: shaders, materials, textures, renderers, cameras, GUITexture, particle systems,
// colliders and layers, holding their settings only (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A shader, known by name only.</summary>
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

		/// <summary>Highest shader LOD used by all shaders.</summary>
		public static int globalMaximumLOD { get; set; } = int.MaxValue;

		/// <summary>The shader of that name (the same one each time).</summary>
		public static Shader Find(string name)
		{
			Shader shader;
			if (!found.TryGetValue(name, out shader))
				found[name] = shader = new Shader { name = name };
			return shader;
		}
	}

	/// <summary>Base of all textures.</summary>
	public class Texture : Object
	{
	}

	/// <summary>A cube map texture.</summary>
	public class Cubemap : Texture { }

	/// <summary>A material: a shader and the named properties set on it.</summary>
	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			textures = new Dictionary<string, Texture>(source.textures);
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
		}

		public Shader shader { get; set; }

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
	}

	/// <summary>Base of renderers: materials and lighting switches. A renderer holds one blank material to start with.</summary>
	public class Renderer : Component
	{
		Material[] mats;
		bool instanced;

		public bool useLightProbes { get; set; }

		public Material[] sharedMaterials
		{
			get
			{
				if (mats == null) mats = new Material[] { new Material(Shader.Find("Diffuse")) { name = "Default-Material" } };
				return (Material[])mats.Clone();
			}
			set { mats = value; instanced = false; }
		}
		/// <summary>This renderer's own copies of its materials, made on first use (as Unity).</summary>
		public Material[] materials
		{
			get
			{
				Material[] m = sharedMaterials;
				if (!instanced)
				{
					for (int i = 0; i < m.Length; i++)
						if (m[i] != null) m[i] = new Material(m[i]) { name = m[i].name + " (Instance)" };
					mats = m;
					instanced = true;
				}
				return (Material[])mats.Clone();
			}
			set { mats = value; instanced = true; }
		}
		public Material material
		{
			get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
			set { Material[] m = sharedMaterials; if (m.Length == 0) m = new Material[1]; m[0] = value; mats = m; }
		}
	}

	/// <summary>Renderer of a mesh.</summary>
	public class MeshRenderer : Renderer { }

	/// <summary>A camera: view settings and the point conversions between world, viewport and screen (plain maths).</summary>
	public class Camera : Behaviour
	{
		public float depth { get; set; }
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;

		/// <summary>The first enabled camera tagged MainCamera, else the first enabled camera.</summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
					if (c.CompareTag("MainCamera")) return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		public Rect pixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } }
		public float aspect { get { Rect p = pixelRect; return p.height != 0f ? p.width / p.height : 1f; } }

		/// <summary>Half the view's height at distance d.</summary>
		float HalfHeight(float d) { return d * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(local.z);
			if (h == 0f) return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3(0.5f + local.x / (2f * h * aspect), 0.5f + local.y / (2f * h), local.z);
		}
		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
	}

	/// <summary>A flat image on the screen (legacy GUI).</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset { get; set; }
	}

	/// <summary>A particle effect: its settings only (no particles are made, so Play and Stop do nothing).</summary>
	public class ParticleSystem : Component
	{
		public bool playOnAwake { get; set; } = true;

		public void Play() { }
		public void Stop() { }
	}

	/// <summary>Base of colliders.</summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	/// <summary>A box-shaped collider.</summary>
	public class BoxCollider : Collider
	{
	}

	/// <summary>Layers: layer names map to stable small numbers.</summary>
	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

		/// <summary>The layer of that name: the built-in ones as Unity, any other gets the next free number from 8 up to 31, else -1.</summary>
		public static int NameToLayer(string layerName)
		{
			if (layerName == null) return -1;
			int i = names.IndexOf(layerName);
			if (i >= 0) return i;
			if (names.Count > 31) return -1;
			names.Add(layerName);
			return names.Count - 1;
		}
	}
}
