using System;
using UnityEngine;

/// <summary>
/// A target's body: each hit takes a point off Health, and it is Dead once none is left.
/// </summary>
[Serializable]
public class HealthEnemy : MonoBehaviour
{
	public HealthEnemy()
	{
		Health = 3;
	}

	public int Health = default;
	public bool Dead = default;

	public virtual void TakeHit()
	{
		Health = Health - 1;
		if (Health <= 0)
		{
			Dead = true;
		}
		
	}
}
