using UnityEngine;

/// <summary>
/// The signed-in Facebook player's name and picture, set by FBMainMenu.
/// </summary>
public class GameStateManager {

	public static Texture UserTexture;
	public static string Username = string.Empty;
}
