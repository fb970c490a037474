/*
 * Kinds of sound button: effects or music, each with an on and an off state.
 */
using UnityEngine;

public enum soundButtonType{
	FX_ON,
	FX_OFF,
	MUSIC_ON,
	MUSIC_OFF
		}
