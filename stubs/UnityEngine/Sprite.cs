// Stand-in for the engine's Sprite, Texture and Texture2D: plain assets with a name and, for textures,
// a size. A bundle entry asked for as a Sprite gives a Sprite named after the entry; nothing is drawn.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture { }
}
