// Stand-in for the engine's UnityEngine.UI.Graphic: a drawn UI element with a colour; raycastTarget says
// whether EventSystem.RaycastAll can hit it. Adding one to a plain object gives it a RectTransform.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual bool raycastTarget { get; set; } = true;

        public RectTransform rectTransform
        {
            get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); }
        }
    }
}
