// Stand-in for the engine's 2D physics, kept plain: every collider is an axis-aligned box, dynamic
// bodies fall and are pushed out of solid colliders, and overlaps send the trigger and collision
// messages.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        /// <summary>The body on this object or the nearest parent that has one.</summary>
        internal Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() != null) return t.GetComponent<Rigidbody2D>();
                return null;
            }
        }

        internal bool OnStaticBody => attachedRigidbody == null || attachedRigidbody.bodyType == RigidbodyType2D.Static;

        internal Vector2 Min => Center - Half;
        internal Vector2 Max => Center + Half;
        Vector2 Center => transform.position;
        Vector2 Half => new Vector2(System.Math.Abs(size.x * transform.lossyScale.x) / 2, System.Math.Abs(size.y * transform.lossyScale.y) / 2);
    }

    public class BoxCollider2D : Collider2D { }

    public class CapsuleCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class LayerMask
    {
        /// <summary>The engine's built-in layers, then the game's, numbered as first named.</summary>
        static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            // An unknown name is added here and gets a new number; the engine returns -1 for a
            // name that no layer has.
            if (!layers.Contains(layerName)) layers.Add(layerName);
            return layers.IndexOf(layerName);
        }
    }

    internal static class Physics2D
    {
        const float Touch = 0.001f;
        static List<(Collider2D a, Collider2D b, bool trigger)> touching = new List<(Collider2D, Collider2D, bool)>();

        internal static void Step(float dt)
        {
            if (dt == 0) return;
            List<Collider2D> colliders = new List<Collider2D>();
            List<Rigidbody2D> bodies = new List<Rigidbody2D>();
            foreach (GameObject go in Engine.objects)
            {
                if (!go.activeInHierarchy) continue;
                // Only the first Collider2D of each object takes part, where the engine simulates
                // every collider an object has.
                if (go.GetComponent<Collider2D>() is Collider2D c && c.enabled) colliders.Add(c);
                if (go.GetComponent<Rigidbody2D>() is Rigidbody2D rb) bodies.Add(rb);
            }
            foreach (Rigidbody2D rb in bodies) Move(rb, dt);
            // Dynamic bodies are pushed out only from non-dynamic solid colliders, so two dynamic
            // bodies pass through each other, unlike in the engine.
            foreach (Collider2D a in colliders)
                if (!a.isTrigger && a.attachedRigidbody?.bodyType == RigidbodyType2D.Dynamic)
                    foreach (Collider2D b in colliders)
                        if (!b.isTrigger && b.attachedRigidbody?.bodyType != RigidbodyType2D.Dynamic) PushOut(a, b);
            Contacts(colliders);
        }

        static void Move(Rigidbody2D rb, float dt)
        {
            if (rb.bodyType == RigidbodyType2D.Static) return;
            if (rb.bodyType == RigidbodyType2D.Dynamic) rb.velocity.y -= 9.81f * rb.gravityScale * dt;
            Vector3 p = rb.transform.position;
            rb.transform.position = new Vector3(p.x + rb.velocity.x * dt, p.y + rb.velocity.y * dt, p.z);
        }

        /// <summary>Moves a's body out along the shallower axis and takes away its speed into b.</summary>
        static void PushOut(Collider2D a, Collider2D b)
        {
            float left = a.Max.x - b.Min.x, right = b.Max.x - a.Min.x, down = a.Max.y - b.Min.y, up = b.Max.y - a.Min.y;
            float dx = left < right ? -left : right, dy = down < up ? -down : up;
            if (left <= 0 || right <= 0 || down <= 0 || up <= 0) return;
            Rigidbody2D rb = a.attachedRigidbody;
            Vector3 p = rb.transform.position;
            if (System.Math.Abs(dx) < System.Math.Abs(dy))
            {
                rb.transform.position = new Vector3(p.x + dx, p.y, p.z);
                if (rb.velocity.x * dx < 0) rb.velocity.x = 0;
            }
            else
            {
                rb.transform.position = new Vector3(p.x, p.y + dy, p.z);
                if (rb.velocity.y * dy < 0) rb.velocity.y = 0;
            }
        }

        /// <summary>Pairs with a moving body that start to overlap (touching counts) get the enter
        /// messages; trigger pairs that stop, or lose a side, get OnTriggerExit2D.</summary>
        static void Contacts(List<Collider2D> colliders)
        {
            var now = new List<(Collider2D a, Collider2D b, bool trigger)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D body = a.attachedRigidbody;
                    if ((a.OnStaticBody && b.OnStaticBody) || (body != null && body == b.attachedRigidbody) || !Overlap(a, b)) continue;
                    now.Add((a, b, a.isTrigger || b.isTrigger));
                }
            // Only trigger pairs get exit messages, and no Stay message is ever sent; the engine
            // also sends OnCollisionExit2D and the Stay messages.
            foreach (var pair in touching)
                if (pair.trigger && !now.Contains(pair))
                {
                    Tell(pair.a, "OnTriggerExit2D", pair.b);
                    Tell(pair.b, "OnTriggerExit2D", pair.a);
                }
            var before = touching;
            touching = now;
            foreach (var pair in now)
            {
                if (before.Contains(pair)) continue;
                if (pair.trigger)
                {
                    Tell(pair.a, "OnTriggerEnter2D", pair.b);
                    Tell(pair.b, "OnTriggerEnter2D", pair.a);
                }
                else
                {
                    Tell(pair.a, "OnCollisionEnter2D", new Collision2D { gameObject = pair.b.gameObject });
                    Tell(pair.b, "OnCollisionEnter2D", new Collision2D { gameObject = pair.a.gameObject });
                }
            }
        }

        static bool Overlap(Collider2D a, Collider2D b) => a.Min.x <= b.Max.x + Touch && b.Min.x <= a.Max.x + Touch
            && a.Min.y <= b.Max.y + Touch && b.Min.y <= a.Max.y + Touch;

        /// <summary>To the scripts on the collider's object and, when it is another, on its body's.</summary>
        static void Tell(Collider2D self, string message, object other)
        {
            Send(self.gameObject, message, other);
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) Send(body.gameObject, message, other);
        }

        static void Send(GameObject go, string message, object other)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour script) script.Send(message, other);
        }
    }
}

namespace UnityEngine.Tilemaps
{
    public class TilemapCollider2D : Collider2D { }
}
