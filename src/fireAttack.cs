using System;
using UnityEngine;

/// <summary>
/// The pistol's shot: while ScriptEnabled, each Fire1 press hits the HealthEnemy under the crosshair.
/// </summary>
[Serializable]
public class fireAttack : MonoBehaviour
{
	public bool ScriptEnabled = default;

	public virtual void Update()
	{
		if (ScriptEnabled && Input.GetButtonDown("Fire1"))
		{
			// The same ray as InventoryMenu's aim, through the view's centre, on every layer.
			Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
			if (Physics.Raycast(ray, out RaycastHit hitInfo, float.PositiveInfinity, -1))
			{
				HealthEnemy HealthEnemyScript = hitInfo.collider.GetComponent<HealthEnemy>();
				if (HealthEnemyScript != null)
				{
					HealthEnemyScript.TakeHit();
				}
				
			}
			
		}
		
	}
}
