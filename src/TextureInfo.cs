/*
 * Serializable data with no behavior: a position plus vertex, UV and triangle arrays.
 */
using UnityEngine;

[System.Serializable]
public class TextureInfo
{
    public Vector3 textpos;
    public Vector3[] vertices;
    public Vector2[] uv;
    public int[] triangles;
}
