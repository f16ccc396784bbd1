// Stand-in for the Unity engine's physics, kept plain: axis-aligned boxes, a CharacterController
// that is lifted out of solid boxes it sinks into from above, Rigidbody velocity without gravity,
// and trigger enter/exit messages. Not Unity's physics engine.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Treats each collider as an axis-aligned box around its transform, and keeps the pairs that
    /// overlap a trigger in one shared set, so enter and exit messages are sent only when that
    /// state changes.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 Center
        {
            get { return transform.position; }
        }

        internal virtual Vector3 HalfSize
        {
            get { return Vector3.zero; }
        }

        internal Vector3 Min
        {
            get { return Center - HalfSize; }
        }

        internal Vector3 Max
        {
            get { return Center + HalfSize; }
        }

        internal bool Counts
        {
            get { return enabled && !destroyed && gameObject.activeInHierarchy && !gameObject.isPrefab; }
        }

        internal bool OverlapsXZ(Collider other)
        {
            return Min.x < other.Max.x && Max.x > other.Min.x && Min.z < other.Max.z && Max.z > other.Min.z;
        }

        internal bool Overlaps(Collider other)
        {
            return OverlapsXZ(other) && Min.y < other.Max.y && Max.y > other.Min.y;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 Center
        {
            get { return transform.position + center; }
        }

        internal override Vector3 HalfSize
        {
            get { return size * 0.5f; }
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; internal set; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public class CharacterController : Collider
    {
        const float skin = 0.01f;
        public float height = 2f;
        public float radius = 0.5f;
        public Vector3 center;

        public bool isGrounded { get; private set; }

        internal override Vector3 Center
        {
            get { return transform.position + center; }
        }

        internal override Vector3 HalfSize
        {
            get { return new Vector3(radius, height * 0.5f, radius); }
        }

        /// <summary>
        /// Moves, lifts the controller onto the top of a solid box that it sank into from above,
        /// and reports every solid box touched through OnControllerColliderHit.
        /// </summary>
        public void Move(Vector3 motion)
        {
            // Unlike Unity, whose Move sweeps the capsule and stops or slides it at colliders,
            // this stub applies the whole motion first. It then only raises the controller onto
            // boxes whose top it was at or above before moving, and counts it as grounded within
            // 0.01 of a top.
            float bottomBefore = Min.y;
            transform.position += motion;
            isGrounded = false;
            List<Collider> touched = new List<Collider>();
            List<Collider> all = Physics.Colliders();
            foreach (Collider box in all)
            {
                if (box.isTrigger || box.gameObject == gameObject || !OverlapsXZ(box))
                {
                    continue;
                }
                float top = box.Max.y;
                if (Overlaps(box) && bottomBefore >= top - skin)
                {
                    transform.position += new Vector3(0f, top - Min.y, 0f);
                }
                if (System.Math.Abs(Min.y - top) < skin)
                {
                    isGrounded = true;
                    touched.Add(box);
                }
                else if (Overlaps(box))
                {
                    touched.Add(box);
                }
            }
            foreach (Collider box in touched)
            {
                Physics.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = box });
            }
            Physics.AfterMove(gameObject, all);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;

        public void AddForce(Vector3 force)
        {
            velocity += force * (0.02f / mass);
        }
    }

    internal static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static List<Collider> Colliders()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject obj in EngineHost.objects)
            {
                foreach (Component component in obj.components)
                {
                    if (component is Collider collider && collider.Counts)
                    {
                        colliders.Add(collider);
                    }
                }
            }
            return colliders;
        }

        /// <summary>
        /// An overlap that begins between the mover and a trigger box (or any box, when the mover
        /// is a trigger) calls OnTriggerEnter on both objects; one that ends calls OnTriggerExit.
        /// </summary>
        internal static void AfterMove(GameObject mover, List<Collider> all)
        {
            foreach (Collider own in all)
            {
                if (own.gameObject != mover)
                {
                    continue;
                }
                foreach (Collider other in all)
                {
                    if (other.gameObject == mover || !(own.isTrigger || other.isTrigger) || !own.Counts || !other.Counts)
                    {
                        continue;
                    }
                    bool wasTouching = touching.Contains((own, other)) || touching.Contains((other, own));
                    bool nowTouching = own.Overlaps(other);
                    if (nowTouching && !wasTouching)
                    {
                        touching.Add((own, other));
                        Send(mover, "OnTriggerEnter", other);
                        Send(other.gameObject, "OnTriggerEnter", own);
                    }
                    else if (!nowTouching && wasTouching)
                    {
                        touching.Remove((own, other));
                        touching.Remove((other, own));
                        Send(mover, "OnTriggerExit", other);
                        Send(other.gameObject, "OnTriggerExit", own);
                    }
                }
            }
        }

        internal static void Send(GameObject target, string message, object argument)
        {
            foreach (Component component in target.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !target.destroyed)
                {
                    behaviour.Call(message, argument);
                }
            }
        }
    }
}
