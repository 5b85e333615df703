// Stand-in for the engine's physics components: plain data, no simulation. The host delivers a contact
// message as the engine would, e.g. go.SendMessage("OnTriggerEnter", otherCollider).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D { }

    /// <summary>A contact with another object's collider.</summary>
    public class Collision
    {
        readonly Collider m_Collider;
        public Collision(Collider collider) { m_Collider = collider; }
        public Collider collider { get { return m_Collider; } }
        public GameObject gameObject { get { return m_Collider.gameObject; } }
    }

    public class Collision2D
    {
        readonly Collider2D m_Collider;
        public Collision2D(Collider2D collider) { m_Collider = collider; }
        public Collider2D collider { get { return m_Collider; } }
        public GameObject gameObject { get { return m_Collider.gameObject; } }
    }

    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
}
