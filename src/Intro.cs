/*
 * Runs the opening sequence on the player. Awake freezes movement and plays the Intro animation on
 * target, and afterwards a PRESS button or the E key plays WakeUp, restores movement and the
 * crosshair, and starts Ask. Ask plays the dialog and then arms an answer: either ItemScript's
 * Mouth, while AnswerBoolean holds, starts Answer and then IsAnswered, which finally enables
 * DoorOpen on DoorOpenTrig. The Atmot ambient loops are stopped during each spoken clip and
 * restarted after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Intro : MonoBehaviour
{
	/// <summary>
	/// IntroEnable defaults to true, so Awake runs the intro unless it is cleared before then.
	/// </summary>
	public Intro()
	{
		IntroEnable = true;
	}

	public GUIStyle TextStyle = default;
	public GUIStyle CrosshairStyle = default;
	public GameObject Dynamic1 = default;
	public ItemScript ItemScriptFirst = default;
	public GameObject Dynamic2 = default;
	public ItemScript ItemScriptSecond = default;
	public GameObject Atmot1 = default;
	public GameObject Atmot2 = default;
	public GameObject Dialog12 = default;
	public GameObject Dialog122 = default;
	public GameObject YesAnswer = default;
	public GameObject IsAnswered1 = default;
	public GameObject IsAnswered2 = default;
	GameObject DoorOpenTrig = default;
	GameObject Resnitsa1 = default;
	GameObject Resnitsa2 = default;
	bool CanAnswer = default;
	bool ButtonVisible = default;
	public bool Crosshair = default;
	public bool IntroEnable = default;
	/// <summary>
	/// Set by the on-screen PRESS button in OnGUI and read in Update as an alternative to the E
	/// key.
	/// </summary>
	public bool EButtonBoolean = default;
	public bool AnswerBoolean = default;
	public bool CanReplaceCrosshair = default;

	public virtual void Awake()
	{
		if (IntroEnable)
		{
			Crosshair = false;
			GetComponent<CharacterMotor>().enabled = false;
			GetComponent<CharacterController>().enabled = false;
			Dynamic1.audio.Play();
			Dynamic2.audio.Play();
			StartCoroutine(AnimationPlay());
		}
		
	}
	
	public GameObject target;
	bool WakeUpEnable = default;

	/// <summary>
	/// After the Intro clip's length it starts the ambience and opens the wake-up prompt.
	/// </summary>
	public virtual IEnumerator AnimationPlay()
	{
		target.animation.Play("Intro");
		yield return new WaitForSeconds(target.animation["Intro"].length);
		Atmot1.audio.Play();
		Atmot2.audio.Play();
		WakeUpEnable = true;
		ButtonVisible = true;
	}
	
	public virtual void Update()
	{
		if (WakeUpEnable)
		{
			// WakeUpEnable is cleared at once, so holding E across frames starts AnimationAwake
			// only once.
			if (Input.GetKey("e") || EButtonBoolean)
			{
				StartCoroutine(AnimationAwake());
				WakeUpEnable = false;
				EButtonBoolean = false;
			}
			
		}
		
		// While armed, both ItemScripts get MouthString "Yes" every frame. Either Mouth with
		// AnswerBoolean starts Answer, and clearing CanAnswer keeps it from starting twice.
		if (CanAnswer)
		{
			ItemScriptFirst.MouthString = "Yes";
			ItemScriptSecond.MouthString = "Yes";
			if ((ItemScriptFirst.Mouth && AnswerBoolean) || (ItemScriptSecond.Mouth && AnswerBoolean))
			{
				StartCoroutine(Answer());
				CanAnswer = false;
				EButtonBoolean = false;
			}
			
		}
		
	}
	
	public virtual IEnumerator AnimationAwake()
	{
		ButtonVisible = false;
		target.animation.Play("WakeUp");
		yield return new WaitForSeconds(target.animation["WakeUp"].length);
		StartCoroutine(Ask());
		GetComponent<InterfaceGUI>().EnableGUI();
		Crosshair = true;
		CanReplaceCrosshair = true;
		GetComponent<CharacterMotor>().enabled = true;
		GetComponent<CharacterController>().enabled = true;
	}
	
	public virtual IEnumerator Ask()
	{
		Atmot1.audio.Stop();
		Atmot2.audio.Stop();
		Dialog12.audio.Play();
		Dialog122.audio.Play();
		// Waits on Dialog12's clip length only; Dialog122 is not awaited.
		yield return new WaitForSeconds(Dialog12.audio.clip.length);
		Atmot1.audio.Play();
		Atmot2.audio.Play();
		CanAnswer = true;
		AnswerBoolean = true;
	}
	
	/// <summary>
	/// AnswerBoolean is cleared first, so the answer condition in Update fails from now on.
	/// </summary>
	public virtual IEnumerator Answer()
	{
		AnswerBoolean = false;
		Atmot1.audio.Stop();
		Atmot2.audio.Stop();
		ButtonVisible = false;
		YesAnswer.audio.Play();
		yield return new WaitForSeconds(YesAnswer.audio.clip.length);
		StartCoroutine(IsAnswered());
	}
	
	/// <summary>
	/// Waits on IsAnswered2's clip length before enabling the door trigger.
	/// </summary>
	public virtual IEnumerator IsAnswered()
	{
		IsAnswered1.audio.Play();
		IsAnswered2.audio.Play();
		yield return new WaitForSeconds(IsAnswered2.audio.clip.length);
		DoorOpenTrig.GetComponent<DoorOpen>().Enable = true;
		Atmot1.audio.Play();
		Atmot2.audio.Play();
	}
	
	public virtual void OnGUI()
	{
		if (ButtonVisible)
		{
			// Button centred horizontally near the bottom. At 1920x1080: x = 960 - 240 = 720, y =
			// 1080 - 168.75 = 911.25, width 480, height 112.5. The width terms use integer
			// division.
			if (GUI.Button(new Rect(Screen.width/2 - Screen.width/8, Screen.height - Screen.height/6.4f, Screen.width/4, Screen.height/9.6f), "PRESS", TextStyle))
			{
				EButtonBoolean = true;
			}
			
		}
		
		if (Crosshair)
		{
			// Small box at screen centre, sized from height with integer division. At 1080 high:
			// 1080/160 = 6, 1080/96 = 11, 1080/80 = 13, 1080/48 = 22, giving Rect(954, 529, 13,
			// 22).
			GUI.Box(new Rect(Screen.width/2 - Screen.height/160, Screen.height/2 - Screen.height/96, Screen.height/80, Screen.height/48), " ", CrosshairStyle);
		}
		
	}
	
	/// <summary>
	/// Looks up the named objects; these replace any values assigned to Dynamic1, Dynamic2 and
	/// their ItemScripts in the inspector.
	/// </summary>
	public virtual void Main()
	{
		Dynamic1 = GameObject.Find("DynamicFirst");
		ItemScriptFirst = (ItemScript)Dynamic1.GetComponent("ItemScript");
		Dynamic2 = GameObject.Find("DynamicSecond");
		ItemScriptSecond = (ItemScript)Dynamic2.GetComponent("ItemScript");
		DoorOpenTrig = GameObject.Find("DoorOpenTrig");
		Resnitsa1 = GameObject.Find("Resnitsa1");
		Resnitsa2 = GameObject.Find("Resnitsa2");
	}
}
