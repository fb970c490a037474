using UnityEngine;

/// <summary>
/// The character bomb's counter: moves left before it blasts, and the label that shows it.
/// </summary>
public class BombTextt : MonoBehaviour {

	public TextMesh MyText;
	public int CharBombStrength = 5;
}
