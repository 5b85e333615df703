// Stand-in for the engine's Renderer, SkinnedMeshRenderer and Material: a renderer holds its materials, a
// material keeps the float properties set on it (an unset one reads 0). Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { m_Floats[name] = value; }

        public float GetFloat(string name)
        {
            float value;
            m_Floats.TryGetValue(name, out value);
            return value;
        }
    }

    public class Renderer : Component
    {
        public Material[] materials { get; set; } = new Material[0];
    }

    public class SkinnedMeshRenderer : Renderer { }
}
