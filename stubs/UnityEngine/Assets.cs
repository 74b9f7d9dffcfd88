// Stand-in for the Unity engine: resources, scene loading, saved preferences, the log, and the
// plain components that the scripts read (renderers, materials, audio, camera, collider, body).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		/// <summary>What the host registered under the path, else null.</summary>
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
		/// <summary>Host side: the asset under the path. A game object leaves the scene and gets no messages.</summary>
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject) MarkAsset((GameObject)asset);
			assets[path] = asset;
		}
		static void MarkAsset(GameObject go)
		{
			go.asset = true;
			Engine.objects.Remove(go);
			foreach (Transform child in go.transform) MarkAsset(child.gameObject);
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progress = 1, isDone = true }; }
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
	}

	public static class Application
	{
		// The load happens at the end of the frame.
		public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.RequestLoad(levelName); }
	}

	/// <summary>Ints by key, kept in memory and written through to the file the host names.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static string path;

		public static string file
		{
			get { return path; }
			set
			{
				path = value;
				ints.Clear();
				if (path == null || !File.Exists(path)) return;
				foreach (string line in File.ReadAllLines(path))
				{
					int eq = line.LastIndexOf('=');
					if (eq > 0) ints[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
				}
			}
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; Save(); }
		public static void DeleteAll() { ints.Clear(); Save(); }
		static void Save()
		{
			if (path != null) File.WriteAllLines(path, ints.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class SystemInfo
	{
		// Nothing is rendered here, so there are no image effects.
		public static bool supportsImageEffects = false;
	}

	public class Texture : Object { }
	public class AudioClip : Object { }

	public class Shader : Object
	{
		public bool isSupported = true;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
		public Texture mainTexture;

		public Material() { }
		public Material(Shader shader) { }
		public Material(Material source)
		{
			mainTexture = source.mainTexture;
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
		public Vector2 GetTextureScale(string propertyName) { Vector2 v; return scales.TryGetValue(propertyName, out v) ? v : new Vector2(1, 1); }
	}

	public class Renderer : Component
	{
		internal Material sharedMaterial;
		// Each renderer has its own material.
		public Material material { get { return sharedMaterial ?? (sharedMaterial = new Material()); } set { sharedMaterial = value; } }
	}
	public class MeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Bounds bounds;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	/// <summary>A box of the object's lossyScale at its position; the engine sends OnTriggerEnter when two meet.</summary>
	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		// A force over one fixed step, on a body of mass 1.
		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	/// <summary>A plain perspective camera: vertical field of view, aspect of the screen.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.active && !go.asset ? go.GetComponent<Camera>() : null;
					if (c && c.enabled) return c;
				}
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		float HalfHeight(float depth) { return depth * (float)Math.Tan(fieldOfView * Math.PI / 360); }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z), aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * h * aspect, (p.y / Screen.height * 2 - 1) * h, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(local.z), aspect = (float)Screen.width / Screen.height;
			return new Vector3((local.x / (h * aspect) + 1) / 2 * Screen.width, (local.y / h + 1) / 2 * Screen.height, local.z);
		}
	}
}
