using UnityEngine;
using System.Collections;

/// <summary>
/// Loads the game scene, "Game" or "Game2" after Multiplayer, when the intro animation clip ends or
/// when enter, return or escape is pressed.
/// </summary>
[System.Serializable]
public class SkipIntro : MonoBehaviour
{

	public GUISkin guiSkin;
	public Rect pressEnterRect = new Rect( 0, 0, 0, 0 );

	public virtual IEnumerator Start()
	{
		// The wait uses the length of the default animation clip, so that clip must be assigned.
		yield return new WaitForSeconds( animation.clip.length );
		LoadTheGame();
	}

	public virtual void Update()
	{
		if ( Input.GetKeyDown( "enter" ) || Input.GetKeyDown( "return" ) || Input.GetKeyDown( "escape" ) )
			LoadTheGame();
	}

	public virtual void LoadTheGame()
	{
		if ( ( (InGameMenu) GameObject.Find( "MainMenu2" ).GetComponent( "InGameMenu" ) ).isMultiplayer )
			Application.LoadLevel( "Game2" );
		else
			Application.LoadLevel( "Game" );
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		// The label rect is in 1280x720 units, scaled to the actual screen size.
		GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, new Vector3( Screen.width / 1280f, Screen.height / 720f, 1f ) );
		GUI.Label( pressEnterRect, "Press enter to skip" );
	}

	public virtual void Main()
	{
	}

}
