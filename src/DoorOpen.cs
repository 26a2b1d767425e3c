using System;
using UnityEngine;

/// <summary>
/// The trigger in front of the door: once the question is answered (Enable), walking in plays the
/// door's DoorOpen clip.
/// </summary>
[Serializable]
public class DoorOpen : MonoBehaviour
{
	public bool Enable = default;
	public GameObject target = default;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && Enable)
		{
			target.animation.Play("DoorOpen");
		}
		
	}
}
