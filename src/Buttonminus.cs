/*
 * Lowers the spin bet by one increment on tap while raising is allowed and spincount is nonzero.
 */
using UnityEngine;

public class Buttonminus : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	private void OnMouseDown()
	{
		if(Spinit.raisemoney && Spinit.spincount!=0)
			Spinit.betAmount -= Spinit.betIncrement;
	}
	
}
