/*
 * Mesh data for one light triangle: vertex positions, matching UVs and a single colour.
 */
using UnityEngine;

public struct Light2DTriangle
{
public Vector3[] points;
public Vector2[] uvs;
public Color color;
}
