// Stand-in for Unity's built-in components (Renderer, Material, Rigidbody, AudioSource, Light, Camera, Collider) and
// the device state (Input, Screen, SystemInfo). No rendering, sound or physics: they keep the state the game sets,
// and a Rigidbody's velocity moves its transform each frame.
using System;

namespace UnityEngine
{
	public partial class Shader : Object
	{
		/// <summary>
		/// Any name gives a new Shader, unlike Unity, which returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public partial class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		public Material(Shader s) { shader = s; }
		/// <summary>
		/// Only "_Color" is stored; Unity sets any named property.
		/// </summary>
		public void SetColor(string prop, Color c) { if (prop == "_Color") color = c; }
		public void SetTextureOffset(string prop, Vector2 o) { }
	}

	public partial class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material(Shader.Find("Diffuse")) };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}
	public partial class MeshRenderer : Renderer { }

	public partial class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		internal void Move() { if (!isKinematic) transform.position += velocity * Time.deltaTime; }
	}

	public partial class Collider : Component { }
	public partial class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public partial struct ContactPoint { public Vector3 point; }
	public partial class AudioClip : Object { }
	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop; in Unity it turns false when a clip that is not looping
		/// ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public static AudioClip lastOneShot;	// the last sound effect played (the player shows it)
		public void PlayOneShot(AudioClip c, float volume) { lastOneShot = c; }
	}
	public partial class AudioListener : Behaviour { }

	public partial class Light : Behaviour { }

	public partial class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g ? g.GetComponent<Camera>() : null; } }
	}

	public partial struct Touch
	{
		public Vector2 position;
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
	public static partial class SleepTimeout { public const int NeverSleep = -1; }

	public static partial class SystemInfo
	{
		public static string deviceModel = "Stand-in player";
		public static string graphicsDeviceName = "none";
		public static string graphicsDeviceVendor = "none";
	}
}
