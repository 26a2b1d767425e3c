using System;
using UnityEngine;

/// <summary>
/// The player's on-screen controls: the move part at the lower left, the rotate part at the upper
/// right and, while the pistol is held, the COVER button at the left, all clear of InventoryMenu.
/// </summary>
[Serializable]
public class InterfaceGUI : MonoBehaviour
{
	public InterfaceGUI()
	{
		MovePart = true;
		RotatePart = true;
	}

	public GUIStyle MoveStyle = default;
	public GUIStyle RotateStyle = default;
	public GUIStyle CoverStyle = default;
	public bool MovePart = default;
	public bool RotatePart = default;
	public bool CoverButton = default;
	bool GUIVisible = default;
	bool FireGUI = default;

	public virtual void EnableGUI()
	{
		GUIVisible = true;
	}
	
	public virtual void FireGUIEnable()
	{
		FireGUI = true;
	}
	
	public virtual void FireGUIDisable()
	{
		FireGUI = false;
	}
	
	public virtual void OnGUI()
	{
		if (GUIVisible)
		{
			if (MovePart)
			{
				GUI.Box(new Rect(Screen.width/24f, Screen.height/1.5f, Screen.width/6f, Screen.height/4f), " ", MoveStyle);
			}
			
			if (RotatePart)
			{
				GUI.Box(new Rect(Screen.width/1.2f, Screen.height/24f, Screen.width/7f, Screen.height/4f), " ", RotateStyle);
			}
			
			if (FireGUI && GUI.Button(new Rect(Screen.width/24f, Screen.height/2.4f, Screen.width/8f, Screen.height/9.6f), "COVER", CoverStyle))
			{
				CoverButton = !CoverButton;
			}
			
		}
		
	}
}
