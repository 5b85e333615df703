using UnityEngine;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// A map of totalWidth x totalHeight cut into cells of cellWidth x cellHeight, with layers of boxes.
/// A map point is a map coordinate from (0,0); a num is a cell's (column,row); an index is
/// row * columns + column. A box is registered into every cell its two corners span.
/// </summary>
public class TieldCells
{
	public class Box
	{
		public int id;
	}

	public float totalWidth, totalHeight, cellWidth, cellHeight;

	// Each layer maps a cell index to the boxes in that cell.
	List<Dictionary<int, List<Box>>> layers = new List<Dictionary<int, List<Box>>>();
	int lastBoxId;

	int columns { get { return Mathf.CeilToInt(totalWidth / cellWidth); } }
	int rows { get { return Mathf.CeilToInt(totalHeight / cellHeight); } }

	/// <summary>
	/// Sets the sizes and starts again with one empty layer (layer 0).
	/// </summary>
	public void Init(int totalWidth, int totalHeight, int cellWidth, int cellHeight)
	{
		this.totalWidth = totalWidth;
		this.totalHeight = totalHeight;
		this.cellWidth = cellWidth;
		this.cellHeight = cellHeight;
		layers.Clear();
		newCellLayer();
	}

	public void newCellLayer()
	{
		layers.Add(new Dictionary<int, List<Box>>());
	}

	/// <summary>
	/// Removes every box from every layer; the layers stay.
	/// </summary>
	public void removeAll()
	{
		foreach (var layer in layers)
			layer.Clear();
	}

	/// <summary>
	/// Registers a box with corners a and b into the cells of the layer it covers. Boxes are
	/// numbered 1, 2, 3... in the order they are registered; unregisterBox takes that number.
	/// </summary>
	public Box registerBox(Vector2 a, Vector2 b, int layer)
	{
		var cells = layers[layer];
		Box box = new Box { id = ++lastBoxId };
		HashSet<int> indexs;
		GetCellsList(a, b, out indexs);
		foreach (int index in indexs)
		{
			if (!cells.ContainsKey(index))
				cells[index] = new List<Box>();
			cells[index].Add(box);
		}
		return box;
	}

	public void unregisterBox(int id, int layer)
	{
		foreach (var list in layers[layer].Values)
			list.RemoveAll(box => box.id == id);
	}

	public List<Box> GetBoxListWithIndex(int index, int layer)
	{
		List<Box> list;
		return layers[layer].TryGetValue(index, out list) ? new List<Box>(list) : new List<Box>();
	}

	/// <summary>
	/// The boxes in any of the cells, each once.
	/// </summary>
	public List<Box> GetBoxListWithIndexs(List<int> indexs, int layer)
	{
		return indexs.SelectMany(index => GetBoxListWithIndex(index, layer)).Distinct().ToList();
	}

	/// <summary>
	/// num is set to the cell the point falls in; false when the point is outside the map.
	/// </summary>
	public bool GetCellNumWithMapPoint(Vector2 point, ref Vector2 num)
	{
		num = new Vector2(Mathf.FloorToInt(point.x / cellWidth), Mathf.FloorToInt(point.y / cellHeight));
		return point.x >= 0 && point.y >= 0 && point.x < totalWidth && point.y < totalHeight;
	}

	/// <summary>
	/// False, with index -1, when num is not a cell of the map.
	/// </summary>
	public bool GetCellIndexWithNum(Vector2 num, out int index)
	{
		int column = (int)num.x, row = (int)num.y;
		bool inside = column >= 0 && row >= 0 && column < columns && row < rows;
		index = inside ? row * columns + column : -1;
		return inside;
	}

	public bool GetCellIndexWithMapPoint(Vector2 point, out int index)
	{
		Vector2 num = Vector2.zero;
		index = -1;
		return GetCellNumWithMapPoint(point, ref num) && GetCellIndexWithNum(num, out index);
	}

	/// <summary>
	/// The map point of a cell is its corner nearest (0,0).
	/// </summary>
	public Vector2 GetMapPointWithIndex(int index)
	{
		return GetMapPointWithNum(GetNumWithIndex(index));
	}

	public Vector2 GetMapPointWithNum(Vector2 num)
	{
		return new Vector2(num.x * cellWidth, num.y * cellHeight);
	}

	public Vector2 GetNumWithIndex(int index)
	{
		return new Vector2(index % columns, index / columns);
	}

	/// <summary>
	/// The cells of the map from the cell of one corner to the cell of the other, both included;
	/// false when the rectangle is wholly outside the map.
	/// </summary>
	public bool GetCellsList(Vector2 a, Vector2 b, out HashSet<int> indexs)
	{
		indexs = new HashSet<int>();
		int x0 = Mathf.Max(0, Mathf.FloorToInt(Mathf.Min(a.x, b.x) / cellWidth));
		int x1 = Mathf.Min(columns - 1, Mathf.FloorToInt(Mathf.Max(a.x, b.x) / cellWidth));
		int y0 = Mathf.Max(0, Mathf.FloorToInt(Mathf.Min(a.y, b.y) / cellHeight));
		int y1 = Mathf.Min(rows - 1, Mathf.FloorToInt(Mathf.Max(a.y, b.y) / cellHeight));
		for (int row = y0; row <= y1; row++)
			for (int column = x0; column <= x1; column++)
				indexs.Add(row * columns + column);
		return indexs.Count > 0;
	}

	/// <summary>
	/// The same cells as GetCellsList, each index mapped to itself.
	/// </summary>
	public bool GetCellsDict(Vector2 a, Vector2 b, out Dictionary<int, int> indexs)
	{
		HashSet<int> cells;
		bool found = GetCellsList(a, b, out cells);
		indexs = cells.ToDictionary(index => index);
		return found;
	}
}
