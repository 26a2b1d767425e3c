using System;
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

    public void Main()
	{
		Player = GameObject.Find("Player");
		IntroScript = (Intro)Player.GetComponent("Intro");
	}
}
