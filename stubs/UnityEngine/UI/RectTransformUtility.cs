// Stand-in for the engine's Bounds and RectTransformUtility. A screen point maps into a RectTransform's
// space by inverting its placement on the screen (see RectTransform; no rotation, so no camera is needed).
namespace UnityEngine
{
    public struct Bounds
    {
        Vector3 m_Min, m_Max;

        public Bounds(Vector3 center, Vector3 size) { m_Min = center - size / 2; m_Max = center + size / 2; }

        public Vector3 min { get { return m_Min; } }
        public Vector3 size { get { return m_Max - m_Min; } }

        public void Encapsulate(Vector3 p)
        {
            m_Min = new Vector3(Mathf.Min(m_Min.x, p.x), Mathf.Min(m_Min.y, p.y), Mathf.Min(m_Min.z, p.z));
            m_Max = new Vector3(Mathf.Max(m_Max.x, p.x), Mathf.Max(m_Max.y, p.y), Mathf.Max(m_Max.z, p.z));
        }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector2 o = rect.ToScreen(Vector2.zero), s = rect.ToScreen(Vector2.one) - o;
            localPoint = new Vector2((screenPoint.x - o.x) / s.x, (screenPoint.y - o.y) / s.y);
            return true;
        }
    }
}
