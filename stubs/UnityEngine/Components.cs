// Stand-in for Unity's built-in components (Renderer, Material, Rigidbody, AudioSource, Light, Camera, Collider) and
// the device state (Input, Screen, SystemInfo). No rendering, sound or physics: they keep the state the game sets,
// and a Rigidbody's velocity moves its transform each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public partial class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		Dictionary<string, object> props = new Dictionary<string, object>();
		public Material(Shader s) { shader = s; }
		public Material(Material m) { shader = m.shader; mainTexture = m.mainTexture; color = m.color; props = new Dictionary<string, object>(m.props); }
		public void SetColor(string prop, Color c) { props[prop] = c; if (prop == "_Color") color = c; }
		public Color GetColor(string prop) { object v; return props.TryGetValue(prop, out v) ? (Color)v : color; }
		public void SetFloat(string prop, float f) { props[prop] = f; }
		public void SetTexture(string prop, Texture t) { props[prop] = t; if (prop == "_MainTex") mainTexture = t; }
		public void SetTextureOffset(string prop, Vector2 o) { props[prop + "_ST"] = o; if (prop == "_MainTex") mainTextureOffset = o; }
	}

	public partial class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material(Shader.Find("Diffuse")) };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		public Material sharedMaterial { get { return materials[0]; } set { materials[0] = value; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
	}
	public partial class MeshRenderer : Renderer { }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public partial class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true;
		public float mass = 1, drag;
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode)
		{
			velocity += mode == ForceMode.VelocityChange ? f : mode == ForceMode.Impulse ? f / mass : f * Time.deltaTime / (mode == ForceMode.Acceleration ? 1 : mass);
		}
		internal void Move() { if (!isKinematic) transform.position += velocity * Time.deltaTime; }
	}

	public partial class Collider : Component { public bool enabled = true, isTrigger; }
	public partial class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
	}

	public partial struct ContactPoint { public Vector3 point, normal; }
	public partial class AudioClip : Object { public float length = 1; }
	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { }
		public static AudioClip lastOneShot;	// the last sound effect played (the player shows it)
		public void PlayOneShot(AudioClip c, float volume) { lastOneShot = c; }
	}
	public partial class AudioListener : Behaviour { public static float volume = 1; public static bool pause; }

	public partial class Light : Behaviour { public Color color = Color.white; public float intensity = 1; }

	public partial class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g ? g.GetComponent<Camera>() : null; } }
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public partial struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static partial class Input
	{
		public static Vector3 mousePosition;
		public static bool[] mouseButtons = new bool[3];
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static bool GetMouseButton(int button) { return mouseButtons[button]; }
		public static Touch GetTouch(int i) { return touches[i]; }
	}

	public static partial class Screen
	{
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}
	public static partial class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static partial class SystemInfo
	{
		public static string deviceUniqueIdentifier = "armoredcar-player";
		public static string deviceModel = "Stand-in player";
		public static string graphicsDeviceName = "none";
		public static string graphicsDeviceVendor = "none";
	}
}
