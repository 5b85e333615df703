using UnityEngine;

/// <summary>
/// Base of the tile maps whose tiles Lua creates (LandTiledMap). Nothing reaches it through a wrap.
/// </summary>
public class LuaTiledMap : MonoBehaviour
{
}
