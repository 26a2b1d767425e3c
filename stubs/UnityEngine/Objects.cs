// Stands in for the Unity engine: scene objects and their components, only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Engine.Objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		/// <summary>Like the Inspector, fills each public GUIStyle field left null with a style named after the field.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			foreach (FieldInfo field in typeof(T).GetFields())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle { name = field.Name });
			components.Add(component);
			return component;
		}

		/// <summary>
		/// In this stub animation, audio, renderer and collider add the component when it is
		/// missing, unlike Unity, whose properties give null for a component the object lacks.
		/// </summary>
		T Get<T>() where T : Component, new() => GetComponent<T>() ?? AddComponent<T>();
		public Animation animation => Get<Animation>();
		public AudioSource audio => Get<AudioSource>();
		public Renderer renderer => Get<Renderer>();
		public Collider collider => Get<Collider>();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Animation animation => gameObject.animation;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public bool CompareTag(string tag) => this.tag == tag;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled { get => on; set => Engine.Switch(ref on, value, $"enabled {name} {GetType().Name}"); }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Step(new Coroutine { routine = routine });
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal float due;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// An unknown clip name makes a new state of length 1 in this stub, unlike Unity, which
		/// gives null for a clip the Animation does not hold.
		/// </summary>
		public AnimationState this[string clip] => states.TryGetValue(clip, out AnimationState state) ? state : states[clip] = new AnimationState();

		/// <summary>Stops the other clips of its layer; a clip already playing at the same speed goes on.</summary>
		public void Play(string clip)
		{
			AnimationState state = this[clip];
			foreach (AnimationState other in states.Values)
				if (other != state && other.layer == state.layer)
					other.playing = false;
			if (!state.playing || state.speed != state.shownSpeed)
				Engine.Log($"animation {name} {clip}" + (state.speed != 1 ? $" speed {state.speed}" : ""));
			state.playing = true;
			state.shownSpeed = state.speed;
		}

		internal void Advance(float seconds)
		{
			foreach (AnimationState state in states.Values)
				if (state.playing)
					state.time += state.speed * seconds;
		}
	}

	public class AnimationState
	{
		public float length = 1, speed = 1, time;
		public int layer;
		internal bool playing;
		internal float shownSpeed;
		public float normalizedTime { get => time / length; set => time = value * length; }
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip = new AudioClip();
		/// <summary>
		/// Play and Stop only write a log line in this stub, whereas Unity plays and stops the
		/// clip.
		/// </summary>
		public void Play() => Engine.Log($"audio {name} play");
		public void Stop() => Engine.Log($"audio {name} stop");
	}

	public class Material : Object
	{
		public Material(string name) => this.name = name;
	}

	public class Renderer : Component
	{
		bool on = true;
		Material[] shown = new Material[0];
		public bool enabled { get => on; set => Engine.Switch(ref on, value, $"renderer {name}"); }

		public Material[] materials
		{
			get => shown;
			set
			{
				string names = string.Join(",", value.Select(m => m.name));
				if (names != string.Join(",", shown.Select(m => m.name)))
					Engine.Log($"materials {name} {names}");
				shown = value;
			}
		}
	}

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get => on; set => Engine.Switch(ref on, value, $"enabled {name} {GetType().Name}"); }
	}

	public class CharacterController : Collider
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main => Engine.Objects.FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>();

		/// <summary>Only the view's centre: the ray starts at the camera and runs along its forward.</summary>
		public Ray ViewportPointToRay(Vector3 point) => new Ray(transform.position, transform.forward);
	}

	public class Font : Object
	{
	}

	public static class Resources
	{
		/// <summary>A Font when Resources/PATH.ttf lies beside the program, else null.</summary>
		public static Object Load(string path) =>
			File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".ttf")) ? new Font { name = path } : null;
	}
}
