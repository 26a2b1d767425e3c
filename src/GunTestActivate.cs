/*
 * Runs the gun-test room by swapping a placed gun model (the objects ending in 2) for a held one
 * and raising three Misheni targets to shoot. Each frame, while Stvol2's ItemScript reports
 * GunIsTaken and ScriptEnable holds, the targets go up, firing and the fire GUI are on, player
 * movement is locked, and the cover button toggles the DownCover and UpCover animations. Once all
 * three MisheniBody HealthEnemy components are Dead, or Escape is pressed, MisheniOff lowers the
 * targets and restores movement. After Enable2 is set, trigger enter and exit also raise and lower
 * the targets. All object references come from the name lookups in Main.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GunTestActivate : MonoBehaviour
{
	/// <summary>
	/// Starts with ScriptEnable true so the gun-taken block in Update can run until MisheniOff
	/// clears it.
	/// </summary>
	public GunTestActivate()
	{
		ScriptEnable = true;
	}

	/// <summary>
	/// Set from GunTestScene1 once its room audio has finished; it makes Stvol2 pickable and lets
	/// the triggers move the targets.
	/// </summary>
	public bool Enable2 = default;
	public bool ScriptEnable = default;
	public bool MisheniRespawn = default;
	/// <summary>
	/// Remembers which cover animation was last started, so each one starts only on a change of
	/// CoverButton. It starts false, so the first active frame with the button off runs UpCover
	/// once.
	/// </summary>
	public bool GetCover = default;
	/// <summary>
	/// Keeps MisheniUp from replaying the raise; only MisheniDown clears it.
	/// </summary>
	public bool MisheniIsUp = default;
	GameObject Player = default;
	CharacterController CharacterControllerScript = default;
	CharacterMotor CharacterMotorScript = default;
	GameObject Misheni1 = default;
	GameObject Misheni2 = default;
	GameObject Misheni3 = default;
	GameObject WallRoom2Back = default;
	ChangeMaterial ChangeMaterialScript = default;
	GameObject SpawnBullet = default;
	fireAttack fireAttackScript = default;
	GameObject Magaz = default;
	GameObject Rukoyati = default;
	GameObject Stvol = default;
	GameObject triagsGun = default;
	GameObject triagsGun001 = default;
	GameObject Hands = default;
	HandsIntro HandsIntroScript = default;
	GameObject Magaz2 = default;
	GameObject Rukoyati2 = default;
	GameObject Stvol2 = default;
	GameObject triagsGun2 = default;
	GameObject triagsGun0012 = default;
	InterfaceGUI InterfaceGUIScript = default;
	ItemScript ItemScriptScript = default;
	GameObject MisheniBody1 = default;
	GameObject MisheniBody2 = default;
	GameObject MisheniBody3 = default;
	/// <summary>
	/// Latches the all-dead block so it runs once.
	/// </summary>
	public bool GunTestFinished = default;
	GameObject HandsLeft = default;
	GameObject HandsRight001 = default;

	public virtual void Start()
	{
		// Puts the cover clip on layer 1 so it takes precedence over the layer-0 hand clips played
		// by HandsIntro.
		Hands.animation["HandsGunCover"].layer = 1;
	}
	
	public virtual void Update()
	{
		// Fires once, on the first frame all three targets report Dead, because GunTestFinished is
		// then set.
		if ((MisheniBody3.GetComponent<HealthEnemy>().Dead && MisheniBody2.GetComponent<HealthEnemy>().Dead && MisheniBody1.GetComponent<HealthEnemy>().Dead) && !GunTestFinished)
		{
			MisheniOff();
			HandsRight001.renderer.enabled = false;
			HandsLeft.renderer.enabled = false;
			GunTestFinished = true;
		}
		
		// Reverse playback in UpCover can run time below zero; clamping holds the pose at the clip
		// start.
		if (!(Hands.animation["HandsGunCover"].time >= 0))
		{
			Hands.animation["HandsGunCover"].time = 0;
		}
		
		// The same clamp holds the forward cover pose at the clip end (normalized 1).
		if (!(Hands.animation["HandsGunCover"].normalizedTime <= 1))
		{
			Hands.animation["HandsGunCover"].normalizedTime = 1;
		}
		
		// Runs every frame once Enable2 holds; it only reassigns the same tag and layer.
		if (Enable2)
		{
			Stvol2.tag = "Items";
			Stvol2.layer = 10;
		}
		
		// Runs every frame while the gun is held. MisheniUp is started each frame, but after the
		// first start MisheniIsUp makes it return without doing anything.
		if (ItemScriptScript.GunIsTaken && ScriptEnable)
		{
			StartCoroutine(MisheniUp());
			GunVisibilityOn();
			Player.GetComponent<InventoryMenu>().HandgunIcon = true;
			fireAttackScript.ScriptEnabled = true;
			CharacterMotorScript.enabled = false;
			CharacterControllerScript.enabled = false;
			// GunVisibilityOn just set MovePart to true, so this line leaves it false while the
			// test runs.
			InterfaceGUIScript.MovePart = false;
			InterfaceGUIScript.EnableGUI();
			InterfaceGUIScript.FireGUIEnable();
			// CoverButton pressed while not yet in cover: clear GetCover so this runs once, then
			// play the lowering animation.
			if (InterfaceGUIScript.CoverButton && GetCover)
			{
				GetCover = false;
				InterfaceGUIScript.RotatePart = false;
				InterfaceGUIScript.EnableGUI();
				StartCoroutine(DownCover());
			}
			
			// Button released after cover: set GetCover so this runs once, then play the reverse
			// animation.
			if (!InterfaceGUIScript.CoverButton && !GetCover)
			{
				GetCover = true;
				InterfaceGUIScript.RotatePart = true;
				InterfaceGUIScript.EnableGUI();
				StartCoroutine(UpCover());
			}
			
			// MisheniOff clears ScriptEnable, so this whole block stops on later frames even
			// though the gun is still held.
			if (Input.GetKey(KeyCode.Escape))
			{
				MisheniOff();
			}
			
		}
		
		// Repeats every frame the gun is not held, keeping the placed model shown, the held model
		// hidden and firing off.
		if (!ItemScriptScript.GunIsTaken)
		{
			PutGunBack();
			GunVisibilityOff();
		}
		
	}
	
	/// <summary>
	/// Raises the targets on player entry; the MisheniIsUp guard inside MisheniUp makes repeat
	/// entries do nothing.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && Enable2)
		{
			StartCoroutine(MisheniUp());
		}
		
	}
	
	/// <summary>
	/// Raising plays MisheniOn backwards from its end. Speed -1 with time set to length runs the
	/// clip from its last frame to its first. After 0.3 s it sets ao on WallRoom2Back's
	/// ChangeMaterial.
	/// </summary>
	public virtual IEnumerator MisheniUp()
	{
		if (!MisheniIsUp)
		{
			Misheni1.animation["MisheniOn"].speed = -1;
			Misheni2.animation["MisheniOn"].speed = -1;
			Misheni3.animation["MisheniOn"].speed = -1;
			Misheni1.animation["MisheniOn"].time = Misheni1.animation["MisheniOn"].length;
			Misheni2.animation["MisheniOn"].time = Misheni2.animation["MisheniOn"].length;
			Misheni3.animation["MisheniOn"].time = Misheni3.animation["MisheniOn"].length;
			Misheni1.animation.Play("MisheniOn");
			Misheni2.animation.Play("MisheniOn");
			Misheni3.animation.Play("MisheniOn");
			MisheniIsUp = true;
			yield return new WaitForSeconds(0.3f);
			ChangeMaterialScript.ao = true;
		}
		
	}
	
	/// <summary>
	/// Lowers the targets only if they are up, so leaving the trigger when they are already down
	/// does nothing.
	/// </summary>
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player" && Enable2 && MisheniIsUp)
		{
			MisheniOff();
		}
		
	}
	
	/// <summary>
	/// Lowering plays MisheniOn forward. MisheniIsUp is cleared at once so a new raise can start,
	/// and ao is cleared 0.5 s later.
	/// </summary>
	public virtual IEnumerator MisheniDown()
	{
		Misheni1.animation["MisheniOn"].speed = 1;
		Misheni2.animation["MisheniOn"].speed = 1;
		Misheni3.animation["MisheniOn"].speed = 1;
		Misheni1.animation.Play("MisheniOn");
		Misheni2.animation.Play("MisheniOn");
		Misheni3.animation.Play("MisheniOn");
		MisheniIsUp = false;
		yield return new WaitForSeconds(0.5f);
		ChangeMaterialScript.ao = false;
	}
	
	/// <summary>
	/// Hides every placed-gun part and the Stvol2 collider, then shows the matching held parts and
	/// plays the HandsGun pose.
	/// </summary>
	public virtual void GunVisibilityOn()
	{
		ItemScriptScript.GUIFastDisable();
		Stvol2.renderer.enabled = false;
		Stvol2.collider.enabled = false;
		Magaz2.renderer.enabled = false;
		Rukoyati2.renderer.enabled = false;
		triagsGun2.renderer.enabled = false;
		triagsGun0012.renderer.enabled = false;
		Stvol.renderer.enabled = true;
		Magaz.renderer.enabled = true;
		Rukoyati.renderer.enabled = true;
		triagsGun.renderer.enabled = true;
		triagsGun001.renderer.enabled = true;
		HandsIntroScript.HandsGun();
		InterfaceGUIScript.MovePart = true;
	}
	
	public virtual IEnumerator DownCover()
	{
		Camera.main.animation["DownCover"].speed = 1;
		Camera.main.animation.Play("DownCover");
		Hands.animation["HandsGunCover"].speed = 1;
		Hands.animation.Play("HandsGunCover");
		yield return new WaitForSeconds(Camera.main.animation["DownCover"].length);
	}
	
	/// <summary>
	/// Mirror of DownCover: both clips run at speed -1 from their ends back to the start, and
	/// Update clamps time at zero.
	/// </summary>
	public virtual IEnumerator UpCover()
	{
		Camera.main.animation["DownCover"].speed = -1;
		Camera.main.animation["DownCover"].time = Camera.main.animation["DownCover"].length;
		Camera.main.animation.Play("DownCover");
		Hands.animation["HandsGunCover"].speed = -1;
		Hands.animation["HandsGunCover"].time = Hands.animation["HandsGunCover"].length;
		Hands.animation.Play("HandsGunCover");
		yield return new WaitForSeconds(Camera.main.animation["DownCover"].length);
	}
	
	/// <summary>
	/// Re-enabling Stvol2's collider makes the placed gun reachable again; firing is switched off
	/// with the held model.
	/// </summary>
	public virtual void GunVisibilityOff()
	{
		Magaz.renderer.enabled = false;
		Stvol.renderer.enabled = false;
		Rukoyati.renderer.enabled = false;
		triagsGun.renderer.enabled = false;
		triagsGun001.renderer.enabled = false;
		HandsIntroScript.HandsStand();
		fireAttackScript.ScriptEnabled = false;
		Stvol2.collider.enabled = true;
	}
	
	/// <summary>
	/// Called every frame while the gun is not held, so the inventory handgun icon stays cleared.
	/// </summary>
	public virtual void PutGunBack()
	{
		Magaz2.renderer.enabled = true;
		Stvol2.renderer.enabled = true;
		Rukoyati2.renderer.enabled = true;
		triagsGun2.renderer.enabled = true;
		triagsGun0012.renderer.enabled = true;
		Player.GetComponent<InventoryMenu>().HandgunIcon = false;
	}
	
	/// <summary>
	/// Ends the test. Clearing ScriptEnable keeps Update from restarting the targets, and the GUI,
	/// hand pose and player movement are put back.
	/// </summary>
	public virtual void MisheniOff()
	{
		StartCoroutine(MisheniDown());
		Stvol2.collider.enabled = true;
		ScriptEnable = false;
		fireAttackScript.ScriptEnabled = false;
		InterfaceGUIScript.MovePart = true;
		InterfaceGUIScript.EnableGUI();
		InterfaceGUIScript.FireGUIDisable();
		HandsIntroScript.HandsStand();
		CharacterMotorScript.enabled = true;
		CharacterControllerScript.enabled = true;
	}
	
	/// <summary>
	/// Resolves every scene reference by object name. GameObject.Find returns null for a missing
	/// name, and any later member access on it then throws.
	/// </summary>
	public virtual void Main()
	{
		Player = GameObject.Find("Player");
		CharacterControllerScript = (CharacterController)Player.GetComponent("CharacterController");
		CharacterMotorScript = (CharacterMotor)Player.GetComponent("CharacterMotor");
		Misheni1 = GameObject.Find("Misheni1");
		Misheni2 = GameObject.Find("Misheni2");
		Misheni3 = GameObject.Find("Misheni3");
		WallRoom2Back = GameObject.Find("WallRoom2Back");
		ChangeMaterialScript = (ChangeMaterial)WallRoom2Back.GetComponent("ChangeMaterial");
		SpawnBullet = GameObject.Find("SpawnBullet");
		fireAttackScript = (fireAttack)SpawnBullet.GetComponent("fireAttack");
		Magaz = GameObject.Find("Magaz");
		Rukoyati = GameObject.Find("Rukoyati");
		Stvol = GameObject.Find("Stvol");
		triagsGun = GameObject.Find("triagsGun");
		triagsGun001 = GameObject.Find("triagsGun001");
		Hands = GameObject.Find("Hands");
		HandsIntroScript = (HandsIntro)Hands.GetComponent("HandsIntro");
		Magaz2 = GameObject.Find("Magaz2");
		Rukoyati2 = GameObject.Find("Rukoyati2");
		Stvol2 = GameObject.Find("Stvol2");
		triagsGun2 = GameObject.Find("triagsGun2");
		triagsGun0012 = GameObject.Find("triagsGun0012");
		InterfaceGUIScript = (InterfaceGUI)Player.GetComponent("InterfaceGUI");
		ItemScriptScript = (ItemScript)Stvol2.GetComponent("ItemScript");
		MisheniBody1 = GameObject.Find("MisheniBody1");
		MisheniBody2 = GameObject.Find("MisheniBody2");
		MisheniBody3 = GameObject.Find("MisheniBody3");
		HandsLeft = GameObject.Find("HandsLeft");
		HandsRight001 = GameObject.Find("HandsRight001");
	}
}
