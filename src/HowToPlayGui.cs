/*
 * Draws a fixed how-to-play screen on every GUI pass: section titles, a controls image, four
 * pickup names and a body text. Each item sits in an inspector-set rect within a 1280 by 720
 * layout that is scaled to the screen.
 */
using System;
using UnityEngine;

[Serializable]
public class HowToPlayGui : MonoBehaviour
{
    public GUISkin guiSkin;

	public Rect howToPlayTitleRect;
    public Rect controlsTitleRect;
    public Rect pickupTitleRect;
    public Rect roadToVictoryTitleRect;
    public Rect controlTextureRect;
    public Rect pickup1NameRect;
    public Rect pickup2NameRect;
    public Rect pickup3NameRect;
    public Rect pickup4NameRect;
    public Rect howToPlayContentRect;

    public string howToPlayText;

    public Texture2D controlsTexture;

   
	public void OnGUI() {
		// Set first because the style names "Title", "SubTitle" and "Text" below are looked up in
		// the active skin.
		GUI.skin = guiSkin;




        // A 1920 by 1080 screen gives a factor of 1.5 on both axes.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/1280f, Screen.height/720f, 1));
        GUI.Label(new Rect (howToPlayTitleRect), "How to play:", "Title");
        GUI.Label(new Rect (roadToVictoryTitleRect), "Your road to victory:", "Title");
        GUI.Label(new Rect (controlsTitleRect), "Controls:", "Title");
        GUI.Label(new Rect (pickupTitleRect), "Pickups:", "Title");

        GUI.Label(new Rect (controlTextureRect), controlsTexture);

        GUI.Label(new Rect (pickup1NameRect), "Weapon Upgrade", "SubTitle");
        GUI.Label(new Rect (pickup2NameRect), "Explosive Pickup", "SubTitle");
        GUI.Label(new Rect (pickup3NameRect), "Life Pickup", "SubTitle");
        GUI.Label(new Rect (pickup4NameRect), "Multiplier Pickup", "SubTitle");

        GUI.Label(new Rect (howToPlayContentRect), howToPlayText, "Text");
	    
	}
}
