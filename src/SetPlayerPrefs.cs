/*
 * One frame after start, fills in missing display preferences with defaults: 1280×720, camera
 * setting 1, fullscreen and vSync off. It then applies the vSync choice and sets the resolution
 * from the stored values.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SetPlayerPrefs : MonoBehaviour
{

	public virtual IEnumerator Start()
	{
		yield return null;
		bool fullScreenBool;
		if ( !PlayerPrefs.HasKey( "ScreenResolutionWidth" ) )
		{
			PlayerPrefs.SetInt( "ScreenResolutionWidth", 1280 );
			PlayerPrefs.SetInt( "ScreenResolutionHeight", 720 );
		}
		if ( !PlayerPrefs.HasKey( "multiPlayerCameraSetting" ) )
			PlayerPrefs.SetInt( "multiPlayerCameraSetting", 1 );
		if ( PlayerPrefs.HasKey( "WindowedMode" ) )
		{
			// A stored WindowedMode of 0 selects windowed mode; any other value, including the
			// default of 1, selects fullscreen.
			if ( PlayerPrefs.GetInt( "WindowedMode" ) == 0 )
				fullScreenBool = false;
			else
				fullScreenBool = true;
		}
		else
		{
			PlayerPrefs.SetInt( "WindowedMode", 1 );
			fullScreenBool = true;
		}
		if ( PlayerPrefs.HasKey( "vSync" ) )
		{
			// A stored vSync value other than 0 or 1 leaves QualitySettings.vSyncCount unchanged.
			if ( PlayerPrefs.GetInt( "vSync" ) == 0 )
				QualitySettings.vSyncCount = 0;
			if ( PlayerPrefs.GetInt( "vSync" ) == 1 )
				QualitySettings.vSyncCount = 1;
		}
		else
		{
			PlayerPrefs.SetInt( "vSync", 0 );
			QualitySettings.vSyncCount = 0;
		}
		Screen.SetResolution( PlayerPrefs.GetInt( "ScreenResolutionWidth" ), PlayerPrefs.GetInt( "ScreenResolutionHeight" ), fullScreenBool );
	}

	public virtual void Main()
	{
	}

}
