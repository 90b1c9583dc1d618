/*
 * Requests a news value from a web server once at startup and shows a one-line status label. Start
 * sets a waiting message and yields until the request finishes. It then picks an error, update or
 * up-to-date message by comparing the response text with currentServerNews. OnGUI draws whatever
 * news holds at that moment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class News : MonoBehaviour
{
	private string newsURL = "http://www.game-site.example/scores/news.php";
	public string currentServerNews;
	public string news;
	public GUIStyle customGuiSkin;
	public Rect newsLocation = new Rect(0f, 0f, 0f, 0f);
	public string test = "New version available at www.game-site.example.";
	public string test2 = "New version available at www.game-site.example.";
	private bool goodConnection = true;
	public virtual IEnumerator Start()
	{
		news = "Checking for available updates...";
		UnityEngine.WWW hs_get = new UnityEngine.WWW(newsURL);
		yield return hs_get;
		if (!string.IsNullOrEmpty(hs_get.error))
		{
			print("Can not establish a connection with the server");
			goodConnection = false;
			news = "Unable to establish connection";
		}
		// After an error goodConnection is false, so neither branch runs and the
		// connection-failure message stays.
		if (((hs_get.text != currentServerNews) && goodConnection))
		{
			news = "New updates availible at www.game-site.example";
		}
		else if (((hs_get.text == currentServerNews) && goodConnection))
		{
			news = "Game version : up to date.";
		}
	}
	
	public virtual void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 720f, 1f));
		GUI.Label(new Rect(newsLocation), news, customGuiSkin);
	}
}
