/*
 * Shows material1 from Start, then each frame shows material2 while ao is true and material1 while
 * it is false.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangeMaterial : MonoBehaviour
{
	public Material[] material1;
	public Material[] material2;
	public bool ao = default;

	public virtual void Start()
	{
		renderer.materials = material1;
	}
	
	public virtual void Update()
	{
		if (ao)
		{
			renderer.materials = material2;
		}
		else
		{
			renderer.materials = material1;
		}
		
	}
}
