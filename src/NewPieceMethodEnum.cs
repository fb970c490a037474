/*
 * Enums for how new pieces arrive, square match shapes, game phases and power-piece kinds.
 */
using UnityEngine;

public enum NewPieceMethod{
		Appear,
		FallByGravity


}

public enum SquareMode{
		CrossType,
		Box9x9Type
	
}


public enum GameState{
		GameActive,
		GameFinalizing,
		GameOver
	}


public enum PowerType{
		NONE,
		POWH,
		POWV,
		POWT,
		POW5,
		POW6
}
