// Stand-in for the Unity engine: plain box physics in x and y, with bodies, colliders, triggers and collisions.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        Acceleration
    }

    public class Rigidbody : Component
    {
        Vector3 velocity;
        Vector3 acceleration;

        public float drag;
        public bool useGravity = true;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            acceleration = acceleration + force;
        }

        public void Sleep()
        {
            velocity = new Vector3();
        }

        internal void Move(float deltaTime)
        {
            if (useGravity)
            {
                acceleration.y -= 9.81f;
            }
            velocity = (velocity + acceleration * deltaTime) * Mathf.Clamp(1f - drag * deltaTime, 0f, 1f);
            acceleration = new Vector3();
            transform.position = transform.position + velocity * deltaTime;
        }

        internal void Land(Collider own, Collider ground)
        {
            float top = ground.transform.position.y + ground.size.y / 2f;
            float bottom = own.transform.position.y - own.size.y / 2f;
            transform.Translate(0f, top - bottom, 0f);
            velocity = new Vector3();
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal Rigidbody body
        {
            get
            {
                for (Transform current = transform; current != null; current = current.parent)
                {
                    if (current.GetComponent<Rigidbody>() is Rigidbody found)
                    {
                        return found;
                    }
                }
                return null;
            }
        }

        internal bool Touches(Collider other)
        {
            Vector3 distance = transform.position - other.transform.position;
            return Mathf.Abs(distance.x) <= (size.x + other.size.x) / 2f && Mathf.Abs(distance.y) <= (size.y + other.size.y) / 2f;
        }
    }

    public class Collision
    {
        public Collider collider { get; }

        internal Collision(Collider collider)
        {
            this.collider = collider;
        }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }

        public Component other
        {
            get { return collider; }
        }
    }

    public static class Physics
    {
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// Unity's IgnoreLayerCollision also takes an ignore flag that can re-enable a pair; this
        /// stub has none, so a pair stays ignored until Reset clears the set.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignoredLayers.Add((layer1, layer2));
            ignoredLayers.Add((layer2, layer1));
        }

        internal static void Reset()
        {
            ignoredLayers.Clear();
            touching.Clear();
        }

        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody body in Engine.Active<Rigidbody>())
            {
                body.Move(deltaTime);
            }
            List<Collider> colliders = Engine.Active<Collider>();
            List<Rigidbody> bodies = colliders.ConvertAll(collider => collider.body);
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    Rigidbody bodyA = bodies[i];
                    Rigidbody bodyB = bodies[j];
                    if (bodyA == bodyB || ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer)) || !a.Touches(b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    bool first = !touching.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        // Trigger contacts raise only OnTriggerEnter here, while Unity also raises
                        // OnTriggerStay and OnTriggerExit; likewise this stub never raises
                        // OnCollisionExit.
                        if (first)
                        {
                            Send(a, bodyA, "OnTriggerEnter", b);
                            Send(b, bodyB, "OnTriggerEnter", a);
                        }
                        continue;
                    }
                    // Unity pushes overlapping boxes apart along the shallowest overlap; this stub
                    // always lifts the moving box onto the top of a body-less collider and zeroes
                    // its velocity, whichever side it hit, and pushes two moving bodies nowhere.
                    if (bodyA == null)
                    {
                        bodyB.Land(b, a);
                    }
                    else if (bodyB == null)
                    {
                        bodyA.Land(a, b);
                    }
                    string message = first ? "OnCollisionEnter" : "OnCollisionStay";
                    Send(a, bodyA, message, new Collision(b));
                    Send(b, bodyB, message, new Collision(a));
                }
            }
            touching = now;
        }

        static void Send(Collider collider, Rigidbody body, string message, object argument)
        {
            Engine.Send(collider.gameObject, message, argument);
            if (body != null && body.gameObject != collider.gameObject)
            {
                Engine.Send(body.gameObject, message, argument);
            }
        }
    }
}
