/*
 * Records each sprite's id, name, pivot, rect and Sprite, grouped in one asset with their shared
 * source texture.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class SpriteInfor
{
	public int ID;
	public string name;
	public Vector2 pivot;
	public Rect rect;
	public Sprite sprite;
}

public class SpriteAsset : ScriptableObject
{
	public Texture texSource;
	public List<SpriteInfor> listSpriteInfor;
}
