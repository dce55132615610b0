// Stand-in for the Unity engine (UnityEngine): sound, animation, rendering, text, camera, lines
// and particles. Nothing is drawn or heard: each keeps the state its callers read back.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class AudioClip : Object
	{
		public float length = 1f;
	}
	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop, playOnAwake = true;
		public float volume = 1f, pitch = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Play(ulong delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { isPlaying = true; }
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public partial class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
	}
	public partial struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}
	public partial class AnimationCurve
	{
		public Keyframe[] keys;
		public WrapMode preWrapMode, postWrapMode;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		/// Linear between the keys, held at the ends.
		public float Evaluate(float time)
		{
			if (keys == null || keys.Length == 0) return 0f;
			float start = keys[0].time, end = keys[keys.Length - 1].time;
			if (postWrapMode == WrapMode.Loop && end > start && time > end) time = start + Mathf.Repeat(time - start, end - start);
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
					return Mathf.Lerp(keys[i - 1].value, keys[i].value, Mathf.InverseLerp(keys[i - 1].time, keys[i].time, time));
			return keys[keys.Length - 1].value;
		}
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}
	}
	public partial class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		public bool playAutomatically = true;
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public string playing { get; private set; }
		public bool isPlaying { get { return playing != null; } }
		public bool Play() { return Play(clip == null ? "" : clip.name); }
		public bool Play(string animation) { playing = animation; return true; }
		public bool Play(string animation, PlayMode mode) { return Play(animation); }
		public bool Play(PlayMode mode) { return Play(); }
		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
		public int GetClipCount() { return clips.Count; }
		public AnimationClip GetClip(string name) { AnimationClip c; return clips.TryGetValue(name, out c) ? c : null; }
	}

	public partial class Texture : Object
	{
		public int width, height;
	}
	public partial class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		internal Texture2D() { }
	}
	public partial class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public partial class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = Vector2.one;
		public Shader shader;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Material() { }
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; }
		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
			if (propertyName == "_MainTex") mainTextureOffset = offset;
		}
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
		public void SetColor(string propertyName, Color c) { colors[propertyName] = c; if (propertyName == "_Color") color = c; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : color; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { float f; return floats.TryGetValue(propertyName, out f) ? f : 0f; }
		public void SetVector(string propertyName, Vector4 vector) { }
	}
	public partial class Renderer : Component
	{
		bool isEnabled = true;
		Material own;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		/// A scene's renderer holds its material.
		public Material sharedMaterial = new Material();
		public Material material
		{
			get { if (own == null) own = sharedMaterial == null ? new Material() : new Material(sharedMaterial); return own; }
			set { own = value; }
		}
		public Material[] materials { get { return new[] { material }; } set { material = value.FirstOrDefault(); } }
		public bool isVisible { get { return isEnabled && gameObject.activeInHierarchy; } }
	}
	public partial class MeshRenderer : Renderer { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public partial class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public float characterSize = 1f;
		public TextAnchor anchor;
	}

	public partial class Camera : Behaviour
	{
		public float orthographicSize = 5f, fieldOfView = 60f, depth;
		public bool orthographic;
		public static Camera main { get { return FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.tag == "MainCamera") ?? FindObjectOfType<Camera>(); } }
		/// Orthographic, looking down the camera's forward axis, screen centre at the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = orthographicSize * 2f / Screen.height;
			return transform.position + transform.rotation * new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			float unit = orthographicSize * 2f / Screen.height;
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3(l.x / unit + Screen.width / 2f, l.y / unit + Screen.height / 2f, l.z);
		}
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), transform.forward); }
	}

	public partial class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public bool useWorldSpace = true;
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetWidth(float start, float end) { }
		public void SetColors(Color start, Color end) { }
	}

	public partial class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool enableEmission = true, loop = true, playOnAwake = true;
		public int particleCount { get; private set; }
		public float startSpeed, startSize = 1f, startLifetime = 1f, emissionRate = 10f;
		public Color startColor = Color.white;
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void Clear() { particleCount = 0; }
		public void Emit(int count) { particleCount += count; }
		public void Simulate(float t) { }
	}
}
