/*
 * Draws a masked UI graphic textured with the assigned SpriteAsset's source texture, and falls
 * back to the built-in white texture when no asset is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteGraphic : MaskableGraphic
{
	public SpriteAsset m_spriteAsset;

	public override Texture mainTexture
	{
		get
		{
			if (m_spriteAsset == null)
			{
				return s_WhiteTexture;
			}
			
			return m_spriteAsset.texSource;
		}
	}

	protected override void OnEnable()
	{
	}

	protected override void OnRectTransformDimensionsChange()
	{
	}

	public void UpdateMaterial()
	{
		base.UpdateMaterial();
	}
}
