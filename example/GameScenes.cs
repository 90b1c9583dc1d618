using UnityEngine;

public static partial class Scenes
{
	static void Game(bool multiplayer) { }
	static void Score() { }
}
