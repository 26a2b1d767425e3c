/*
 * Detects when the centre of the camera's view is on a nearby item and replaces the Intro
 * crosshair with a clickable red hand crosshair. Clicking it opens an action panel whose buttons
 * each close the panel, clear EnableScript and call the matching method on the targeted object's
 * ItemScript. FixedUpdate decides what is targeted, and OnGUI draws the controls and handles
 * clicks. Main must run first, because both methods use the Intro component it fetches from the
 * Player object.
 */
using System;
using UnityEngine;

[Serializable]
public class InventoryMenu : MonoBehaviour
{
    public GUIStyle InventoryStyle;

    public GUIStyle CrosshairRedStyle;

    public GUIStyle TextStyle;

    public GUIStyle EyeStyle;

    public GUIStyle HandsStyle;

    public GUIStyle MouthStyle;

    public GUIStyle FootStyle;

    public GUIStyle MapStyle;

    public GUIStyle HandgunStyle;

    /// <summary>
    /// Set when the ray hits an item and kept after the ray misses, so the action buttons still act
    /// on the last item hit.
    /// </summary>
    public Transform ObjectWeInteract;

    /// <summary>
    /// While this is false, FixedUpdate does nothing. The action buttons clear it, and ItemScript
    /// sets it back when its dialog closes.
    /// </summary>
    public bool EnableScript = true;

    public bool InventoryOpen;

    public bool HandCrosshair;

    public bool Eye;

    public bool Hand;

    public bool Mouth;

    public bool Foot;

    public bool Map;

    public bool Handgun;

    public bool MapIcon = true;

    public bool HandgunIcon;

    private GameObject Player;

    private Intro IntroScript;

    public void FixedUpdate()
    {
        if (EnableScript)
        {
            // 1024 is 1 << 10, so the ray tests only colliders on layer 10. It starts at the
            // viewport centre (0.5, 0.5) and reaches 1.2 units.
            int itemLayerMask = 1024;
            Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
            if (Physics.Raycast(ray, out RaycastHit hitInfo, 1.2f, itemLayerMask))
            {
                // A hit on a collider without the Items tag leaves HandCrosshair and
                // ObjectWeInteract unchanged.
                if (hitInfo.collider.CompareTag("Items"))
                {
                    HandCrosshair = true;
                    ObjectWeInteract = hitInfo.transform;
                }
            }
            else
            {
                HandCrosshair = false;
            }
            // Returns the normal crosshair to Intro only once Intro allows it. OnGUI switches it
            // off again while HandCrosshair is set.
            if (!HandCrosshair && IntroScript.CanReplaceCrosshair)
            {
                IntroScript.Crosshair = true;
            }
            // Clears the action flags on every step while the panel is closed. Each action button
            // also clears EnableScript, so any flag it sets lasts until ItemScript re-enables this
            // script.
            if (!InventoryOpen)
            {
                Hand = false;
                Eye = false;
                Mouth = false;
                Foot = false;
                Handgun = false;
                Map = false;
            }
        }
    }

    public void OnGUI()
    {
        TextStyle.fontSize = 20;
        if (HandCrosshair)
        {
            IntroScript.Crosshair = false;
            // The button is centred on the screen. At 1920x1080 it spans x 900 to 1020 and about y
            // 461 to 619. Each click toggles the panel.
            if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 32, Screen.height / 2 - Screen.height / 13.71f, Screen.width / 16, Screen.height / 6.85f), " ", CrosshairRedStyle))
            {
                InventoryOpen = !InventoryOpen;
            }
        }
        if (InventoryOpen)
        {
            // The panel's top-left corner is the screen centre, so it fills the lower-right area.
            // Every button below is offset from that same point.
            GUI.Box(new Rect(Screen.width / 2, Screen.height / 2, Screen.width / 2.46f, Screen.height / 2.4f), " ", InventoryStyle);
            if (GUI.Button(new Rect(Screen.width / 2 + Screen.width / 2.81f, Screen.height / 2 + Screen.height / 96, Screen.width / 22.85f, Screen.height / 13.71f), new GUIContent(string.Empty, "Foot"), FootStyle))
            {
                Foot = true;
                InventoryOpen = false;
                EnableScript = false;
                ObjectWeInteract.GetComponent<ItemScript>().FootFunction();
            }
            if (GUI.Button(new Rect(Screen.width / 2 + Screen.width / 3.25f, Screen.height / 2 + Screen.height / 96, Screen.width / 22.85f, Screen.height / 13.71f), new GUIContent(string.Empty, "Mouth"), MouthStyle))
            {
                Mouth = true;
                InventoryOpen = false;
                EnableScript = false;
                ObjectWeInteract.GetComponent<ItemScript>().MouthFunction();
            }
            if (GUI.Button(new Rect(Screen.width / 2 + Screen.width / 3.84f, Screen.height / 2 + Screen.height / 96, Screen.width / 22.85f, Screen.height / 13.71f), new GUIContent(string.Empty, "Hand"), HandsStyle))
            {
                Hand = true;
                InventoryOpen = false;
                EnableScript = false;
                ObjectWeInteract.GetComponent<ItemScript>().HandFunction();
            }
            if (GUI.Button(new Rect(Screen.width / 2 + Screen.width / 4.7f, Screen.height / 2 + Screen.height / 96, Screen.width / 22.85f, Screen.height / 13.71f), new GUIContent(string.Empty, "Eye"), EyeStyle))
            {
                Eye = true;
                InventoryOpen = false;
                EnableScript = false;
                ObjectWeInteract.GetComponent<ItemScript>().EyeFunction();
            }
            if (GUI.Button(new Rect(Screen.width / 2 + Screen.width / 26.66f, Screen.height / 2 + Screen.height / 9.79f, Screen.width / 11.42f, Screen.height / 6.85f), new GUIContent(string.Empty, "Map"), MapStyle))
            {
                Map = true;
                InventoryOpen = false;
                EnableScript = false;
                ObjectWeInteract.GetComponent<ItemScript>().MapFunction();
            }
            // Because of short-circuiting, the gun button is neither drawn nor clickable unless
            // HandgunIcon is true.
            if (HandgunIcon && GUI.Button(new Rect(Screen.width / 2 + Screen.width / 7.76f, Screen.height / 2 + Screen.height / 9.79f, Screen.width / 11.42f, Screen.height / 6.85f), new GUIContent(string.Empty, "Gun"), HandgunStyle))
            {
                Handgun = false;
                InventoryOpen = false;
                EnableScript = false;
                ObjectWeInteract.GetComponent<ItemScript>().GunFunction();
            }
        }
        // GUI.tooltip holds the tooltip of the control under the mouse, so hovering an action
        // button shows its name here.
        GUI.Label(new Rect(Screen.width / 2 + Screen.width / 13.33f, Screen.height / 2 + Screen.height / 43.63f, Screen.width / 6.83f, Screen.height / 9.6f), GUI.tooltip, TextStyle);
    }

    public void Main()
    {
        Player = GameObject.Find("Player");
        IntroScript = (Intro)Player.GetComponent("Intro");
    }
}
