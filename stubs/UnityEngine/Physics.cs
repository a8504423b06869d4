// Stand-in for the Unity engine: plain physics. Bodies move by their velocity and gravity, a floor
// at y 0 holds them and character controllers, and boxes that newly overlap get their messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Step()
        {
            List<GameObject> live = Host.Live().ToList();
            foreach (Rigidbody body in live.SelectMany(g => g.components.OfType<Rigidbody>()).Where(b => !b.isKinematic))
            {
                if (body.useGravity)
                    body.velocity += gravity * Time.deltaTime;
                if (body.velocity == Vector3.zero)
                    continue;
                Vector3 p = body.transform.position + body.velocity * Time.deltaTime;
                if (p.y < 0)
                {
                    p.y = 0;
                    body.velocity.y = 0;
                }
                body.transform.position = p;
            }

            // OnTriggerEnter when either is a trigger, else OnCollisionEnter; both sides, once a contact
            List<Collider> colliders = live.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Overlap(colliders[i], colliders[j]))
                        touching.Add((colliders[i], colliders[j]));
            // Two plain colliders with no Rigidbody on either object still get these messages
            // here; Unity sends none for such a pair.
            foreach (var (a, b) in touching.Where(pair => !contacts.Contains(pair)))
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Host.Send(a.gameObject, "OnTriggerEnter", b);
                    Host.Send(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Host.Send(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
                    Host.Send(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
                }
            }
            contacts = touching;
        }

        // axis-aligned boxes of the colliders' sizes around their objects' positions
        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) / 2;
            return System.Math.Abs(d.x) < s.x && System.Math.Abs(d.y) < s.y && System.Math.Abs(d.z) < s.z;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;

        // a force for one physics step of 0.02 s on a mass of 1
        public void AddForce(Vector3 force) => velocity += force * 0.02f;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class BoxCollider : Collider { }

    public class CharacterController : Collider
    {
        public CharacterController() { size = new Vector3(1, 2, 1); }

        public bool isGrounded { get; private set; }

        /// <summary>
        /// Returns nothing where Unity's Move returns CollisionFlags. Only the floor at y 0 stops
        /// the motion, not other colliders.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded)
                p.y = 0;
            transform.position = p;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        internal Collision(GameObject other) { gameObject = other; }
    }
}
