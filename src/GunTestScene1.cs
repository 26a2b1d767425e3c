/*
 * Starts the gun-test room once, the first time the player enters this trigger. Entry latches
 * ScriptStart, and Update then starts GunTestRoom, which pauses Intro's ambient loops and plays
 * the three DynamicRoom2x clips. After DynamicRoom21's clip length it sets Enable2 on
 * GunTestActivate, sets ao on the GunTumble and two TvEcran ChangeMaterial components, and resumes
 * the ambience.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GunTestScene1 : MonoBehaviour
{
	public GunTestScene1()
	{
		TriggerEnable = true;
	}

	/// <summary>
	/// Cleared on the first player entry, so later entries never restart the sequence.
	/// </summary>
	public bool TriggerEnable = default;
	bool ScriptStart = default;
	GameObject Player = default;
	Intro IntroScript = default;
	GameObject GunTumble = default;
	ChangeMaterial ChangeMaterialScript1 = default;
	GameObject GunTestActivate = default;
	GunTestActivate GunTestActivateScript = default;
	GameObject TvEcran1 = default;
	ChangeMaterial ChangeMaterialScript2 = default;
	GameObject TvEcran2 = default;
	ChangeMaterial ChangeMaterialScript3 = default;
	public GameObject DynamicRoom21 = default;
	public GameObject DynamicRoom22 = default;
	public GameObject DynamicRoom23 = default;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && TriggerEnable)
		{
			ScriptStart = true;
			TriggerEnable = false;
		}
		
	}
	
	public virtual void Update()
	{
		// StartCoroutine runs GunTestRoom up to its first yield at once, so ScriptStart is cleared
		// in the same frame and only one coroutine starts.
		if (ScriptStart)
		{
			StartCoroutine(GunTestRoom());
		}
		
	}
	
	public virtual IEnumerator GunTestRoom()
	{
		ScriptStart = false;
		IntroScript.Atmot1.audio.Stop();
		IntroScript.Atmot2.audio.Stop();
		DynamicRoom21.audio.Play();
		DynamicRoom22.audio.Play();
		DynamicRoom23.audio.Play();
		// Waits only on DynamicRoom21's clip length; the other two clips are not awaited.
		yield return new WaitForSeconds(DynamicRoom21.audio.clip.length);
		GunTestActivateScript.Enable2 = true;
		ChangeMaterialScript1.ao = true;
		ChangeMaterialScript2.ao = true;
		ChangeMaterialScript3.ao = true;
		IntroScript.Atmot1.audio.Play();
		IntroScript.Atmot2.audio.Play();
	}
	
	/// <summary>
	/// Looks up the objects by name and takes their components; a missing name leaves a null that
	/// later access would throw on.
	/// </summary>
	public virtual void Main()
	{
		Player = GameObject.Find("Player");
		IntroScript = (Intro)Player.GetComponent("Intro");
		GunTumble = GameObject.Find("GunTumble");
		ChangeMaterialScript1 = (ChangeMaterial)GunTumble.GetComponent("ChangeMaterial");
		GunTestActivate = GameObject.Find("GunTestActivate");
		GunTestActivateScript = (GunTestActivate)GunTestActivate.GetComponent("GunTestActivate");
		TvEcran1 = GameObject.Find("TvEcran1");
		ChangeMaterialScript2 = (ChangeMaterial)TvEcran1.GetComponent("ChangeMaterial");
		TvEcran2 = GameObject.Find("TvEcran2");
		ChangeMaterialScript3 = (ChangeMaterial)TvEcran2.GetComponent("ChangeMaterial");
	}
}
