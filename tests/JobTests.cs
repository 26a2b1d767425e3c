/*
 * Plays each job of the game as typed commands on a scene built afresh for every test, then reads
 * back the console log and the scripts' fields. The constructor sends the console to a
 * StringWriter before Build, Run feeds commands through Scene.Command and returns the whole log so
 * far, and Get finds a script by its object's name. The shared command lists chain: TakePistol is
 * Awake followed by RangeOn and the pick-up of the table pistol.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time, each on a scene built afresh.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs of shared/DESIGN.md, played on the example's scene with typed commands and read back
/// from the log and the scripts' fields.</summary>
public class JobTests
{
	/// <summary>
	/// Points on the 1920 by 1080 screen that NewScene sets: Hand clicks the centre, which lies
	/// inside the crosshair button of Job05 (x 900 to 1020, y 461.23 to 618.89), and the others hit
	/// the open panel's action buttons.
	/// </summary>
	const string Hand = "click 960 540", EyeAction = "click 1410 590", HandAction = "click 1500 590",
		MouthAction = "click 1590 590", FootAction = "click 1680 590", MapAction = "click 1100 730", GunAction = "click 1290 730";
	/// <summary>
	/// Traced: "wait 3" runs frames up to t=3.00, "key e" plays the frame at 3.02, and "wait 2"
	/// stops at the first frame not below 3.02 + 2 - 0.01, which is t=5.02, the time Job01 expects.
	/// </summary>
	static readonly string[] Awake = { "wait 3", "key e", "wait 2" };
	static readonly string[] Answer = { "wait 3", "key e", "wait 4", "look DynamicFirst", Hand, MouthAction, "wait 2.1" };
	static readonly string[] RangeOn = { "enter RangeRoom", "wait 2.1" };
	static readonly string[] TakePistol = [.. Awake, .. RangeOn, "look Stvol2", Hand, HandAction, "wait 0.1"];
	/// <summary>
	/// The log is never cleared, so every Run returns all lines since Build, not only those its
	/// commands produced.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public JobTests()
	{
		// Must precede Build, which already logs the hidden renderers.
		Console.SetOut(log);
		Scene.Build();
	}

	string Run(params string[] commands)
	{
		foreach (string command in commands)
			Scene.Command(command);
		return log.ToString();
	}

	/// <summary>
	/// GameObject.Find gives null for an unknown name, so this throws a NullReferenceException
	/// there.
	/// </summary>
	static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	[Fact]
	public void Job01_OpeningFreezesThePlayerUntilEWakesHimAndAsks()
	{
		Assert.Contains("t=0.00 enabled Player CharacterMotor off", Run("wait 3"));
		Assert.Contains("t=3.00 audio Atmot1 play", log.ToString());
		Assert.Contains("Button \"PRESS\" 720,911.25,480,112.5", log.ToString());
		string woken = Run(Awake[1..]);
		Assert.Contains("animation Main Camera WakeUp", woken);
		Assert.Contains("t=5.02 audio Dialog12 play", woken);
		Assert.Contains("t=5.02 enabled Player CharacterMotor on", woken);
		// The move box follows InterfaceGUI at 1920 by 1080: 1920/24 = 80, 1080/1.5 = 720, 1920/6
		// = 320 and 1080/4 = 270.
		Assert.Contains("Box \" \" 80,720,320,270 MoveStyle", woken);
		Assert.True(Get<Intro>("Player").Crosshair);
	}

	[Fact]
	public void Job02_EyelidsCloseWithTheIntroAndOpenOnWaking()
	{
		string log = Run(Awake);
		Assert.Contains("t=0.00 animation Resnitsa1 Intro", log);
		Assert.Contains("t=5.02 animation Resnitsa2 WakeUp", log);
	}

	[Fact]
	public void Job03_MouthAfterTheQuestionSaysYesAndUnlocksTheDoor()
	{
		string log = Run(Answer);
		Assert.Contains("Box \"Yes\"", log);
		Assert.Contains("t=7.10 audio YesAnswer play", log);
		Assert.True(Get<DoorOpen>("DoorOpenTrig").Enable);
	}

	[Fact]
	public void Job04_DoorOpensOnlyOnceUnlocked()
	{
		Assert.DoesNotContain("animation Door", Run("enter DoorOpenTrig", "exit DoorOpenTrig"));
		string log = Run([.. Answer, "enter DoorOpenTrig"]);
		Assert.Contains("materials WelcomeSign SignOpen", log);
		Assert.Contains("animation Door DoorOpen", log);
	}

	[Fact]
	public void Job05_AimingAtAnItemShowsTheRedHand()
	{
		Assert.Contains("Button \" \" 900,461.23,120,157.66 CrosshairRedStyle", Run("look DynamicFirst"));
		Assert.True(Get<InventoryMenu>("Player").HandCrosshair);
	}

	[Fact]
	public void Job06_TheHandOpensAndClosesThePanelThatNamesTheHoveredAction()
	{
		InventoryMenu menu = Get<InventoryMenu>("Player");
		string log = Run("look DynamicFirst", Hand, "mouse 1410 590");
		Assert.True(menu.InventoryOpen);
		Assert.Contains("Label \"Eye\"", log);
		Run(Hand);
		Assert.False(menu.InventoryOpen);
	}

	[Fact]
	public void Job07_EachActionShowsTheItemsTextUntilFire1()
	{
		ItemScript item = Get<ItemScript>("DynamicFirst");
		Run("look DynamicFirst");
		foreach ((string action, string text) in new[] { (EyeAction, "You see a stool."), (HandAction, "You touch a stool."),
			(MouthAction, "You say nothing to a stool."), (FootAction, "You kick a stool."), (MapAction, "The map shows a stool here.") })
		{
			// The font name appears only when Resources/ARIALSuperMegaHD.ttf lies beside the test
			// program, since Resources.Load gives null otherwise.
			Assert.Contains($"Box \"{text}\" 360,90,1200,225 TextStyle ARIALSuperMegaHD", Run(Hand, action));
			Run("button Fire1");
			Assert.False(item.GUIEnable);
		}
	}

	[Fact]
	public void Job08_TheRangeRoomPlaysOnceThenTurnsOnItsScreensAndTable()
	{
		string log = Run([.. RangeOn, "exit RangeRoom", .. RangeOn]);
		Assert.Contains("t=0.02 audio Atmot1 stop", log);
		Assert.Contains("t=2.04 materials TvEcran2 TvEcran2On", log);
		Assert.Contains("t=2.02 audio Atmot1 play", log);
		// A string that occurs once splits into two parts, so the clip played exactly once despite
		// the second entry.
		Assert.Equal(2, log.Split("audio DynamicRoom21 play").Length);
		Assert.True(Get<GunTestActivate>("GunTestActivate").Enable2);
		Assert.Equal(10, GameObject.Find("Stvol2").layer);
	}

	[Fact]
	public void Job09_TakingThePistolRaisesTheTargetsAndArmsThePlayer()
	{
		string log = Run(TakePistol);
		Assert.Contains("animation Misheni3 MisheniOn speed -1", log);
		Assert.Contains("renderer Stvol2 off", log);
		Assert.Contains("renderer Stvol on", log);
		Assert.Contains("animation Hands HandsGun", log);
		// 1920/24 = 80, 1080/2.4 = 450, 1920/8 = 240 and 1080/9.6 = 112.5.
		Assert.Contains("Button \"COVER\" 80,450,240,112.5 CoverStyle", log);
		Assert.False(Get<CharacterMotor>("Player").enabled);
		Assert.True(Get<InventoryMenu>("Player").HandgunIcon);
	}

	[Fact]
	public void Job10_TheCoverButtonTakesAndLeavesCover()
	{
		Run(TakePistol);
		// The point 200,500 lies inside the COVER button, which spans x 80 to 320 and y 450 to
		// 562.5.
		string log = Run("click 200 500", "wait 0.1");
		Assert.Contains("animation Main Camera DownCover", log);
		Assert.Contains("animation Hands HandsGunCover", log);
		Assert.False(Get<InterfaceGUI>("Player").RotatePart);
		log = Run("click 200 500", "wait 0.1");
		Assert.True(Get<InterfaceGUI>("Player").RotatePart);
		// Takes the rest of the line after the last "animation Hands HandsGunCover"; ending in
		// "speed -1" means the clip was last played backwards.
		Assert.EndsWith("speed -1", log.Split("animation Hands HandsGunCover")[^1].Split('\n')[0]);
	}

	[Fact]
	public void Job11_ShootingAllThreeTargetsEndsTheTest()
	{
		Run(TakePistol);
		foreach (string body in new[] { "MisheniBody1", "MisheniBody2", "MisheniBody3" })
			Run("look " + body, "button Fire1", "button Fire1", "button Fire1");
		string log = Run("wait 0.1");
		Assert.True(Get<HealthEnemy>("MisheniBody2").Dead);
		// The line break right after the clip name rules out a speed suffix, so the targets were
		// played at speed 1.
		Assert.Contains("animation Misheni1 MisheniOn\n", log);
		Assert.Contains("renderer HandsLeft off", log);
		Assert.True(Get<CharacterMotor>("Player").enabled);
	}

	[Fact]
	public void Job12_EscapeOrLeavingTheRangeEndsTheTest()
	{
		GunTestActivate range = Get<GunTestActivate>("GunTestActivate");
		Run(TakePistol);
		Run("key escape");
		Assert.False(range.ScriptEnable);
		Assert.True(Get<CharacterMotor>("Player").enabled);
		Run("enter GunTestActivate");
		Assert.True(range.MisheniIsUp);
		Run("exit GunTestActivate");
		Assert.False(range.MisheniIsUp);
	}

	[Fact]
	public void Job13_TheGunActionPutsThePistolBack()
	{
		Run(TakePistol);
		string log = Run("key escape", "look Stvol2", Hand, GunAction, "wait 0.1");
		Assert.False(Get<ItemScript>("Stvol2").GunIsTaken);
		Assert.False(Get<InventoryMenu>("Player").HandgunIcon);
		// Keeps only the log from the last time the pistol in the hands was shown.
		string putBack = log.Substring(log.LastIndexOf("renderer Stvol on"));
		Assert.Contains("renderer Stvol2 on", putBack);
		Assert.Contains("renderer Stvol off", putBack);
	}

	[Fact]
	public void Job14_WalkingInOrOutReplaysTheSound()
	{
		// Three parts mean two plays: one on entering and one on leaving.
		Assert.Equal(3, Run("enter SoundNearTrig", "exit SoundNearTrig").Split("audio Radio play").Length);
	}

	[Fact]
	public void Job15_TheWallShowsMaterial2WhileTheTargetsAreUp()
	{
		Assert.Contains("materials WallRoom2Back WallRoom2BackOn", Run([.. RangeOn, "enter GunTestActivate", "wait 0.4"]));
		Assert.EndsWith("materials WallRoom2Back WallRoom2BackOff\n", Run("exit GunTestActivate", "wait 0.6"));
	}

	// The rules the jobs rest on.

	[Fact]
	public void WakingTakesEOrPressAfterTheIntroClipOnly()
	{
		Assert.DoesNotContain("Main Camera WakeUp", Run("wait 1", "key e", "wait 2.5", "key escape", "wait 1"));
		// The point 960,950 lies inside the PRESS button, which spans x 720 to 1200 and y 911.25
		// to 1023.75.
		Assert.Contains("Main Camera WakeUp", Run("click 960 950", "wait 0.1"));
	}

	[Fact]
	public void MouthBeforeTheQuestionDoesNotAnswer()
	{
		string log = Run("wait 3", "look DynamicFirst", Hand, MouthAction, "wait 1");
		Assert.Contains("Box \"You say nothing to a stool.\"", log);
		Assert.DoesNotContain("YesAnswer", log);
	}

	[Fact]
	public void AimReaches1point2AndOnlyItemsOnLayer10()
	{
		InventoryMenu menu = Get<InventoryMenu>("Player");
		GameObject item = GameObject.Find("DynamicFirst");
		// With the camera at the origin and a collider radius of 0.5, the surface lies 1.15 away
		// at x = 1.65 and 1.25 away at x = 1.75, on either side of the 1.2 reach.
		item.transform.position = new Vector3(1.65f, 0, 0);
		Run("look DynamicFirst");
		Assert.True(menu.HandCrosshair);
		item.transform.position = new Vector3(1.75f, 0, 0);
		Run("look DynamicFirst");
		Assert.False(menu.HandCrosshair);
		// Layer 10 alone is not enough: Stvol2 keeps the tag Untagged.
		GameObject.Find("Stvol2").layer = 10;
		Run("look Stvol2");
		Assert.False(menu.HandCrosshair);
		item.layer = 0;
		item.transform.position = new Vector3(1, 0, 0);
		Run("look DynamicFirst");
		Assert.False(menu.HandCrosshair);
	}

	[Fact]
	public void LeavingTheRangeWithTheTargetsDownDoesNothing()
	{
		Assert.DoesNotContain("MisheniOn", Run([.. RangeOn, "exit GunTestActivate"]));
	}

	[Fact]
	public void ShotsCountOnlyWithThePistolAndABodyWithHealthLeftLives()
	{
		HealthEnemy body = Get<HealthEnemy>("MisheniBody1");
		// Without the pistol the shot does nothing, so Health stays 3; two shots later it is 1.
		Run("look MisheniBody1", "button Fire1");
		Assert.Equal(3, body.Health);
		Run([.. TakePistol, "look MisheniBody1", "button Fire1", "button Fire1"]);
		Assert.Equal(1, body.Health);
		Assert.False(body.Dead);
	}

	[Fact]
	public void TheTextFontStepsWithTheScreensWidth()
	{
		ItemScript item = Get<ItemScript>("DynamicFirst");
		foreach ((int width, string font) in new[] { (799, "ARIALSubHD"), (800, "ARIALHD"), (1000, "ARIALMegaHD"), (1900, "ARIALSuperMegaHD") })
		{
			Run($"screen {width} 1080");
			Assert.Equal(font, item.TextStyle.font.name);
		}
	}
}
