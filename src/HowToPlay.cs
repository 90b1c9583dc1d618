/*
 * Draws a help overlay with immediate-mode GUI, chosen by the index of the last loaded scene.
 * OnLevelWasLoaded stores that index, and OnGUI draws every frame from it: the full instructions
 * page for index 9, a controls page for index 11. All labels and images are placed by
 * inspector-set rects in a fixed layout space that is scaled to the screen, using the styles and
 * textures assigned here.
 */
using System;
using UnityEngine;

/// <summary>
/// Makes OnGUI run in the editor too, so the layout rects can be tuned while they are visible.
/// </summary>
[ExecuteInEditMode]
[Serializable]
public class HowToPlay : MonoBehaviour
{ 
    public GUISkin guiSkin;
    public int currentLevel;

    /// <summary>
    /// Every default rect is the same small box near y 850 in layout space, so each must be set in
    /// the inspector to keep the items from overlapping.
    /// </summary>
    public Rect howToPlay = new Rect(2,850,50,20);
    public Rect killThese = new Rect(2,850,50,20);
    public Rect killTheseExplained = new Rect(2,850,50,20);
    public Rect pickupTitleRect = new Rect(2,850,50,20);
    public Rect bomb = new Rect(2,850,50,20);
    public Rect life = new Rect(2,850,50,20);
    /// <summary>
    /// Rects without an initializer start with all fields zero.
    /// </summary>
    public Rect timePulse;
    public Rect pointPickupRect = new Rect(2,850,50,20);
    public Rect weaponUpgrade = new Rect(2,850,50,20);
    public Rect controls = new Rect(2,850,50,20);
    public Rect controlsExplained = new Rect(2,850,50,20);
    public Rect doNot = new Rect(2,850,50,20);
    public Rect doNotExplained = new Rect(2,850,50,20);
    public Rect heartInside;
    public Rect line1Rect;
    public Rect line2Rect;
    public Rect pulseTimeIconRect;
    public Rect controllerRect;
    public Rect keyboardMouseRect;
    public Rect arrow1Rect;
    public Rect arrow2Rect;
    public Rect orRect;

    public Texture2D controllerTexture;
    public Texture2D keyboardMouseTexture;
    public Texture2D pulseTimeTexture;
    public Texture2D arrow1Texture;
    public Texture2D arrow2Texture;
    public Texture2D lineTexture;

    public GUIStyle customGuiSkin;
    public GUIStyle customGuiSkin2;
    public GUIStyle mainTitle;

    public string killTheseText = "Do this:";
    public string howToPlayTitle = "How to play:";
    public string gamePlayText = "Kill these and gain more points for every sequential kill without getting hit." +
        "For every 50 kills without losing a life, you gain an extra score multiplier!";
    public string pickupTitle = "Pick this up:";
    public string bombText = "Blow them all up!";
    public string lifeText = "Get +1 health";
    public string pointPickupText = "Gain +10 Points per kill!";
    public string weaponUpgradeText = "Weapon upgrade!";
    /// <summary>
    /// Not public, so the inspector cannot change this text and the default is always shown.
    /// </summary>
    string timePulseText = "Timepulse.";
    public string controlsTitle = "Controls";
    public string controlsExplainedText = "Use keybord keys to move, and the mouse to aim and shoot. If you have a controller, use the left thumbstick to move and the right one to shoot.";
    public string doNotTitle = "Things not to do:";
    public string doNotText = "Get hit by anything that is not a pickup. This will cause you to lose 1 life, and all your score increasing bonuses will be reset to 0!";

    public void OnLevelWasLoaded(int level)
    {
        // Until a scene loads, currentLevel keeps its inspector value.
        currentLevel = level;
    }

    public void OnGUI()
    {
        GUI.skin = guiSkin;
        // Scales from a 1980 by 1020 layout to the screen: on 990 by 510 both factors are 0.5, so
        // a rect at x 400 draws at x 200. Other aspect ratios stretch the content.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1980f, Screen.height / 1020f, 1f));
        
        // Any index other than 9 or 11 draws nothing.
        if (currentLevel == 9)
        {
            GUI.Label(new Rect(howToPlay), howToPlayTitle, mainTitle);
            GUI.Label(new Rect(killThese), killTheseText, customGuiSkin2);
            GUI.Label(new Rect(killTheseExplained), gamePlayText, customGuiSkin);
            GUI.Label(new Rect(pickupTitleRect), pickupTitle, customGuiSkin2);
            GUI.Label(new Rect(timePulse), timePulseText, customGuiSkin);
            GUI.Label(new Rect(bomb), bombText, customGuiSkin);
            GUI.Label(new Rect(pointPickupRect), pointPickupText, customGuiSkin);
            GUI.DrawTexture(new Rect(line1Rect), lineTexture);
            GUI.DrawTexture(new Rect(line2Rect), lineTexture);
            GUI.DrawTexture(new Rect(pulseTimeIconRect), pulseTimeTexture);
            GUI.Label(new Rect(life), lifeText, customGuiSkin);
            GUI.Label(new Rect(weaponUpgrade), weaponUpgradeText, customGuiSkin);
            GUI.Label(new Rect(controlsExplained), controlsExplainedText, customGuiSkin);
            GUI.Label(new Rect(controls), controlsTitle, customGuiSkin2);
            GUI.DrawTexture(new Rect(arrow1Rect), arrow1Texture);
            GUI.DrawTexture(new Rect(arrow2Rect), arrow2Texture);
        }



        if (currentLevel == 11)
        {
            // Reuses the howToPlay title rect for the controls heading.
            GUI.Label(new Rect(howToPlay), "Controls", mainTitle);
            GUI.DrawTexture(new Rect(line1Rect), lineTexture);
            GUI.DrawTexture(new Rect(line2Rect), lineTexture);
            GUI.DrawTexture(new Rect(controllerRect), controllerTexture);
            GUI.DrawTexture(new Rect(keyboardMouseRect), keyboardMouseTexture);
        }


    }
}
