// Stand-in for the engine's UnityEngine.EventSystems.EventSystem, Camera and ICanvasRaycastFilter.
// The enabled EventSystem is current. RaycastAll hits every active Graphic with raycastTarget whose
// RectTransform's screen rectangle (see RectTransform) holds the pointer's position and whose object's
// ICanvasRaycastFilters all accept it. Draw order is the hierarchy's, depth first: roots in creation
// order, a parent before its children, siblings in order; the hits come front-most (drawn last) first.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Camera : Behaviour { }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        protected override void OnEnable() { current = this; }

        protected override void OnDisable() { if (current == this) current = null; }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var drawn = new List<Graphic>();
            foreach (GameObject go in GameObject.s_All.ToArray())
                if (go.transform.parent == null) Collect(go.transform, drawn);
            for (int i = drawn.Count - 1; i >= 0; i--)
                if (Hits(drawn[i], eventData.position))
                    raycastResults.Add(new RaycastResult { gameObject = drawn[i].gameObject });
        }

        static void Collect(Transform t, List<Graphic> drawn)
        {
            if (!t.gameObject.activeInHierarchy) return;
            drawn.AddRange(t.gameObject.GetComponents<Graphic>());
            foreach (Transform child in t) Collect(child, drawn);
        }

        static bool Hits(Graphic g, Vector2 point)
        {
            if (!g.isActiveAndEnabled || !g.raycastTarget || !g.rectTransform.screenRect.Contains(point)) return false;
            foreach (ICanvasRaycastFilter f in g.GetComponents<ICanvasRaycastFilter>())
                if (!f.IsRaycastLocationValid(point, null)) return false;
            return true;
        }
    }
}
