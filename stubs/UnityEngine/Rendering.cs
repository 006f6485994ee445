// Stand-in for the Unity engine: cameras, screen, renderers, materials, meshes, textures, flares, gizmos and the immediate GUI; they hold values and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public float[] layerCullDistances = new float[32];

		/// <summary>
		/// Always the full screen in this stub, unlike Unity, where the camera's viewport rect can
		/// make the pixel rect smaller.
		/// </summary>
		public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.cameras)
					if (!c.destroyed && c.enabled && c.tag == "MainCamera" && c.gameObject.activeInHierarchy) return c;
				return null;
			}
		}

		// A plain orthographic mapping: one world unit a pixel, the camera's position at the middle of the screen.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position - transform.position + new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Settable in this stub so the screen size can be changed, unlike Unity, where
		/// Screen.width and Screen.height are read-only.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		bool ownMaterials;

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set
			{
				if (sharedMaterials.Length == 0) sharedMaterials = new Material[1];
				sharedMaterials[0] = value;
			}
		}

		// The first read gives this renderer its own copies, as Unity does.
		public Material material
		{
			get { OwnMaterials(); return sharedMaterial; }
			set { sharedMaterial = value; ownMaterials = false; }
		}

		public Material[] materials
		{
			get { OwnMaterials(); return (Material[])sharedMaterials.Clone(); }
			set { sharedMaterials = (Material[])value.Clone(); ownMaterials = false; }
		}

		void OwnMaterials()
		{
			if (ownMaterials) return;
			ownMaterials = true;
			for (int i = 0; i < sharedMaterials.Length; i++)
				if (sharedMaterials[i] != null) sharedMaterials[i] = new Material(sharedMaterials[i]);
		}
	}

	// Named colours; a new material has _Color white.
	public class Material : Object
	{
		[System.Serializable]
		public class NamedColor
		{
			public string name;
			public Color value;
		}

		public List<NamedColor> colors = new List<NamedColor>();

		public Material() { SetColor("_Color", Color.white); }

		public Material(Material source)
		{
			name = source.name + " (Instance)";
			foreach (NamedColor c in source.colors) colors.Add(new NamedColor { name = c.name, value = c.value });
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		NamedColor Named(string name) { return colors.Find(c => c.name == name); }

		public bool HasProperty(string name) { return Named(name) != null; }

		public Color GetColor(string name)
		{
			NamedColor c = Named(name);
			return c != null ? c.value : new Color(0, 0, 0, 0);
		}

		public void SetColor(string name, Color color)
		{
			NamedColor c = Named(name);
			if (c == null) colors.Add(c = new NamedColor { name = name });
			c.value = color;
		}
	}

	public class Mesh : Object { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Texture : Object { }

	public class LensFlare : Behaviour
	{
		public float brightness = 1f;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static Material skybox;
	}

	public static class Gizmos
	{
		public static Color color;
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws a wireframe sphere.
		/// </summary>
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	// Button(rect, text) is true in the OnGUI pass after the host's Click(text).
	public static class GUI
	{
		public static List<string> Labels = new List<string>();
		static List<string> drawing;
		static string clicked;

		public static bool Button(Rect position, string text)
		{
			if (drawing != null) drawing.Add(text);
			if (clicked != text) return false;
			clicked = null;
			return true;
		}

		public static bool Click(string label)
		{
			if (!Labels.Contains(label)) return false;
			clicked = label;
			return true;
		}

		internal static void Begin() { drawing = new List<string>(); }

		internal static void End()
		{
			Labels = drawing;
			drawing = null;
			clicked = null;
		}

		internal static void Reset()
		{
			Labels = new List<string>();
			drawing = null;
			clicked = null;
		}
	}
}
