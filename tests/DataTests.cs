/*
 * Runs the Lua-facing data helpers: ByteData bit operations, ByteDatas and ByteDatasList
 * containers with file and base64 round trips, and VarintStream writes read back in order. It also
 * checks the WordNode trie and FilterSet in C#, and HandlerEvent's static codes from both sides.
 * Run prepends a p() collector to each chunk, so a whole scenario is checked as one space-joined
 * string.
 */
using System.IO;
using Xunit;

public class DataTests
{
    // Runs a chunk and gives its values joined by spaces.
    static string Run(LuaInterface.LuaState L, string chunk)
    {
        // select('#', ...) counts nil arguments too, so a nil shows up as "nil" in the output.
        // Every value passes through tostring, so floats keep their ".0".
        return (string)L.DoString("local o = {} local function p(...) for i = 1, select('#', ...) do o[#o+1] = tostring((select(i, ...))) end end\n" + chunk + "\nreturn table.concat(o, ' ')")[0];
    }

    [Fact]
    public void ByteDataByteDatasAndListFromLua()
    {
        var L = TestHost.Lua();
        // Backslashes become slashes so the path can sit inside a single-quoted Lua string.
        string path = Path.Combine(TestHost.Root, "bd.bin").Replace('\\', '/');
        // Trace: byte 1 is set to 0xA5 = 165, whose bit 0 is set and bit 1 is not. Set(4, 3, 5)
        // puts 5 (101) into the 3 bits from bit 4: 10100101 becomes 11010101 = 213, and Value(4,
        // 3) reads 5 back. And 0x0F gives 5, and Or 0x30 gives 53. Byte 0 is still 0.
        // SetBytes('\7\8') replaces the bytes while keeping index 0, which gives 7; index 1 gives
        // 8.
        Assert.Equal("165 true false 213 5 5 53 0 7 8", Run(L, @"
local b = ByteData.New('\0\0\0', 1)
b:Set(0xA5) p(b:Value(), b:Test(0), b:Test(1))
b:Set(4, 3, 5) p(b:Value(), b:Value(4, 3))
b:And(0x0F) p(b:Value()) b:Or(0x30) p(b:Value())
b:SetIndex(0) p(b:Value()) b:SetBytes('\7\8') p(b:Value()) b:SetIndex(1) p(b:Value())"));
        Assert.Equal("4 19 9 6 3 19 true 9 false 9 true 19 6 0 0 1 2 2 5 0", Run(L, @"
d = ByteDatas.New(4)
d:fillData(3) d[1]:Or(0x10) d[2] = ByteData.New('\9', 0) d.this[3] = ByteData.New('\6', 0)
p(d.Length, d[1]:Value(), d.this[2]:Value(), d:GetByteData(3):Value(), d[0]:Value())
local bytes = d:GetBytes() p(bytes[1])
local e = ByteDatas.New(4) p(e:FromBytes(bytes), e[2]:Value(), e:FromBytes('\1\2'), e[2]:Value())
d:SaveBytesToFile('" + path + @"')
local h = io.open('" + path + @"', 'rb') p(e:FromBytes(h:read('a'))) h:close() p(e[1]:Value(), e[3]:Value())
d:SaveToBase64()
local l = ByteDatasList.New(2)
p(l.Length, l:newByteDatas(), l:newByteDatas(), l.Length, l[1].Length)
l[1][0] = ByteData.New('\5', 0) p(l.this[1][0]:Value(), l:GetByteDatas(0)[0]:Value())"));
        // SaveToBase64 fills the base64 field; the line after decodes it and gets back 3, 19, 9,
        // 6.
        string text = ((ByteDatas)L.DoString("return d")[0]).base64;
        Assert.Equal("AxMJBg==", text);
        Assert.Equal("3 19 9 6", Run(L, "local g = ByteDatas.New(4) g:FromBase64('" + text + "') p(g[0]:Value(), g[1]:Value(), g[2]:Value(), g[3]:Value())"));
    }

    [Fact]
    public void VarintStreamWritesThenReadsBackFromLua()
    {
        var L = TestHost.Lua();
        // 251 written as an 8-bit value reads back as -5 (251 - 256). The 8- and 16-bit reads come
        // back as floats. 9007199254740993 is 2^53 + 1, so the == checks show that 64-bit values
        // keep exact integers. The empty string round trips as "[]".
        Assert.Equal("5.0 -5.0 -300.0 32767.0 -2147483648 123456 true true true héllo []", Run(L, @"
local s = IO.VarintStream.New()
s:writeVarint8(5) s:writeVarint8(251) s:writeVarint16(-300) s:writeVarint16(32767) s:writeVarint32(-2147483648) s:writeVarint32(123456)
s:writeVarint64(9007199254740993) s:writeVarint64(-9007199254740993) s:writeVarint64(math.mininteger) s:writeVarintString('héllo') s:writeVarintString('')
p(s:readVarint8(), s:readVarint8(), s:readVarint16(), s:readVarint16(), s:readVarint32(), s:readVarint32())
p(s:readVarint64() == 9007199254740993, s:readVarint64() == -9007199254740993, s:readVarint64() == math.mininteger, s:readVarintString(), '[' .. s:readVarintString() .. ']')"));
    }

    [Fact]
    public void WordNodeFilterSetAndHandlerEventCodesFromLua()
    {
        var root = new WordNode(0, false);
        foreach (string w in new[] { "abc", "ab", "abd" })
        {
            WordNode n = root;
            // The flag passed for a word's last character marks that node. Adding "ab" after "abc"
            // sets IsLast on the existing b node, and adding "abd" passes false there without
            // clearing it.
            for (int i = 0; i < w.Length; i++) n = n.AddIfNoExist(w[i], i == w.Length - 1);
        }
        WordNode b = root.queryNode('a').queryNode('b');
        Assert.True(b.IsLast);
        Assert.True(b.queryNode('c').IsLast && b.queryNode('d').IsLast);
        Assert.Null(b.queryNode('e'));
        Assert.False(root.queryNode('a').IsLast);

        var set = new FilterSet();
        // 65535 is kept like a small value; 36 is never added.
        set.add(100); set.add(101); set.add(65535);
        set.remove(100);
        Assert.False(set.contains(100));
        Assert.True(set.contains(101) && set.contains(65535));
        Assert.False(set.contains(36));

        var L = TestHost.Lua();
        try
        {
            // Assigning 9.7 from Lua stores 9 in the static int, as the C# assert right after
            // shows.
            Assert.Equal("0 4 6 9", Run(L, "p(HandlerEvent.SCROLLVIEW_BEGIN_DRAG, HandlerEvent.TABLEVIEW_TOUCHED, HandlerEvent.TABLEVIEW_CELL_RECYCLE) HandlerEvent.SCROLLVIEW_DROP = 9.7 p(HandlerEvent.SCROLLVIEW_DROP)"));
            Assert.Equal(9, HandlerEvent.SCROLLVIEW_DROP);
        }
        finally { HandlerEvent.SCROLLVIEW_DROP = 1; }
    }
}
