/*
 * Controls the pieces of a border: four corner curves, four straight edges and a box, each a named
 * child object. Awake caches them and hides them all, and callers then switch pieces on one at a
 * time. No show method hides another piece, so pieces add up, and drawing a new shape needs
 * hideAll first.
 */
using UnityEngine;

public class BorderController : MonoBehaviour
{

	GameObject top_left_curve;
	GameObject top_right_curve;
	GameObject bottom_left_curve;
	GameObject bottom_right_curve;
	
	GameObject boader_top;
	GameObject boader_right;
	GameObject boader_down;
	GameObject boader_left;

	GameObject BoarderBox;
	
	// Use this for initialization
	void Awake () {
		// Each lookup reads .gameObject straight off FindChild, so every listed child name must
		// exist under this transform. If one is missing, Awake throws and the later hideAll and
		// show calls fail.
		top_left_curve = transform.FindChild("BORDER_top_left").gameObject;
		top_right_curve = transform.FindChild("BORDER_top_right").gameObject;
		bottom_left_curve = transform.FindChild("BORDER_bottom_left").gameObject;
		bottom_right_curve = transform.FindChild("BORDER_bottom_right").gameObject;
		
		boader_top = transform.FindChild("Border_top").gameObject;
		boader_right = transform.FindChild("Border_right").gameObject;
		boader_down = transform.FindChild("Border_down").gameObject;
		boader_left = transform.FindChild("Border_left").gameObject;

		BoarderBox = transform.FindChild ("Boxx").gameObject;

		hideAll ();
	
	
	}
	
	/// <summary>
	/// Turns off all nine pieces. It is also called at the end of Awake, so borders start hidden.
	/// </summary>
	public void hideAll(){
		top_left_curve.SetActive(false);
		top_right_curve.SetActive(false);
		bottom_left_curve.SetActive(false);
		bottom_right_curve.SetActive(false);
		
		boader_top.SetActive(false);
		boader_right.SetActive(false);
		boader_down.SetActive(false);
		boader_left.SetActive(false);

		BoarderBox.SetActive (false);
		
		}
	//border
	public void showTopLeftCurve(){
		top_left_curve.gameObject.SetActive(true);
		}
	
	public void showTopRightCurve(){
		top_right_curve.gameObject.SetActive(true);
		}
	public void showBottomLeftCurve(){
		bottom_left_curve.gameObject.SetActive(true);
		}
	public void showBottomRightCurve(){
		bottom_right_curve.gameObject.SetActive(true);
		}
	
	public void ShowTop(){
		boader_top.SetActive(true);
	}
	public void ShowRight(){
		boader_right.SetActive (true);
	}
	public void ShowDown(){
		boader_down.SetActive (true);
	}
	public void ShowLeft(){
		boader_left.SetActive (true);
	}
	
	
	public void RemoveUp(){
		boader_top.SetActive(false);
	}
	public void RemoveDown(){
		boader_down.SetActive(false);
	}
	public void RemoveLeft(){
		boader_left.SetActive(false);
	}
	public void RemoveRight(){
		
		boader_right.SetActive(false);
	}
	
	public void ShowBox(){
		BoarderBox.SetActive (true);
	}
	
}
