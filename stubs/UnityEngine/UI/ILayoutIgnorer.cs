// Stand-in for the engine's UnityEngine.UI.ILayoutIgnorer: a component that asks layouts to skip its object.
namespace UnityEngine.UI
{
    public interface ILayoutIgnorer
    {
        bool ignoreLayout { get; }
    }
}
