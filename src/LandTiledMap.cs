using System.Linq;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// A land map: each tile type (a level of the land) has a style name; Init asks Lua to create the
/// assets of every styled type, in ascending type order, except the levels in ignoreTieldLevels.
/// </summary>
public class LandTiledMap : LuaTiledMap
{
	// Called with (type, style) for each type Init creates; either may be left unset.
	public LuaFunction OnCreateAsset;
	public LuaFunction OnCreateAsset2;
	public List<int> ignoreTieldLevels = new List<int>();

	Dictionary<int, string> styles = new Dictionary<int, string>();

	public void Init()
	{
		foreach (var style in styles.OrderBy(s => s.Key))
		{
			if (ignoreTieldLevels.Contains(style.Key))
				continue;
			if (OnCreateAsset != null)
				OnCreateAsset.Call(style.Key, style.Value);
			if (OnCreateAsset2 != null)
				OnCreateAsset2.Call(style.Key, style.Value);
		}
	}

	/// <summary>
	/// A later style for the same type replaces the earlier one.
	/// </summary>
	public void AddTieldTypeSytle(int type, string style)
	{
		styles[type] = style;
	}

	/// <summary>
	/// Null when the type has no style.
	/// </summary>
	public string TieldTypeSytle(int type)
	{
		string style;
		styles.TryGetValue(type, out style);
		return style;
	}
}
