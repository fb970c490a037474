/*
 * Enums that select which transform value a tween changes and the shape of a movement path.
 */
using UnityEngine;

public enum TransformType{POSITION, SCALE, ROTATION}
public enum MovePath{Linear, Perabolic, PerabolicTopToBottom}
