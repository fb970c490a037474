/*
 * Enums that choose axes, transform properties, effect kinds, local axes and gravity direction for
 * other scripts.
 */
using UnityEngine;

public enum Direction{X,Y,Z,XY,YZ,XZ,XYZ}
public enum TransformProperty{POSITION,ROTATION,SCALE}
public enum EffectType{XYINVERSE,XYPROPORTION,JELLYEFFECT,HEARTBEAT}
public enum LocalDirection{X,Y,Z}


public enum Gravity{UP,DOWN,LEFT,RIGHT}
