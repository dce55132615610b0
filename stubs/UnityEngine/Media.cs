// Stand-in for the Unity engine (UnityEngine): sound, animation, rendering, text, camera, lines
// and particles. Nothing is drawn or heard: each keeps the state its callers read back.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public enum WrapMode { Loop = 2 }

	public partial class AnimationClip : Object { }
	public partial struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}
	public partial class AnimationCurve
	{
		public Keyframe[] keys;
		public WrapMode postWrapMode;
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
	}
	public partial class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public string playing { get; private set; }
		public bool Play() { return Play(clip == null ? "" : clip.name); }
		/// <summary>
		/// Always returns true and records the name, even when no clip of that name was added;
		/// Unity's Animation.Play returns false when there is no clip to play.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
		public AnimationClip GetClip(string name) { AnimationClip c; return clips.TryGetValue(name, out c) ? c : null; }
	}

	public partial class Texture : Object { }
	public partial class Texture2D : Texture
	{
		internal Texture2D() { }
	}
	public partial class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Material() { }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { float f; return floats.TryGetValue(propertyName, out f) ? f : 0f; }
		/// <summary>
		/// Ignores both arguments and stores nothing, whereas Unity keeps the vector on the
		/// material.
		/// </summary>
		public void SetVector(string propertyName, Vector4 vector) { }
	}
	public partial class Renderer : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		/// A scene's renderer holds its material.
		public Material sharedMaterial = new Material();
	}
	public partial class MeshRenderer : Renderer { }

	public partial class TextMesh : Component
	{
		public string text = "";
	}

	public partial class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		/// <summary>
		/// Falls back to any active camera when none is tagged MainCamera, where Unity returns
		/// null.
		/// </summary>
		public static Camera main { get { return FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.tag == "MainCamera") ?? FindObjectOfType<Camera>(); } }
	}

	public partial class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public partial class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Stop() { isPlaying = false; }
	}
}
