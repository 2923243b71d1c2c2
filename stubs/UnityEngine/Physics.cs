// Stand-in for the Unity physics engine: no overlap detection and no gravity or ground. Rigidbody
// velocity (and forces by their ForceMode) is integrated each fixed step; contacts are reported by
// the host's touch/leave commands and the tests, and delivered as Unity delivers them.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
    }

    /// <summary>A body of unit mass.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode) { velocity += Change(force, mode); }
        public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
        /// <summary>
        /// Torque is added to angularVelocity as it is, with no inertia tensor, whereas Unity
        /// divides it by the body's inertia.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity += Change(torque, mode); }

        Vector3 Change(Vector3 f, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force:
                case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
                default: return f;
            }
        }

        internal void Integrate(float dt)
        {
            Vector3 v = velocity;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            if (v != Vector3.zero) transform.position = transform.position + v * dt;
            Vector3 w = angularVelocity;
            if ((constraints & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0;
            if (w != Vector3.zero) transform.rotation = Quaternion.Euler(w * (dt * 180f / (float)Math.PI)) * transform.rotation;
        }
    }

    public class Collider : Component
    {
        bool enabledValue = true;
        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider { }

    /// <summary>
    /// Only gameObject is offered here; Unity's Collision also carries contacts, collider,
    /// rigidbody and relativeVelocity.
    /// </summary>
    public class Collision
    {
        readonly Collider other;
        internal Collision(Collider other) { this.other = other; }
        public GameObject gameObject { get { return other.gameObject; } }
    }

    public static class Physics
    {
        /// <summary>The rigidbody a collider belongs to: its own object's or its nearest ancestor's.</summary>
        internal static Rigidbody Body(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parentValue)
                foreach (Component c in t.gameObject.components)
                    if (c is Rigidbody rb && !rb.destroyed) return rb;
            return null;
        }

        internal static void Step(float dt)
        {
            foreach (GameObject o in Engine.objects.ToArray())
            {
                if (o.destroyed || !o.activeInHierarchy) continue;
                foreach (Component c in o.components.ToArray())
                    if (c is Rigidbody rb && !rb.destroyed) rb.Integrate(dt);
            }
        }

        /// <summary>Sends OnTrigger/OnCollision + phase to both objects' scripts (disabled ones too) and to their rigidbody owners.</summary>
        internal static void Deliver(GameObject a, GameObject b, string phase)
        {
            if (a.destroyed || b.destroyed) return;
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            // No rigidbody is required for either kind of message here, whereas Unity sends them
            // only when at least one of the two objects has a rigidbody.
            if (ca == null || cb == null || !ca.enabled || !cb.enabled) return;
            bool trigger = ca.isTrigger || cb.isTrigger;
            Send(a, cb, ca, trigger, phase);
            Send(b, ca, cb, trigger, phase);
        }

        static void Send(GameObject target, Collider other, Collider own, bool trigger, string phase)
        {
            Rigidbody mine = Body(target);
            object arg = trigger ? (object)other : new Collision(other);
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
            Notify(target, message, arg);
            if (mine != null && mine.gameObject != target) Notify(mine.gameObject, message, arg);
        }

        static void Notify(GameObject go, string message, object arg)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Engine.Guard(() => Messages.Call(c, message, arg));
        }
    }
}
