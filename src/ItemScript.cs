/*
 * Shows an item's text in a box near the top of the screen when InventoryMenu calls one of its
 * action methods. Each of those methods copies its own string into SelectString and sets
 * GUIEnable. Holding Fire1 while DialogBox is set hides the box and hands control back to
 * InventoryMenu through its EnableScript. Main loads four fonts and finds the InventoryMenu on the
 * Player object.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemScript : MonoBehaviour
{
	public GUIStyle TextBG;

	public GUIStyle TextStyle;

	public string HandString;

	public string EyeString;

	public string MouthString;

	public string FootString;

	public string MapString;

	public string GunString;

	public string SelectString;

	public bool DialogBox;

	public bool GUIEnable;

	public bool GunTakePart;

	public bool GunIsTaken;

	public bool Hand;

	public bool Mouth;

	public bool Eye;

	public bool Foot;

	private Font FontSubHD;

	private Font FontHD;

	private Font FontMegaHD;

	private Font FontSuperMegaHD;

	private GameObject Player;

	private InventoryMenu InventoryMenuScript;

	public void Start()
	{
	}

	public void Update()
	{
		// GetButton is true on every frame the button is held. DialogBox is not cleared here.
		if (Input.GetButton("Fire1") && DialogBox)
		{
			GUIEnable = false;
			InventoryMenuScript.EnableScript = true;
			Hand = false;
			Foot = false;
			Eye = false;
			Mouth = false;
		}
	}

	public void HandFunction()
	{
		// When GunTakePart is set, the hand action marks the gun as taken and reshows the box with
		// whatever SelectString last held.
		if (!GunTakePart)
		{
			SelectString = HandString;
			GUIEnable = true;
			Hand = true;
			DialogBox = true;
		}
		if (GunTakePart)
		{
			GunIsTaken = true;
			GUIEnable = true;
		}
	}

	public void EyeFunction()
	{
		SelectString = EyeString;
		GUIEnable = true;
		DialogBox = true;
		Eye = true;
	}

	public void MouthFunction()
	{
		SelectString = MouthString;
		GUIEnable = true;
		DialogBox = true;
		Mouth = true;
	}

	public void FootFunction()
	{
		SelectString = FootString;
		GUIEnable = true;
		DialogBox = true;
		Foot = true;
	}

	public void MapFunction()
	{
		SelectString = MapString;
		GUIEnable = true;
		DialogBox = true;
	}

	public void GunFunction()
	{
		if (!GunTakePart)
		{
			SelectString = GunString;
			GUIEnable = true;
			DialogBox = true;
		}
		// When GunTakePart is set, the gun action clears GunIsTaken and hides the box at once.
		if (GunTakePart)
		{
			GunIsTaken = false;
			GUIFastDisable();
		}
	}

	public void GUIFastDisable()
	{
		GUIEnable = false;
		InventoryMenuScript.EnableScript = true;
		Hand = false;
		Foot = false;
		Eye = false;
		Mouth = false;
	}

	public void OnGUI()
	{
		// The checks run in rising order, and each later match overwrites the earlier one. At
		// width 1280, FontHD is set and then replaced by FontMegaHD.
		if (Screen.width <= 799)
		{
			TextStyle.font = FontSubHD;
		}
		if (Screen.width >= 800)
		{
			TextStyle.font = FontHD;
		}
		if (Screen.width >= 1000)
		{
			TextStyle.font = FontMegaHD;
		}
		if (Screen.width >= 1900)
		{
			TextStyle.font = FontSuperMegaHD;
		}
		if (GUIEnable)
		{
			// Both boxes share one rect, with the background drawn first and the text over it. At
			// 1920x1080 the rect spans x 360 to 1560 and y 90 to 315.
			GUI.Box(new Rect(Screen.width / 2 - Screen.width / 3.2f, Screen.height / 2 - Screen.height / 2.4f, Screen.width / 1.6f, Screen.height / 4.8f), " ", TextBG);
			GUI.Box(new Rect(Screen.width / 2 - Screen.width / 3.2f, Screen.height / 2 - Screen.height / 2.4f, Screen.width / 1.6f, Screen.height / 4.8f), SelectString, TextStyle);
		}
	}

	public void Main()
	{
		FontSubHD = (Font)Resources.Load("ARIALSubHD");
		FontHD = (Font)Resources.Load("ARIALHD");
		FontMegaHD = (Font)Resources.Load("ARIALMegaHD");
		FontSuperMegaHD = (Font)Resources.Load("ARIALSuperMegaHD");
		Player = GameObject.Find("Player");
		InventoryMenuScript = (InventoryMenu)Player.GetComponent("InventoryMenu");
	}
}
