// Stand-in for the engine's UnityEngine.UI.Graphic: a drawn UI element with a colour; raycastTarget says
// whether EventSystem.RaycastAll can hit it. Adding one to a plain object gives it a RectTransform.
// SetVerticesDirty/SetMaterialDirty (both on enabling) mark it for the rebuild a canvas does before drawing,
// here in the graphic's LateUpdate of the frame: UpdateMaterial hands mainTexture to the CanvasRenderer,
// and OnPopulateMesh fills a VertexHelper whose mesh goes to CanvasRenderer.SetMesh.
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

        protected static Texture2D s_WhiteTexture = new Texture2D { name = "white" };
        bool m_VertsDirty, m_MaterialDirty;

        public virtual Texture mainTexture { get { return s_WhiteTexture; } }

        CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }

        protected override void OnEnable() { SetVerticesDirty(); SetMaterialDirty(); }

        public virtual void SetVerticesDirty() { m_VertsDirty = true; }

        public virtual void SetMaterialDirty() { m_MaterialDirty = true; }

        protected virtual void UpdateMaterial() { canvasRenderer.texture = mainTexture; }

        protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }

        /// <summary>No canvas scales the stand-in's UI, so every point is already on a pixel.</summary>
        public Vector2 PixelAdjustPoint(Vector2 point) { return point; }

        void LateUpdate()
        {
            if (m_MaterialDirty) { m_MaterialDirty = false; UpdateMaterial(); }
            if (!m_VertsDirty) return;
            m_VertsDirty = false;
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            var mesh = new Mesh();
            vh.FillMesh(mesh);
            canvasRenderer.SetMesh(mesh);
        }
    }
}
