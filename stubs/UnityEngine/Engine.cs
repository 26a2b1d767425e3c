// Stands in for the Unity engine's player loop: the host's part. It loads the scene, runs frames of 0.02 s
// with the frame's input, sends trigger messages and renders to a log on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly List<Coroutine> waiting = new List<Coroutine>();
		static List<string> drawn = new List<string>(), lastDrawn = new List<string>();
		static int frame;

		public static float time => frame * FrameTime;

		/// <summary>Resets all static state; the objects made after this form the new scene.</summary>
		public static void NewScene()
		{
			Objects.Clear();
			waiting.Clear();
			lastDrawn.Clear();
			frame = 0;
			Screen.width = 1920;
			Screen.height = 1080;
			Input.held.Clear();
			Input.click = false;
			Input.mouseX = Input.mouseY = 0;
		}

		/// <summary>Awake for all, then Main (UnityScript's), then Start.</summary>
		public static void Load()
		{
			Send(Objects, "Awake");
			Send(Objects, "Main");
			Send(Objects, "Start");
		}

		/// <summary>Holds a key or button (by its input name) for the next frame.</summary>
		public static void Hold(string name) => Input.held.Add(name);

		public static void Mouse(float x, float y)
		{
			Input.mouseX = x;
			Input.mouseY = y;
		}

		/// <summary>A left click at that screen point (GUI coordinates) in the next frame.</summary>
		public static void Click(float x, float y)
		{
			Mouse(x, y);
			Input.click = true;
		}

		/// <summary>Turns the main camera towards the object.</summary>
		public static void Look(GameObject target) =>
			Camera.main.transform.forward = (target.transform.position - Camera.main.transform.position).normalized;

		/// <summary>The player (tagged Player) walks into the trigger, or out of it.</summary>
		public static void Enter(GameObject trigger) => Send(new[] { trigger }, "OnTriggerEnter", Player());
		public static void Exit(GameObject trigger) => Send(new[] { trigger }, "OnTriggerExit", Player());
		static Collider Player() => Objects.First(o => o.tag == "Player").collider;

		public static void Frame()
		{
			frame++;
			Send(Objects, "FixedUpdate");
			Send(Objects, "Update");
			foreach (Coroutine due in waiting.Where(c => c.due <= time + FrameTime / 2).ToList())
			{
				waiting.Remove(due);
				Step(due);
			}
			foreach (Animation animation in Objects.SelectMany(o => o.components.OfType<Animation>()))
				animation.Advance(FrameTime);
			drawn = new List<string>();
			Send(Objects, "OnGUI");
			if (!drawn.SequenceEqual(lastDrawn))
				Log(drawn.Count == 0 ? "gui none" : "gui" + string.Concat(drawn.Select(d => "\n  " + d)));
			lastDrawn = drawn;
			Input.held.Clear();
			Input.click = false;
		}

		/// <summary>Runs frames for that long, one at least.</summary>
		public static void Run(float seconds)
		{
			float end = time + seconds - FrameTime / 2;
			do
				Frame();
			while (time < end);
		}

		/// <summary>Runs a coroutine to its next yield: a WaitForSeconds, or anything else for one frame.</summary>
		internal static Coroutine Step(Coroutine coroutine)
		{
			if (coroutine.routine.MoveNext())
			{
				coroutine.due = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : FrameTime);
				waiting.Add(coroutine);
			}
			return coroutine;
		}

		static void Send(IEnumerable<GameObject> objects, string message, params object[] args)
		{
			foreach (MonoBehaviour behaviour in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
			{
				if (message == "OnGUI")
					GUI.tooltip = "";
				MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (behaviour.enabled && method != null)
					method.Invoke(behaviour, args);
			}
		}

		internal static void Switch(ref bool field, bool value, string what)
		{
			if (field != value)
				Log(what + (value ? " on" : " off"));
			field = value;
		}

		internal static void Draw(string control, string text, Rect r, GUIStyle style) =>
			drawn.Add(FormattableString.Invariant($"{control} \"{text}\" {r.x:0.##},{r.y:0.##},{r.width:0.##},{r.height:0.##} {style.name}")
				+ (style.font != null ? " " + style.font.name : ""));

		internal static void Log(string line) => Console.WriteLine(FormattableString.Invariant($"t={time:0.00} {line}"));
	}
}
