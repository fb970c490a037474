/*
 * Enums for board layout: eight neighbour directions, square or hexagon boards, and eight check
 * directions.
 */
using UnityEngine;

public enum BoardDirection{
		Top,
		Bottom,
		Left,
		Right,
		BottomRight,
		BottomLeft,
		TopLeft,
		TopRight

}

public enum BoardType{
		Square,
		Hexagon
}

public enum Check{
		UP,
		DOWN,
		LEFT,
		RIGHT,
		TopRight,
		TopLeft,
		BottomLeft,
		BottomRight
}
