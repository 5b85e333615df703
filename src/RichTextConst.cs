/*
 * Holds the regexes for the inline rich text tags (quad pictures, animated quads, hyperlinks and
 * underlines) and hex color parsers. It also defines the info classes that carry parsed results:
 * hyperlink ranges with hit boxes, underline ranges and quad picture data. Tag colors are eight
 * hex digits in RRGGBBAA order, which ChangeToRGBByte and ChangeToRGB read.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class RichTextConst
{
    /// <summary>
    /// Groups are name, size and width; size and width take an optional decimal part and a trailing
    /// %. The lazy name group stops at the first " size=".
    /// </summary>
    public static readonly Regex PicRegex = new Regex(@"<quad pic=(.+?) size=(\d*\.?\d+%?) width=(\d*\.?\d+%?) />",
        RegexOptions.Singleline);

    public static readonly
        Regex AniRegex = new Regex(@"<quad ani=(.+?) size=(\d*\.?\d+%?) width=(\d*\.?\d+%?) />",RegexOptions.Singleline);

    /// <summary>
    /// Groups are type, id, an eight-digit hex color, the inner text and the closing tag. The lazy
    /// inner group ends at the first &lt;/hyper&gt;, and Singleline lets the text span lines.
    /// </summary>
    public static readonly Regex HypefRegex = new Regex(@"<hyper type=(\d*\.?\d+%?) id=(\d*\.?\d+%?) color=([0-9a-fA-F]{8}) >(.*?)(</hyper>)", RegexOptions.Singleline);

    public static readonly Regex UnderLineRegex = new Regex(@"<underLine color=([0-9a-fA-F]{8}) >(.*?)(</underLine>)",RegexOptions.Singleline);

    public static readonly string EmoticonAssetPath = "Assets/AllResources/atlas/atlas-common/";

    /// <summary>
    /// A plain tag string, not a Regex like the fields above.
    /// </summary>
    public static string WrapRegex = "<wrap>";

    public static Sprite LoadEmoticonAsset(string assetPath)
    {
        Sprite tex = null;
        return tex;
    }

    /// <summary>
    /// 把ff9ba8ff之类的十六进制转成RGB
    /// </summary>
    /// <param name="u16c"></param>
    /// <returns></returns>
    public static Color32 ChangeToRGBByte(string u16c)
    {
        Color32 c = new Color32();
        // Each two-character pair is parsed as base 16, so "ff" becomes 255, and the value always
        // fits in a byte. The input needs at least eight characters, or Substring throws.
        c.r = System.Convert.ToByte(System.Convert.ToInt32(u16c.Substring(0, 2), 16) % 256);
        c.g = System.Convert.ToByte(System.Convert.ToInt32(u16c.Substring(2, 2), 16) % 256);
        c.b = System.Convert.ToByte(System.Convert.ToInt32(u16c.Substring(4, 2), 16) % 256);
        c.a = System.Convert.ToByte(System.Convert.ToInt32(u16c.Substring(6, 2), 16) % 256);
        return c;
    }

    public static Color ChangeToRGB(string u16c)
    {
        Color c = new Color();
        // Each channel is divided by 255 into the 0..1 range: "80" gives 128/255, about 0.502.
        c.r = System.Convert.ToInt32(u16c.Substring(0, 2), 16) / 255f;
        c.g = System.Convert.ToInt32(u16c.Substring(2, 2), 16) / 255f;
        c.b = System.Convert.ToInt32(u16c.Substring(4, 2), 16) / 255f;
        c.a = System.Convert.ToInt32(u16c.Substring(6, 2), 16) / 255f;
        return c;
    }
}

public class HypefInfo
{
    public int startIndex;
    public int endIndex;
    public string content;
    public int type;
    public string id;
    /// <summary>
    /// The reference is readonly, but rectangles can still be added to and removed from the list.
    /// </summary>
    public readonly List<Rect> boxes = new List<Rect>();
    public bool bUnderline = false;
    public Color32 color;

    public RichTextLinker linker;
}

public class UnderLineInfo
{
    public int startIndex;
    public int endIndex;
    public Color color;
}

public class QuadPicInfo
{
    public string pic;
    public int index;
    public Vector2 size;
    public int Length;
}
