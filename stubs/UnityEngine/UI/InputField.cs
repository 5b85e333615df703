// Stand-in for the engine's UnityEngine.UI.Selectable and InputField: the base of the game's text editor;
// no input is taken.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour { }

    public class InputField : Selectable { }
}
