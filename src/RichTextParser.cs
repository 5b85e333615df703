/*
 * Extends UI Text so that markup in its text becomes colored links, underlines and inline
 * pictures. SetVerticesDirty rewrites the text: line-break markers become newlines, link and
 * underline tags become color tags whose vertex ranges are recorded, and picture tags are recorded
 * by position and size. OnPopulateMesh lays out the rewritten string, blanks UVs under picture
 * tags, copies the glyph quads, builds a separate picture mesh for a child sprite graphic, then
 * measures per-line link hit boxes and appends underline quads. A click inside a link box runs
 * that link's handlers when a Lua callback is set. Recorded indices assume four vertices per
 * character.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using LuaInterface;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

public class RichTextParser : Text,IPointerClickHandler,IPointerDownHandler,IPointerUpHandler
{
    #region 将要使用的变量
    /// <summary>
    /// Supplies the sprite rects and texture size used for picture UVs; CreateAssets also hands it
    /// to the sprite graphic, and pictures are drawn only when it is set.
    /// </summary>
    [SerializeField]
    SpriteAsset m_SpriteAsset;
    /// <summary>
    /// Child graphic that shows the picture mesh; found or created in CreateAssets.
    /// </summary>
    public SpriteGraphic m_spriteGraphic;
    /// <summary>
    /// Renderer that receives the picture mesh; pictures are parsed only when both this and the
    /// sprite graphic exist.
    /// </summary>
    CanvasRenderer m_spriteCanvasRenderer;
    /// <summary>
    /// Reused for every build; DrawSprite clears and refills it.
    /// </summary>
    Mesh m_PicMesh;
    /// <summary>
    /// Text after all parsers have run; this, not the raw text, is what the generator lays out.
    /// </summary>
    string m_Content;
    /// <summary>
    /// Lua function handed to a clicked link; while it is null, clicks on links are ignored.
    /// </summary>
    LuaFunction m_OnHyperClickCall;

    /// <summary>
    /// Links found by LinkerParser, each with a vertex range in the final string and the hit boxes
    /// measured from the last layout.
    /// </summary>
    readonly List<HypefInfo> m_HypefInfos = new List<HypefInfo>();
    /// <summary>
    /// Underlines found by UnderLineParser, with vertex ranges in the final string.
    /// </summary>
    readonly List<UnderLineInfo> m_UnderLineInfos = new List<UnderLineInfo>();
    /// <summary>
    /// Picture tags in the final string: character index, match length and size.
    /// </summary>
    readonly List<QuadPicInfo> m_QuadPicInfos = new List<QuadPicInfo>();
    /// <summary>
    /// Per-picture quad corners and UVs, rebuilt on each populate from the picture tags.
    /// </summary>
    readonly List<TextureInfo> m_TextureInfos = new List<TextureInfo>();
    readonly List<QuadPicInfo> m_QuadAniInfos = new List<QuadPicInfo>();
    List<int> m_AnimIndex;
    int AnimNum = 8;
    Dictionary<int, QuadPicInfo[]> m_AnimSpiteTag;
    /// <summary>
    /// Four-vertex scratch buffer reused to assemble each quad before it is added to the vertex
    /// helper.
    /// </summary>
    readonly UIVertex[] m_TempVerts = new UIVertex[4];
    #endregion

    #region 插件功能
    protected override void OnEnable()
    {
        base.OnEnable();
        alignByGeometry = true; //设置geometry align选项
        // Runs before SetVerticesDirty so that the sprite graphic and renderer exist when the
        // picture parse checks for them.
        CreateAssets();
        SetVerticesDirty();
    }

    /// <summary>
    /// 添加lua回调
    /// </summary>
    public void AddListenLuaFunction(LuaFunction func)
    {
        // Passing null clears the stored callback, after which OnPointerClick ignores clicks on
        // links.
        if (func != null)
        {
            m_OnHyperClickCall = func;
        }
        else
        {
            m_OnHyperClickCall = null;
        }
    }
    #endregion
    #region 文本替换成Graphic
    protected void CreateAssets()
    {
        // Looks for the graphic in order: the serialized field, then any child SpriteGraphic, and
        // only then creates a child object with its own CanvasRenderer.
        if (m_spriteGraphic == null)
        {
            m_spriteGraphic = GetComponentInChildren<SpriteGraphic>();
        }
        if (m_spriteGraphic == null)
        {
            GameObject spriteObj = new GameObject("spriteGraphic");
            spriteObj.transform.SetParent(transform);

            m_spriteGraphic = spriteObj.AddComponent<SpriteGraphic>();
            m_spriteCanvasRenderer = spriteObj.AddComponent<CanvasRenderer>();
        }
        // When the graphic was found rather than created, the renderer is taken as the first
        // CanvasRenderer on or under it.
        if (m_spriteCanvasRenderer == null)
        {
            m_spriteCanvasRenderer = m_spriteGraphic.GetComponentInChildren<CanvasRenderer>();
        }
        if (m_spriteGraphic != null)
        {
            // Keeps the graphic's asset in step with this label's serialized asset on every
            // enable.
            m_spriteGraphic.m_spriteAsset = m_SpriteAsset;
        }
    }

    public override void SetVerticesDirty()
    {
        base.SetVerticesDirty();
        // Rebuilds m_Content from text on every dirty call, so the link and picture lists always
        // match the current string; order matters because link indices are taken on the already
        // wrapped text, and the underline parse moves those after each underline.
        m_Content = text;
        m_Content = WrapParser(m_Content);
        m_Content = LinkerParser(m_Content);
        m_Content = UnderLineParser(m_Content);
        // PictureParser only reads the content and does not change it.
        if (m_spriteGraphic != null && m_spriteCanvasRenderer != null)
        {
            PictureParser(m_Content);
        }
    }

    public void SetSpriteGraphicDirty()
    {
        // Requires the sprite graphic to exist; this just forwards a material refresh to it.
        m_spriteGraphic.SetMaterialDirty();
    }

    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        // Without a font nothing is generated and toFill is left as it was.
        if (font == null) return;

        // Suppresses Text's font-texture-rebuilt handling while the generator populates; it is
        // cleared again once the glyph quads are copied.
        m_DisableFontTextureRebuiltCallback = true;

        Vector2 extents = rectTransform.rect.size;
        var settings = GetGenerationSettings(extents);//获取文本相关的设置
        // Without rich text the raw text is laid out as is, and the method later returns before
        // sprites, link boxes and underlines.
        if (!settings.richText)
        {
            m_Content = text;
        }
        cachedTextGenerator.Populate(m_Content, settings);
        Rect rect = rectTransform.rect;
        Vector2 textAnchorPivot = GetTextAnchorPivot(alignment);
        Vector2 refPoint = Vector2.zero;
        // The reference point is the rect corner that matches the alignment; the rounding offset
        // is how far pixel snapping moves it, e.g. x of -50.3 snapping to -50 gives 0.3, and that
        // shift is added to every vertex.
        refPoint.x = textAnchorPivot.x == 1 ? rect.xMax : rect.xMin;
        refPoint.y = textAnchorPivot.y == 0 ? rect.yMin : rect.yMax;
        Vector2 roundingOffset = PixelAdjustPoint(refPoint) - refPoint;
        IList<UIVertex> verts = cachedTextGenerator.verts;
        // Generator positions are in pixels; multiplying by units per pixel converts them to the
        // rect's local units.
        float unitsPerPixel = 1 / pixelsPerUnit;
        //Last 4 verts are always a new line... (\n)
        int vertCount = verts.Count - 4;

        toFill.Clear();

        //设置图片的坐标
        for (int j = 0; j < m_QuadPicInfos.Count; j++)
        {
            // A picture tag's index times 4 is the first vertex of its first character; the loop
            // zeroes uv0 for vertices index*4 to index*4+2, e.g. index 5 gives vertices 20, 21 and
            // 22, and skips any past the end.
            if (m_QuadPicInfos[j].Length > 0 && verts.Count > 0)
            {
                for (int k = m_QuadPicInfos[j].index * 4; k < m_QuadPicInfos[j].index * 4 + 3; k++)
                {
                    if (k >= verts.Count)
                        continue;

                    UIVertex vert = verts[k];
                    vert.uv0 = Vector2.zero;
                    verts[k] = vert;
                }
            }
        }

        // The two loops differ only in adding the rounding offset; vertCount leaves out the final
        // four vertices.
        if (roundingOffset != Vector2.zero)
        {
            for (int j = 0; j < vertCount; ++j)
            {
                // j & 3 is j's slot within its quad; when the slot is 3 the quad is complete and
                // emitted, e.g. j = 7 emits vertices 4 to 7.
                int tempVertsIndex = j & 3;
                m_TempVerts[tempVertsIndex] = verts[j];
                m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                m_TempVerts[tempVertsIndex].position.x += roundingOffset.x;
                m_TempVerts[tempVertsIndex].position.y += roundingOffset.y;
                if (tempVertsIndex == 3)
                    toFill.AddUIVertexQuad(m_TempVerts);
            }
        }
        else
        {
            for (int j = 0; j < vertCount; ++j)
            {
                int tempVertsIndex = j & 3;
                m_TempVerts[tempVertsIndex] = verts[j];
                m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                if (tempVertsIndex == 3)
                    toFill.AddUIVertexQuad(m_TempVerts);
            }
        }

        m_DisableFontTextureRebuiltCallback = false;

        // Everything below reads glyph vertices by the recorded indices, so it runs only when
        // layout produced vertices.
        if (verts.Count > 0)
        {
            if (verts == null) return;
            if (toFill == null) return;
            if (settings.richText == false) return;
            if (m_SpriteAsset != null)
            {
                CaculateTextureInfo(toFill, verts);
                DrawSprite();
            }

            // Boxes are measured first because link underlines are drawn along them, and underline
            // quads are appended after the glyphs, so the glyph indices read here stay valid.
            OnDealLinkerBoundsBox(toFill);
            OnDealLinkerUnderLine(toFill, settings);
            OnDealUnderLine(toFill, settings);
        }
    }
    //处理超链接的可触碰区域盒子
    protected void OnDealLinkerBoundsBox(VertexHelper toFill)
    {
        UIVertex vertex0;
        vertex0 = new UIVertex();
        // Boxes are cleared first so they match only the current layout; a link that starts past
        // the vertex count gets no box and cannot be clicked.
        foreach (var hypef in m_HypefInfos)
        {
            hypef.boxes.Clear();
            if (hypef.startIndex >= toFill.currentVertCount)
            {
                continue;
            }

            toFill.PopulateUIVertex(ref vertex0, hypef.startIndex);
            var pos = vertex0.position;
            var bounds = new Bounds(pos, Vector3.zero);
            // Walks the link's vertices, growing one box; a vertex left of the box's minimum x
            // means the text wrapped, so that box is saved and a new one starts at the vertex.
            for (var i = hypef.startIndex; i < hypef.endIndex; i++)
            {
                if (i >= toFill.currentVertCount)
                {
                    break;
                }
                toFill.PopulateUIVertex(ref vertex0, i);
                pos = vertex0.position;
                if (pos.x < bounds.min.x) // new line
                {
                    hypef.boxes.Add(new Rect(bounds.min, bounds.size));
                    bounds = new Bounds(pos, Vector3.zero);
                }
                else
                {
                    bounds.Encapsulate(pos); // expand bounds
                }
            }
            // The box still open at the end is always saved, so a link with any vertices in range
            // has at least one box.
            hypef.boxes.Add(new Rect(bounds.min, bounds.size));
        }
    }

    //处理超链接的下划线表现
    protected void OnDealLinkerUnderLine(VertexHelper toFill, TextGenerationSettings settings)
    {
        // A single underscore is laid out with the same settings only to borrow its four vertices
        // as a template; AddUnderlineQuad replaces their position and color.
        var linkTextGenerator = new TextGenerator();
        linkTextGenerator.Populate("_", settings);
        var underlineVerts = linkTextGenerator.verts;

        //处理下划线
        foreach (var hypef in m_HypefInfos)
        {
            if (hypef.startIndex >= toFill.currentVertCount)
            {
                continue;
            }
            // One underline per line box, running along the box's lower edge from its x to x plus
            // its width.
            for (var i = 0; i < hypef.boxes.Count; i++)
            {
                var start = new Vector3(hypef.boxes[i].x, hypef.boxes[i].y, 0);
                var end = start + new Vector3(hypef.boxes[i].width, 0, 0);
                AddUnderlineQuad(toFill, underlineVerts, start, end, hypef.color);
            }
        }
    }

    //处理下划线,目前只有选区需求(暂时不用根据字体大小设置选区大小)
    protected void OnDealUnderLine(VertexHelper toFill, TextGenerationSettings settings)
    {
        var linkTextGenerator = new TextGenerator();
        linkTextGenerator.Populate("_", settings);
        var underlineVerts = linkTextGenerator.verts;

        foreach (var underlineinfo in m_UnderLineInfos)
        {
            // Both ends must fall inside the vertex list, otherwise the underline is skipped.
            if (underlineinfo.startIndex >= toFill.currentVertCount || underlineinfo.endIndex >= toFill.currentVertCount)
            {
                continue;
            }
            UIVertex vertex0;
            vertex0 = new UIVertex();

            UIVertex vertex1;
            vertex1 = new UIVertex();

            // The underline runs between the vertex at startIndex and the vertex at endIndex as
            // one quad, with no split for wrapped lines, unlike link underlines.
            toFill.PopulateUIVertex(ref vertex0, underlineinfo.startIndex);
            toFill.PopulateUIVertex(ref vertex1, underlineinfo.endIndex);
            var start = vertex0.position;
            var end = vertex1.position;

            AddUnderlineQuad(toFill, underlineVerts, start, end, underlineinfo.color);
        }

    }
    #endregion
    #region 正则匹配
    //自动换行
    public string WrapParser(string str)
    {
        // Every match of the wrap pattern becomes a newline; text with no match is returned
        // unchanged.
        return Regex.Replace(str, RichTextConst.WrapRegex, "\n");
    }

    //超链接解析
    public string LinkerParser(string str)
    {
        // Rebuilds the string by copying the text between matches and replacing each link tag with
        // a color tag built from group 3 around group 4.
        StringBuilder newString = new StringBuilder();
        newString.Length = 0;
        int index = 0;
        m_HypefInfos.Clear();

        foreach (Match match in RichTextConst.HypefRegex.Matches(str))
        {
            newString.Append(str.Substring(index, match.Index - index));
            //转化字符串 <a hypef..><../a>
            string str0 = "<color=#" + match.Groups[3].Value + ">" + match.Groups[4].Value + "</color>";
            // Indices are in the rebuilt string, times 4 vertices, and include the color tags,
            // e.g. "ab" before "<color=#ff0000>Go</color>" (25 characters) gives start 8 and end
            // 108; a non-numeric group 1 makes Convert.ToInt32 throw.
            HypefInfo hypef = new HypefInfo
            {
                startIndex = newString.Length * 4,
                endIndex = (str0.Length + newString.Length) * 4,
                type = Convert.ToInt32(match.Groups[1].Value),
                id = match.Groups[2].Value,
                content = match.Groups[4].Value,
                color = RichTextConst.ChangeToRGBByte(match.Groups[3].Value)
            };
            // The linker built from the record is what OnPointerClick calls when one of the link's
            // boxes is hit.
            hypef.linker = LinkerFactory.OnCreateLinker(hypef);
            m_HypefInfos.Add(hypef);// { 开始地址，结束地址， 包含此地址的box数量， id }
            newString.Append(str0);
            index = match.Index + match.Length;
        }
        // Appends the text after the last match; with no matches the result equals the input.
        newString.Append(str.Substring(index, str.Length - index));
        return newString.ToString();
    }

    //下滑线解析
    public string UnderLineParser(string str)
    {
        // Works like LinkerParser, with group 1 as the color and group 2 as the content, but also
        // moves the recorded link indices.
        StringBuilder newString = new StringBuilder();
        newString.Length = 0;
        int index = 0;
        m_UnderLineInfos.Clear();

        foreach (Match match in RichTextConst.UnderLineRegex.Matches(str))
        {
            newString.Append(str.Substring(index, match.Index - index));
            //转化字符串 <a hypef..><../a>
            string str0 =  "<color=#" + match.Groups[1].Value + ">" + match.Groups[2].Value + "</color>";
            // The links after this underline move back by what its tags lose.
            foreach (var hypef in m_HypefInfos)
            {
                // Links that start before the end of this match are kept; later ones move back by
                // the characters the tag loses times 4, e.g. a 30-character match becoming 25
                // shifts them by 20 vertices, and the shifts add up over successive underlines.
                if (hypef.startIndex < (newString.Length + match.Length) * 4) continue;
                hypef.startIndex -= (match.Length - str0.Length) * 4;
                hypef.endIndex -= (match.Length - str0.Length) * 4;
            }
            UnderLineInfo underline = new UnderLineInfo
            {
                startIndex = newString.Length * 4,
                endIndex = (str0.Length + newString.Length) * 4,
                color = RichTextConst.ChangeToRGBByte(match.Groups[1].Value),
            };
            m_UnderLineInfos.Add(underline);// { 开始地址，结束地址， 包含此地址的box数量： }
            newString.Append(str0);
            index = match.Index + match.Length;
        }
        newString.Append(str.Substring(index, str.Length - index));
        return newString.ToString();
    }
    //处理图片信息
    public void PictureParser(string str)
    {
        // Records each picture tag by its character index and match length in the final content;
        // it does not change the string.
        m_QuadPicInfos.Clear();
        foreach (Match match in RichTextConst.PicRegex.Matches(str))
        {
            QuadPicInfo pic = new QuadPicInfo();
            pic.pic = match.Groups[1].Value;
            pic.Length = match.Length;
            pic.index = match.Index;
            // Size x is group 2 times group 3 and y is group 2, e.g. 30 and 1.5 give 45 by 30;
            // invariant culture parses "1.5" the same in every locale, and a non-numeric group
            // throws.
            pic.size = new Vector2(float.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) * float.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture), float.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture));
            m_QuadPicInfos.Add(pic);
        }

    }

    public void CaculateTextureInfo(VertexHelper toFill, IList<UIVertex> verts)
    {
        m_TextureInfos.Clear();
        for (int i = 0; i < m_QuadPicInfos.Count; i++)
        {
            TextureInfo textureInfo = new TextureInfo();
            UIVertex vert;
            vert = new UIVertex();
            // Each picture is anchored at the fourth vertex of its tag's first character; tags
            // beyond the vertex count get no quad.
            int vertIndex = m_QuadPicInfos[i].index * 4 + 3;
            if (vertIndex >= toFill.currentVertCount)
            {
                continue;
            }
            toFill.PopulateUIVertex(ref vert, vertIndex);
            textureInfo.textpos = vert.position;
            textureInfo.vertices = new Vector3[4];
            // Corners in the order origin, (w,h), (w,0), (0,h) from the anchor; the UVs below use
            // the same order and DrawSprite's triangles rely on it.
            textureInfo.vertices[0] = new Vector3(0f, 0, 0) + textureInfo.textpos;
            textureInfo.vertices[1] = new Vector3(m_QuadPicInfos[i].size.x, m_QuadPicInfos[i].size.y, 0) + textureInfo.textpos;
            textureInfo.vertices[2] = new Vector3(m_QuadPicInfos[i].size.x, 0, 0) + textureInfo.textpos;
            textureInfo.vertices[3] = new Vector3(0f, m_QuadPicInfos[i].size.y, 0) + textureInfo.textpos;
            // Starts from the first sprite entry, so an unknown name shows that sprite and the
            // last matching name wins; an empty sprite list makes this index throw.
            Rect r = m_SpriteAsset.listSpriteInfor[0].rect;
            Vector2 Originalsize = Vector2.zero;
            for (int j = 0; j < m_SpriteAsset.listSpriteInfor.Count; j++)
            {
                if (m_QuadPicInfos[i].pic == m_SpriteAsset.listSpriteInfor[j].name)
                {
                    r = m_SpriteAsset.listSpriteInfor[j].rect;
                }
            }
            Originalsize = new Vector2(m_SpriteAsset.texSource.width, m_SpriteAsset.texSource.height);
            textureInfo.uv = new Vector2[4];
            // UVs are the sprite rect divided by texture size, e.g. rect (64,0,32,32) in a 256 by
            // 256 texture gives (0.25,0) and (0.375,0.125).
            textureInfo.uv[0] = new Vector2(r.x / Originalsize.x, r.y / Originalsize.y);
            textureInfo.uv[1] = new Vector2((r.x + r.width) / Originalsize.x, (r.y + r.height) / Originalsize.y);
            textureInfo.uv[2] = new Vector2((r.x + r.width) / Originalsize.x, r.y / Originalsize.y);
            textureInfo.uv[3] = new Vector2(r.x / Originalsize.x, (r.y + r.height) / Originalsize.y);
            // Six zero entries as slots; DrawSprite fills in the real indices.
            textureInfo.triangles = new int[6];
            m_TextureInfos.Add(textureInfo);
        }
    }

    public void DrawSpriteByAsset(VertexHelper toFill, IList<UIVertex> verts)
    {
        // Creates a new child Image per picture at its anchor vertex with this label's local
        // scale; no sprite is assigned, and each call adds more objects.
        for (int i = 0; i < m_QuadPicInfos.Count; i++)
        {
            UIVertex vert;
            vert = new UIVertex();
            int vertIndex = m_QuadPicInfos[i].index * 4 + 3;
            if (vertIndex >= toFill.currentVertCount)
            {
                continue;
            }
            toFill.PopulateUIVertex(ref vert, vertIndex);
            GameObject imgObj = new GameObject("img");//获取挂载保存图片的对象
            Image img = imgObj.AddComponent<Image>();
            img.transform.SetParent(this.gameObject.transform, false);
            img.transform.localPosition = vert.position;
            img.transform.localScale = this.transform.localScale;
        }
    }

    private void DrawSprite()
    {
        // The label keeps one picture mesh and refills it on every build.
        if (m_PicMesh == null)
        {
            m_PicMesh = new Mesh();
        }
        Mesh picMesh = m_PicMesh;
        picMesh.Clear();
        // Concatenates every picture's four corners, four UVs and six triangle slots, so picture n
        // owns vertices 4n to 4n+3.
        List<Vector3> vertices = new List<Vector3>();
        List<Vector2> uv = new List<Vector2>();
        List<int> triangles = new List<int>();
        for (int i = 0; i < m_TextureInfos.Count; i++)
        {
            for (int j = 0; j < m_TextureInfos[i].vertices.Length; j++)
            {
                vertices.Add(m_TextureInfos[i].vertices[j]);
            }
            for (int j = 0; j < m_TextureInfos[i].uv.Length; j++)
            {
                uv.Add(m_TextureInfos[i].uv[j]);
            }
            for (int j = 0; j < m_TextureInfos[i].triangles.Length; j++)
            {
                triangles.Add(m_TextureInfos[i].triangles[j]);
            }
        }
        // Each group of six becomes triangles (0,1,2) and (1,0,3) offset by 4n, e.g. the second
        // picture gets 4,5,6 and 5,4,7.
        for (int i = 0; i < triangles.Count; i++)
        {
            if (i % 6 == 0)
            {
                int add = i / 6;
                triangles[i] = 0 + 4 * add;
                triangles[i + 1] = 1 + 4 * add;
                triangles[i + 2] = 2 + 4 * add;

                triangles[i + 3] = 1 + 4 * add;
                triangles[i + 4] = 0 + 4 * add;
                triangles[i + 5] = 3 + 4 * add;
            }
        }
        picMesh.vertices = vertices.ToArray();
        picMesh.uv = uv.ToArray();
        picMesh.triangles = triangles.ToArray();

        if (picMesh == null)
        {
            return;
        }
        // The picture mesh goes to the child renderer, so pictures are drawn apart from the glyph
        // quads in toFill.
        m_spriteCanvasRenderer.SetMesh(picMesh);
        m_spriteGraphic.UpdateMaterial();
    }

    void AddUnderlineQuad(VertexHelper toFill, IList<UIVertex> vertexs, Vector3 starPos, Vector3 endPos, Color32 color)
    {
        // Quad from start to end, raised by a tenth of the font size, e.g. 2 units at size 20; the
        // template must hold at least four vertices.
        var underlineVetices = new Vector3[4];
        underlineVetices[0] = starPos;
        underlineVetices[1] = endPos;
        underlineVetices[2] = endPos + new Vector3(0f, fontSize * 0.1f, 0f);
        underlineVetices[3] = starPos + new Vector3(0f, fontSize * 0.1f, 0f);
        for (int i = 0; i < 4; i++)
        {
            int tempVertsIndex = i & 3;
            // The template vertex supplies the remaining attributes such as UV, while color and
            // position are overwritten.
            m_TempVerts[tempVertsIndex] = vertexs[i % 4];
            m_TempVerts[tempVertsIndex].color = color;
            m_TempVerts[tempVertsIndex].position = underlineVetices[i];
            if (tempVertsIndex == 3)
                toFill.AddUIVertexQuad(m_TempVerts);
        }
    }
    //处理点击事件
    public virtual void OnPointerClick(PointerEventData eventData)
    {
        Vector2 lp;
        // Converts the screen point into the label's local space, the same space the link boxes
        // were measured in.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out lp);
        foreach (var hypef in m_HypefInfos)
        {
            var boxes = hypef.boxes;
            for (var i = 0; i < boxes.Count; ++i)
            {
                // The first link whose box holds the point runs its handlers and ends the search,
                // so with overlapping boxes only the earlier link fires.
                if (boxes[i].Contains(lp) && m_OnHyperClickCall != null)
                {
                    // 回调部分
                    hypef.linker.OnLinkerClick();
                    hypef.linker.OnLinkerLuaClick(m_OnHyperClickCall);
                    return;
                }
            }
        }
    }

    //处理点击
    public void OnPointerUp(PointerEventData eveData)
    {
    }

    //处理按下
    public void OnPointerDown(PointerEventData eveData)
    {
    }
    #endregion
}
