/*
 * Asset holding a texture and a sprite list looked up by exact name, null when absent; SetSprite
 * assigns the first match as an Image's override sprite, or logs the missing name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIAtals : ScriptableObject
{
    public Texture2D mainText;
    public List<Sprite> spriteLists = new List<Sprite>();
    public Sprite GetSprite(string spritename)
    {
        return spriteLists.Find(s => { return s.name == spritename; });
    }

    public void SetSprite(ref Image im, string spritename)
    {
        if (im == null) return;

        Sprite sp = GetSprite(spritename);
        if (sp != null)
        {
            im.overrideSprite = sp;
        }
        else
        {
            Debug.Log("图集没有对应的图片:" + spritename);
        }
    }
}
