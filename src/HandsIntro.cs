/*
 * Plays the HandsGun or HandsStand clip on this object's Animation when GunTestActivate calls.
 */
using System;
using UnityEngine;

[Serializable]
public class HandsIntro : MonoBehaviour
{
	GameObject Player = default;

	public virtual void HandsGun()
	{
		animation.Play("HandsGun");
	}
	
	public virtual void HandsStand()
	{
		animation.Play("HandsStand");
	}
	
	public virtual void Main()
	{
		Player = GameObject.Find("Player");
	}
}
