/*
 * Builds RichTextParser labels backed by a two-sprite SpriteAsset and checks the meshes they
 * produce. The tests cover colours and underlines from hyper and underLine tags, click hit-testing
 * that hands a NormalLinker to a Lua listener, and quad pictures drawn by a separate sprite
 * graphic. Label builds the whole object while it is inactive and sets the private m_SpriteAsset
 * field by reflection. It then activates the object and runs one frame, so the mesh exists before
 * any assertion. A last test covers UIAtals finding sprites by name and logging names it lacks.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class RichTextTests
{
    // A 400x100 root label at the screen's lower-left, font size 20: a character is a 20x20 cell, the
    // first line spans local y 30..50 (screen 80..100), the second 10..30.
    static RichTextParser Label(string text)
    {
        // The 256x128 texture turns sprite pixel rects into UVs; smile at (64, 32, 32, 32) maps to
        // u 0.25..0.375 and v 0.25..0.5.
        var asset = ScriptableObject.CreateInstance<SpriteAsset>();
        asset.texSource = new Texture2D { width = 256, height = 128 };
        asset.listSpriteInfor = new List<SpriteInfor> { new SpriteInfor { name = "a", rect = new Rect(0, 0, 32, 32) }, new SpriteInfor { name = "smile", rect = new Rect(64, 32, 32, 32) } };
        var go = new GameObject("rich");
        // Inactive until the asset, font, size and text are in place, so the first mesh is built
        // with all of them.
        go.SetActive(false);
        go.AddComponent<RectTransform>().sizeDelta = new Vector2(400, 100);
        var label = go.AddComponent<RichTextParser>();
        // The field is private, so it is set by reflection and found by its exact name.
        typeof(RichTextParser).GetField("m_SpriteAsset", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(label, asset);
        label.font = new Font();
        label.fontSize = 20;
        label.text = text;
        go.SetActive(true);
        Engine.RunFrame();
        return label;
    }

    [Fact]
    public void LinksAreColouredAndAClickInOneCallsTheLuaListenerWithItsLinker()
    {
        var lua = TestHost.Lua();
        lua.DoString("Rich = {} function Rich.OnLink(linker) Rich.got = linker end");
        RichTextParser label = Label("Go <hyper type=1 id=11 color=ff0000ff >One</hyper><wrap><hyper type=2 id=22 color=00ff00ff >Two</hyper>.");
        label.AddListenLuaFunction(lua.GetFunction("Rich.OnLink"));
        Color32[] colors = label.GetComponent<CanvasRenderer>().mesh.colors32;
        // Each character shown is a quad of 4 vertices, and tags are rewritten into Unity colour
        // markup before meshing. "Go " is 3 quads and <color=#ff0000ff> is 17, so O is quad 20,
        // which starts at vertex 80.
        Assert.Equal(new Color32(255, 0, 0, 255), colors[(3 + 17) * 4]);      // "O" after "Go " and <color=#ff0000ff>
        Assert.Equal(new Color32(0, 255, 0, 255), colors[(3 + 28 + 1 + 17) * 4]); // "T" on the line after "\n"

        // Sends one click at a screen position and returns what the listener stored, clearing
        // Rich.got so that each click is read on its own.
        object Click(float x, float y)
        {
            ExecuteEvents.Execute(label.gameObject, new PointerEventData(null) { position = new Vector2(x, y) }, ExecuteEvents.pointerClickHandler);
            return lua.DoString("local got = Rich.got Rich.got = nil return got")[0];
        }
        // Screen y 70 lies on line two (screen 60..80), and x 50 falls inside Two, which covers x
        // 0..60.
        var linker = Assert.IsType<NormalLinker>(Click(50, 70));
        Assert.Equal(("Two", "22", 2), (linker.content, linker.id, linker.type));
        // Point (50, 90) is the space after Go on line one, and (150, 70) is past the end of line
        // two, so neither hits a link.
        Assert.Null(Click(50, 90));
        Assert.Null(Click(150, 70));
    }

    [Fact]
    public void LinksAndUnderLinesInEitherOrderSitOnTheirOwnText()
    {
        var lua = TestHost.Lua();
        lua.DoString("Rich = {} function Rich.OnLink(linker) Rich.got = linker end");
        RichTextParser label = Label("<underLine color=0000ffff >ab</underLine>c<hyper type=1 id=11 color=ff0000ff >One</hyper>d<wrap>" +
            "<hyper type=2 id=22 color=00ff00ff >Two</hyper>e<underLine color=0000ffff >fg</underLine>h");
        label.AddListenLuaFunction(lua.GetFunction("Rich.OnLink"));
        object Click(float x, float y)
        {
            ExecuteEvents.Execute(label.gameObject, new PointerEventData(null) { position = new Vector2(x, y) }, ExecuteEvents.pointerClickHandler);
            return (lua.DoString("local got = Rich.got Rich.got = nil return got")[0] as NormalLinker)?.id;
        }
        // Line one has ab at x 0..40, c at 40..60, One at 60..120 and d at 120..140; line two has
        // Two at 0..60 and e at 60..80. So the clicks hit One, d, Two and e in that order.
        Assert.Equal(new object[] { "11", null, "22", null }, new[] { Click(90, 90), Click(130, 90), Click(30, 70), Click(70, 70) });
        // The last 8 vertices are the two underline quads, one per underLine tag. The first lies
        // along y 50 under ab (local x -200..-160), and the second along y 30 under fg
        // (-120..-80).
        Vector3[] lines = label.GetComponent<CanvasRenderer>().mesh.vertices[^8..];
        Assert.Equal((new Vector3(-200, 50), new Vector3(-160, 50)), (lines[0], lines[1]));
        Assert.Equal((new Vector3(-120, 30), new Vector3(-80, 30)), (lines[4], lines[5]));
    }

    [Fact]
    public void PictureIsDrawnByTheSpriteChildOverItsPlaceholder()
    {
        TestHost.NewPlayer();
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR"); // a device whose decimal separator is a comma
        try
        {
            // Under fr-FR, width=1.5 must still be read as one and a half 20-unit cells. That
            // gives a 30x20 picture after ab, at local x -160..-130 on line one (y 30..50).
            RichTextParser label = Label("ab<quad pic=smile size=20 width=1.5 />cd");
            CanvasRenderer sprite = label.m_spriteGraphic.GetComponent<CanvasRenderer>();
            Mesh mesh = sprite.mesh;
            // Vertex order is bottom-left, top-right, bottom-right, top-left, matching triangles
            // (0,1,2) and (1,0,3).
            Assert.Equal(new[] { new Vector3(-160, 30), new Vector3(-130, 50), new Vector3(-130, 30), new Vector3(-160, 50) }, mesh.vertices);
            // smile's rect over the 256x128 texture gives 64/256 = 0.25, 96/256 = 0.375, 32/128 =
            // 0.25 and 64/128 = 0.5.
            Assert.Equal(new[] { new Vector2(0.25f, 0.25f), new Vector2(0.375f, 0.5f), new Vector2(0.375f, 0.25f), new Vector2(0.25f, 0.5f) }, mesh.uv);
            Assert.Equal(new[] { 0, 1, 2, 1, 0, 3 }, mesh.triangles);
            Assert.Equal(256, sprite.texture.width);

            label.text = "<quad pic=a size=20 width=1 />";
            Engine.RunFrame();
            Assert.Same(mesh, sprite.mesh); // each rebuild refills the label's one picture mesh
            // A width-1 quad at the start of the line covers local x -200..-180.
            Assert.Equal(new[] { new Vector3(-200, 30), new Vector3(-180, 50), new Vector3(-180, 30), new Vector3(-200, 50) }, mesh.vertices);
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void UnderLineTagGetsItsLine()
    {
        TestHost.NewPlayer();
        Mesh mesh = Label("x<underLine color=0000ffff >under</underLine>y").GetComponent<CanvasRenderer>().mesh;
        // The count is 1 for x, 17 for the opening colour markup, 5 for under, 8 for the closing
        // markup and 1 for y, plus the line's quad.
        Assert.Equal(1 + 17 + 5 + 8 + 1 + 1, mesh.vertices.Length / 4); // the characters shown, then one line
        // The line sits under the five characters after x (local -180..-80) and rises 2 units from
        // y 50.
        Assert.Equal(new[] { new Vector3(-180, 50), new Vector3(-80, 50), new Vector3(-80, 52), new Vector3(-180, 52) }, mesh.vertices[^4..]);
        Assert.Equal(new Color32(0, 0, 255, 255), mesh.colors32[^1]);
    }

    [Fact]
    public void AtlasSetsASpriteByNameAndLogsAMissingOne()
    {
        TestHost.NewPlayer();
        // SetSprite takes the Image by ref and sets its overrideSprite to the sprite of that name
        // in spriteLists.
        var atlas = ScriptableObject.CreateInstance<UIAtals>();
        atlas.spriteLists.Add(new Sprite { name = "ok" });
        Image image = new GameObject("img").AddComponent<Image>();
        var logs = new List<string>();
        Application.LogCallback onLog = (text, stack, type) => logs.Add(text);
        // The log callback is removed before the asserts, so later tests do not write into logs.
        Application.logMessageReceived += onLog;
        atlas.SetSprite(ref image, "ok");
        atlas.SetSprite(ref image, "gone");
        Application.logMessageReceived -= onLog;
        Assert.Same(atlas.GetSprite("ok"), image.overrideSprite);
        // The missing name is reported through Unity's log with a fixed prefix followed by the
        // name, and the image keeps the ok sprite.
        Assert.Contains("图集没有对应的图片:gone", logs);
    }
}
