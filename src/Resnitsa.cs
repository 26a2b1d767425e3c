using System;
using System.Collections;
using UnityEngine;

[Serializable]
public partial class Resnitsa : MonoBehaviour
{
	private GameObject Player;

	private Intro IntroScript;

	public void Start()
	{
		bool flag = true;
		// IntroScript is set in Main, which must run before Start, or this check fails.
		if (IntroScript.IntroEnable == flag)
		{
			StartCoroutine_Auto(AnimationRes());
		}
	}

	/// <summary>
	/// The eyelids' part of the opening: closed with Intro's clip, open once the player has woken.
	/// </summary>
	public IEnumerator AnimationRes()
	{
		bool flag = true;
		animation.Play("Intro");
		while (IntroScript.CanReplaceCrosshair != flag)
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
