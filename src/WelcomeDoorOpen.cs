/*
 * Shows material1 at start, then switches the renderer to material2 each frame once DoorOpenTrig's
 * DoorOpen has Enable set. Nothing here switches back.
 */
using System;
using UnityEngine;

[Serializable]
public class WelcomeDoorOpen : MonoBehaviour
{
	public Material[] material1;
	public Material[] material2;

	public virtual void Start()
	{
		renderer.materials = material1;
	}
	
	public virtual void Update()
	{
		if (DoorOpenScript.Enable)
		{
			renderer.materials = material2;
		}
		
	}
	
	GameObject DoorOpenTrig = default;
	DoorOpen DoorOpenScript = default;

	/// <summary>
	/// Finds DoorOpenTrig by name for Update's check; a missing object leaves a null that Update
	/// would throw on.
	/// </summary>
	public virtual void Main()
	{
		DoorOpenTrig = GameObject.Find("DoorOpenTrig");
		DoorOpenScript = (DoorOpen)DoorOpenTrig.GetComponent("DoorOpen");
	}
}
