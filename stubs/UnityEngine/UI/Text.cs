// Stand-in for the engine's Font, TextGenerator, TextGenerationSettings and UnityEngine.UI.Text. The
// generator is fixed-width: every character of the string is a cell fontSize wide and one line (fontSize)
// high, standing on the line's baseline, and gives four vertices: top-left, top-right, bottom-right,
// bottom-left. With richText, the characters of a <color=#rrggbb[aa]>, </color> or <quad .../> tag are
// zero wide, except that a quad's first character is a cell size*width wide and size high; the colour tags
// colour the characters between them. "\n" (zero wide) ends a line; four zero-wide vertices close the
// string. Lines are placed in the extents around the pivot by the text anchor; there is no word wrap.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public class Font : Object { }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public bool richText;
        public TextAnchor textAnchor;
        public Vector2 generationExtents;
        public Vector2 pivot;
    }

    public class TextGenerator
    {
        static readonly Regex s_Tag = new Regex(@"\G<(?:color=#([0-9a-fA-F]{6}(?:[0-9a-fA-F]{2})?)|(/color)|quad\b([^>]*))>");
        static readonly Regex s_Attr = new Regex(@"(\w+)=(\d*\.?\d+)");
        readonly List<UIVertex> m_Verts = new List<UIVertex>();

        public IList<UIVertex> verts { get { return m_Verts; } }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Verts.Clear();
            float size = settings.fontSize, x = 0;
            var colors = new Stack<Color32>();
            colors.Push(settings.color);
            var lines = new List<KeyValuePair<int, float>>(); // first vertex and width of each line
            int lineStart = 0;
            for (int i = 0; i < str.Length; i++)
            {
                Match tag = settings.richText ? s_Tag.Match(str, i) : Match.Empty;
                if (!tag.Success)
                {
                    Cell(ref x, str[i] == '\n' ? 0 : size, size, colors.Peek());
                    if (str[i] != '\n') continue;
                    lines.Add(new KeyValuePair<int, float>(lineStart, x));
                    lineStart = m_Verts.Count;
                    x = 0;
                    continue;
                }
                float w = 0, h = size;
                if (tag.Groups[3].Success)
                {
                    var attrs = new Dictionary<string, float> { { "size", size }, { "width", 1 } };
                    foreach (Match a in s_Attr.Matches(tag.Groups[3].Value)) attrs[a.Groups[1].Value] = float.Parse(a.Groups[2].Value, CultureInfo.InvariantCulture);
                    h = attrs["size"];
                    w = h * attrs["width"];
                }
                for (int k = 0; k < tag.Length; k++) Cell(ref x, k == 0 ? w : 0, h, colors.Peek());
                if (tag.Groups[1].Success) colors.Push(Hex(tag.Groups[1].Value));
                else if (tag.Groups[2].Success && colors.Count > 1) colors.Pop();
                i += tag.Length - 1;
            }
            Cell(ref x, 0, size, colors.Peek());
            lines.Add(new KeyValuePair<int, float>(lineStart, x));

            Vector2 ext = settings.generationExtents, anchor = UI.Text.GetTextAnchorPivot(settings.textAnchor);
            float top = -settings.pivot.y * ext.y + (ext.y - lines.Count * size) * anchor.y + lines.Count * size;
            for (int l = 0; l < lines.Count; l++)
            {
                var shift = new Vector3(-settings.pivot.x * ext.x + (ext.x - lines[l].Value) * anchor.x, top - (l + 1) * size, 0);
                int end = l + 1 < lines.Count ? lines[l + 1].Key : m_Verts.Count;
                for (int v = lines[l].Key; v < end; v++)
                {
                    UIVertex vert = m_Verts[v];
                    vert.position += shift;
                    m_Verts[v] = vert;
                }
            }
            return true;
        }

        void Cell(ref float x, float w, float h, Color32 color)
        {
            foreach (Vector2 p in new[] { new Vector2(x, h), new Vector2(x + w, h), new Vector2(x + w, 0), new Vector2(x, 0) })
                m_Verts.Add(new UIVertex { position = p, color = color });
            x += w;
        }

        static Color32 Hex(string hex)
        {
            byte B(int i) { return i < hex.Length ? byte.Parse(hex.Substring(i, 2), NumberStyles.HexNumber) : (byte)255; }
            return new Color32(B(0), B(2), B(4), B(6));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        protected bool m_DisableFontTextureRebuiltCallback;
        string m_Text = string.Empty;
        TextGenerator m_Generator;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; SetVerticesDirty(); }
        }

        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
        public bool alignByGeometry { get; set; }

        /// <summary>No canvas scales the stand-in's UI, so a unit is a pixel.</summary>
        public float pixelsPerUnit { get { return 1f; } }

        public TextGenerator cachedTextGenerator { get { return m_Generator ?? (m_Generator = new TextGenerator()); } }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings { font = font, color = color, fontSize = fontSize, richText = true, textAnchor = alignment, generationExtents = extents, pivot = rectTransform.pivot };
        }

        public static Vector2 GetTextAnchorPivot(TextAnchor anchor)
        {
            return new Vector2((int)anchor % 3 * 0.5f, 1 - (int)anchor / 3 * 0.5f);
        }
    }
}
