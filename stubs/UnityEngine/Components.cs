// Stand-in for the Unity engine: renderers, lights, sound, text meshes and PlayerPrefs. They hold
// their values and nothing more; PlayerPrefs keeps its values in a file.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;

		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }
	}

	public class Light : Component
	{
		public float spotAngle = 30;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play() { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animation : Component
	{
		public void Play(string animation) { }
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public static class PlayerPrefs
	{
		// The file the values are kept in, one "key value" a line.
		public static string file = Path.Combine(System.AppContext.BaseDirectory, "playerprefs.txt");

		static Dictionary<string, int> Load()
		{
			var values = new Dictionary<string, int>();
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					string[] parts = line.Split(' ');
					values[parts[0]] = int.Parse(parts[1]);
				}
			}
			return values;
		}

		public static int GetInt(string key)
		{
			int value;
			return Load().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> values = Load();
			values[key] = value;
			var lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add(pair.Key + " " + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}
}
