using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Resnitsa : MonoBehaviour
{
	private GameObject Player;

	private Intro IntroScript;

	public void Start()
	{
		// IntroScript is set in Main, which must run before Start, or this check fails.
		if (IntroScript.IntroEnable)
		{
			StartCoroutine_Auto(AnimationRes());
		}
	}

	/// <summary>
	/// The eyelids' part of the opening: closed with Intro's clip, open once the player has woken.
	/// </summary>
	public IEnumerator AnimationRes()
	{
		animation.Play("Intro");
		while (!IntroScript.CanReplaceCrosshair)
		{
			yield return null;
		}
		animation.Play("WakeUp");
	}

    public void Main()
	{
		Player = GameObject.Find("Player");
		IntroScript = (Intro)Player.GetComponent("Intro");
	}
}
