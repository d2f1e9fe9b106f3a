// A stand-in for the Unity engine: cameras, renderers, text, sound and Resources. Nothing is drawn or
// played: a sound prints one line.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>Maps 100 pixels to a unit around its position, looking along +z.</summary>
	public class Camera : Behaviour
	{
		public const float PixelsPerUnit = 100;

		public float fieldOfView = 60;

		public Ray ScreenPointToRay(Vector3 position)
		{
			// This ignores fieldOfView and the camera's rotation, unlike Unity, whose rays follow
			// the camera's projection and orientation.
			var origin = transform.position + new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, 0);
			return new Ray(origin, Vector3.forward);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3((position.x - 0.5f) * Screen.width / PixelsPerUnit, (position.y - 0.5f) * Screen.height / PixelsPerUnit, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var local = position - transform.position;
			return new Vector3(local.x * PixelsPerUnit + Screen.width / 2f, local.y * PixelsPerUnit + Screen.height / 2f, local.z);
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Texture2D mainTexture;
		public Color color = new Color(1, 1, 1, 1);

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
		}
	}

	/// <summary>Each renderer has a material of its own.</summary>
	public class Renderer : Component
	{
		Material ownMaterial;

		public bool enabled = true;

		public Material material { get { return ownMaterial ??= new Material(); } set { ownMaterial = value; } }
	}

	public class TrailRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class TextAsset : Object
	{
		public string text { get; }

		public TextAsset(string text) { this.text = text; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[sound] {0} volume {1}", clip?.name, volume));
		}

		/// <summary>
		/// The delay is ignored and the sound prints at once, unlike Unity, which starts it after
		/// the delay in seconds.
		/// </summary>
		public void PlayDelayed(float delay) { Play(); }
	}

	public enum TextAnchor { LowerLeft }

	/// <summary>Loads Assets/Resources/PATH.png as a texture and PATH.wav as a sound.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".png")) { return new Texture2D(1, 1) { name = name }; }
			if (File.Exists(file + ".wav")) { return new AudioClip { name = name }; }
			return null;
		}
	}
}
