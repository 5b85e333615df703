/*
 * Drives TieldCells from Lua to check how map points, cell numbers (column, row) and cell indexes
 * convert into one another. It also checks how boxes register into the cells they cover on a given
 * layer, and how rectangles are clamped to the map. A further check drives LandTiledMap's tile
 * style setup. Cells builds a new runtime with a 10x10 grid in global c and returns the chunk's
 * results: numbers come back as doubles and collections as the C# types the wraps return.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>J38: TieldCells and LandTiledMap driven from Lua through their wraps.</summary>
public class TileMapTests
{
    // A 1000x500 map of 100x50 cells (10 columns, 10 rows) in global c; the chunk's results come back.
    static object[] Cells(string chunk, int width = 1000)
    {
        // Width is a parameter so that a test can make the last column partial.
        return TestHost.Lua().DoString("c = TieldCells.New() c:Init(" + width + ", 500, 100, 50)\n" + chunk);
    }

    static List<TieldCells.Box> Boxes(object o) { return (List<TieldCells.Box>)o; }

    [Fact]
    public void J38_CellsAndLandMapFromLua()
    {
        object[] r = Cells(@"
local okn, num = c:GetCellNumWithMapPoint({x = 250, y = 120}, nil)
local oki, index = c:GetCellIndexWithMapPoint({x = 250, y = 120}, nil)
local back, corner = c:GetNumWithIndex(index), c:GetMapPointWithIndex(index)
local box = c:registerBox({x = 150, y = 20}, {x = 320, y = 60}, 0)
local in1, in13, in4 = c:GetBoxListWithIndex(1, 0), c:GetBoxListWithIndex(13, 0), c:GetBoxListWithIndex(4, 0)
c:unregisterBox(1, 0)
local _, cells = c:GetCellsList({x = 150, y = 20}, {x = 320, y = 60}, nil)
local _, dict = c:GetCellsDict({x = 150, y = 20}, {x = 320, y = 60}, nil)
local out, outIndex = c:GetCellIndexWithMapPoint({x = 1200, y = 10}, nil)
return okn, num.x, num.y, oki, index, back.x, back.y, corner.x, corner.y, box, in1, in13, in4,
  c:GetBoxListWithIndex(13, 0), cells, dict, out, outIndex");
        // Point (250, 120) is column 250/100 = 2 and row 120/50 = 2.4, floored to 2. Its index is
        // 2*10+2 = 22, and that cell's corner is (200, 100).
        Assert.Equal(new object[] { true, 2.0, 2.0, true, 22.0, 2.0, 2.0, 200.0, 100.0 }, r[..9]);
        // The box (150, 20)-(320, 60) spans columns 1..3 and rows 0..1, so cells 1 and 13 list it
        // and cell 4 does not.
        Assert.Same(r[9], Assert.Single(Boxes(r[10])));
        Assert.Same(r[9], Assert.Single(Boxes(r[11])));
        Assert.Empty(Boxes(r[12]));
        // After unregisterBox(1, 0), cell 13 is empty too.
        Assert.Empty(Boxes(r[13]));
        // Those same columns 1..3 and rows 0..1 give indexes 1, 2, 3, 11, 12 and 13.
        Assert.Equal(new[] { 1, 2, 3, 11, 12, 13 }, (HashSet<int>)r[14]);
        Assert.Equal(new[] { 1, 2, 3, 11, 12, 13 }, ((Dictionary<int, int>)r[15]).Keys);
        // (1200, 10) lies past the 1000-wide map, so it yields false and -1.
        Assert.Equal(new object[] { false, -1.0 }, r[16..]);

        LuaState L = TestHost.Lua();
        // Styles are added as 3, 1 and 2.5, and level 3 is ignored. Init reports each remaining
        // style to both callbacks, with 2.5 read as 2, and the ignore list keeps the very List
        // object that was passed in.
        L.DoString(@"function land(map, levels)
  local made = {}
  map:AddTieldTypeSytle(3, 'rock') map:AddTieldTypeSytle(1, 'grass') map:AddTieldTypeSytle(2.5, 'sand')
  map.ignoreTieldLevels = levels
  map.OnCreateAsset = function(t, s) made[#made + 1] = t .. s end
  map.OnCreateAsset2 = function(t, s) made[#made + 1] = '2:' .. t .. s end
  map:Init()
  return table.concat(made, ' '), map:TieldTypeSytle(2), map:TieldTypeSytle(9), map.ignoreTieldLevels == levels
end");
        var map = new GameObject("land").AddComponent<LandTiledMap>();
        Assert.Equal(new object[] { "1grass 2:1grass 2sand 2:2sand", "sand", null, true },
            L.GetFunction("land").Call(map, new List<int> { 3 }));
    }

    [Fact]
    public void PointsOnTheFarEdgeOrBelowZeroAreOutside()
    {
        // x = totalWidth is past the last cell; -1 floors to column -1 (not truncated to 0).
        Assert.Equal(new object[] { false, -1.0, false, -1.0, false, -1.0 }, Cells(@"
local a, i = c:GetCellIndexWithMapPoint({x = 1000, y = 0}, 0)
local b, n = c:GetCellNumWithMapPoint({x = -1, y = 0}, 0)
local d, j = c:GetCellIndexWithNum({x = 10, y = 0}, 0)
return a, i, b, n.x, d, j"));
    }

    [Fact]
    public void PartCellAtTheEdgeCounts()
    {
        // 1050 wide: 11 columns, the last one half a cell.
        Assert.Equal(new object[] { true, 21.0, 10.0, 1.0 }, Cells(@"
local ok, i = c:GetCellIndexWithMapPoint({x = 1040, y = 60}, 0)
local n = c:GetNumWithIndex(i)
return ok, i, n.x, n.y", 1050));
    }

    [Fact]
    public void RectangleIsClampedToTheMapAndTakesCornersInAnyOrder()
    {
        object[] r = Cells(@"
local a, s = c:GetCellsList({x = 950, y = 480}, {x = 1500, y = -100}, 0)
local b, far = c:GetCellsList({x = -50, y = -50}, {x = -1, y = -1}, 0)
return a, s, b, far");
        Assert.Equal(true, r[0]);
        Assert.Equal(new[] { 9, 19, 29, 39, 49, 59, 69, 79, 89, 99 }, new SortedSet<int>((HashSet<int>)r[1]));
        Assert.Equal(false, r[2]);
        Assert.Empty((HashSet<int>)r[3]);
    }

    [Fact]
    public void LayersKeepTheirOwnBoxesAndIndexsListsEachBoxOnce()
    {
        LuaState L = TestHost.Lua();
        // newCellLayer adds layer 1, and the box (0, 0)-(150, 10) on it covers cells 0 and 1.
        // GetBoxListWithIndexs still lists it once, layer 0 stays empty, and registering on layer
        // 2 fails inside pcall.
        L.DoString(@"c = TieldCells.New() c:Init(1000, 500, 100, 50) c:newCellLayer()
function boxes(cells)
  local a = c:registerBox({x = 0, y = 0}, {x = 150, y = 10}, 1)
  local ok, err = pcall(c.registerBox, c, {x = 0, y = 0}, {x = 1, y = 1}, 2)
  return a, c:GetBoxListWithIndexs(cells, 1), c:GetBoxListWithIndex(0, 0), ok, err
end");
        object[] r = L.GetFunction("boxes").Call(new List<int> { 0, 1, 2 });
        Assert.Same(r[0], Assert.Single(Boxes(r[1])));
        Assert.Empty(Boxes(r[2]));
        Assert.Equal(false, r[3]);
    }

    [Fact]
    public void RemoveAllEmptiesEveryCell()
    {
        // A box covering the whole map is registered and then removeAll runs, so even the last
        // cell, 99, must be empty.
        Assert.Empty(Boxes(Cells(@"c:registerBox({x = 0, y = 0}, {x = 999, y = 499}, 0) c:removeAll()
return c:GetBoxListWithIndex(99, 0)")[0]));
    }
}
