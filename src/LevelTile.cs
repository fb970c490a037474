/*
 * Inspector-assigned references for one tile: GUI textures, texts and profile renderers.
 */
using UnityEngine;

public class LevelTile : MonoBehaviour {
	public GUITexture[] Gtextures;
	public TextMesh _name;
	public TextMesh _score;
	public Renderer _profilePic;
	public Renderer _profilePicBG;
	
}
