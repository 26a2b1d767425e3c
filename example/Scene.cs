// The host's part: builds the game's scene in code, with the Inspector values that the scripts leave to it,
// loads it through the engine stand-in, and plays the typed commands. The tests build and play it the same way.
using System;
using System.Globalization;
using UnityEngine;

public static class Scene
{
	public static void Build()
	{
		// Clears the engine's object list and input first; every GameObject constructor registers
		// itself in that list, so anything made before this call would be dropped.
		Engine.NewScene();
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<CharacterController>();
		player.AddComponent<CharacterMotor>();
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		// Each clip's state is made with length 1 on first use, so these set the lengths its
		// normalizedTime is measured against; Intro reaches 1 after 3 s.
		camera.animation["Intro"].length = 3;
		camera.animation["WakeUp"].length = 2;
		camera.animation["DownCover"].length = 0.5f;
		new GameObject("Resnitsa1").AddComponent<Resnitsa>();
		new GameObject("Resnitsa2").AddComponent<Resnitsa>();

		// The opening: the player wakes in a room with two items and a locked door.
		Intro intro = player.AddComponent<Intro>();
		intro.target = camera;
		// Both opening items are aimable, so they go on layer 10 with the Items tag; Intro is
		// given only their GameObjects.
		intro.Dynamic1 = Item("DynamicFirst", 1, 0, "a stool", true).gameObject;
		intro.Dynamic2 = Item("DynamicSecond", -1, 0, "a lamp", true).gameObject;
		intro.Atmot1 = Sound("Atmot1", 1);
		intro.Atmot2 = Sound("Atmot2", 1);
		intro.Dialog12 = Sound("Dialog12", 2);
		intro.Dialog122 = Sound("Dialog122", 2);
		intro.YesAnswer = Sound("YesAnswer", 1);
		intro.IsAnswered1 = Sound("IsAnswered1", 1);
		intro.IsAnswered2 = Sound("IsAnswered2", 1);
		player.AddComponent<InventoryMenu>();
		player.AddComponent<InterfaceGUI>();
		new GameObject("DoorOpenTrig").AddComponent<DoorOpen>().target = new GameObject("Door");
		WelcomeDoorOpen sign = new GameObject("WelcomeSign").AddComponent<WelcomeDoorOpen>();
		sign.material1 = new[] { new Material("SignLocked") };
		sign.material2 = new[] { new Material("SignOpen") };
		new GameObject("SoundNearTrig").AddComponent<PlaySoundNear>().target = Sound("Radio", 1);

		// The range: its room trigger, the range trigger, the table pistol, the pistol in the hands and three targets.
		GunTestScene1 room = new GameObject("RangeRoom").AddComponent<GunTestScene1>();
		room.DynamicRoom21 = Sound("DynamicRoom21", 2);
		room.DynamicRoom22 = Sound("DynamicRoom22", 2);
		room.DynamicRoom23 = Sound("DynamicRoom23", 2);
		new GameObject("GunTestActivate").AddComponent<GunTestActivate>();
		foreach (string name in new[] { "GunTumble", "TvEcran1", "TvEcran2", "WallRoom2Back" })
		{
			ChangeMaterial change = new GameObject(name).AddComponent<ChangeMaterial>();
			change.material1 = new[] { new Material(name + "Off") };
			change.material2 = new[] { new Material(name + "On") };
		}
		new GameObject("SpawnBullet").AddComponent<fireAttack>();
		// The table pistol is not aimable: it stays on layer 0 until the range puts it on layer
		// 10, as Job08 checks.
		Item("Stvol2", 0, -1, "a pistol", false).GunTakePart = true;
		// These carry only a Transform; a renderer or animation asked of them is added on first
		// access.
		foreach (string name in new[] { "Magaz2", "Rukoyati2", "triagsGun2", "triagsGun0012", "HandsLeft", "HandsRight001" })
			new GameObject(name);
		// Hiding the pistol in the hands already logs "renderer NAME off" during Build, so the
		// console must be redirected before building to capture it.
		foreach (string name in new[] { "Stvol", "Magaz", "Rukoyati", "triagsGun", "triagsGun001" })
			new GameObject(name).renderer.enabled = false;
		GameObject hands = new GameObject("Hands");
		hands.AddComponent<HandsIntro>();
		hands.animation["HandsGunCover"].length = 0.5f;
		for (int i = 1; i <= 3; i++)
		{
			new GameObject("Misheni" + i);
			GameObject body = new GameObject("MisheniBody" + i);
			// The targets stand in a row ten units ahead: i = 1, 2 and 3 give x = -3, 0 and 3 at z
			// = 10.
			body.transform.position = new Vector3(3 * i - 6, 0, 10);
			body.AddComponent<Collider>();
			body.AddComponent<HealthEnemy>();
		}
		// Comes last, so Awake, Main and Start run only once every object and field above is set.
		Engine.Load();
	}

	/// <summary>
	/// The AudioSource is added on first access to audio; only its clip's length is set.
	/// </summary>
	static GameObject Sound(string name, float length)
	{
		GameObject sound = new GameObject(name);
		sound.audio.clip.length = length;
		return sound;
	}

	/// <summary>
	/// Places a collider at (x, 0, z) for the ray cast and fills one text per action from the
	/// description, e.g. "a stool" gives "You kick a stool.".
	/// </summary>
	static ItemScript Item(string name, float x, float z, string text, bool aimable)
	{
		GameObject item = new GameObject(name);
		item.transform.position = new Vector3(x, 0, z);
		item.AddComponent<Collider>();
		if (aimable)
		{
			item.layer = 10;
			item.tag = "Items";
		}
		ItemScript script = item.AddComponent<ItemScript>();
		script.EyeString = "You see " + text + ".";
		script.HandString = "You touch " + text + ".";
		script.MouthString = "You say nothing to " + text + ".";
		script.FootString = "You kick " + text + ".";
		script.MapString = "The map shows " + text + " here.";
		script.GunString = "You hold " + text + ".";
		return script;
	}

	/// <summary>Plays one typed command, with at least one frame; an unknown one prints "unknown: LINE".</summary>
	public static void Command(string line)
	{
		// Splits off only the first word: "click 960 540" gives "click" and "960 540".
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		GameObject named = GameObject.Find(argument);
		string[] numbers = argument.Split(' ');
		float[] point = new float[2];
		// True only for exactly two invariant-culture numbers, e.g. "960 540" sets point to 960
		// and 540; only click, mouse and screen read it.
		bool isPoint = numbers.Length == 2 && float.TryParse(numbers[0], NumberStyles.Float, CultureInfo.InvariantCulture, out point[0])
			&& float.TryParse(numbers[1], NumberStyles.Float, CultureInfo.InvariantCulture, out point[1]);
		switch (words[0])
		{
			// Returns at once, because Run already plays at least one frame; when a guard fails
			// the case falls to default, so "wait x" prints unknown.
			case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				Engine.Run(seconds);
				return;
			case "key" when argument != "":
			case "button" when argument != "":
				Engine.Hold(argument);
				break;
			case "click" when isPoint:
				Engine.Click(point[0], point[1]);
				break;
			case "mouse" when isPoint:
				Engine.Mouse(point[0], point[1]);
				break;
			case "look" when named != null:
				Engine.Look(named);
				break;
			case "enter" when named != null:
				Engine.Enter(named);
				break;
			case "exit" when named != null:
				Engine.Exit(named);
				break;
			case "screen" when isPoint:
				Screen.width = (int)point[0];
				Screen.height = (int)point[1];
				break;
			default:
				Console.WriteLine("unknown: " + line);
				return;
		}
		// Held keys and the click count for this one frame only; Frame clears them at its end.
		Engine.Frame();
	}
}
