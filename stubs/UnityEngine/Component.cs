// Stand-in for the Unity engine's Component, Behaviour, MonoBehaviour (Invoke, coroutines) and
// Transform (local position, rotation and scale stored exactly; world values derived).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public Rigidbody rigidbody { get { return owner.rigidbody; } }
        public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }
        public Camera camera { get { return owner.camera; } }
        public AudioSource audio { get { return owner.audio; } }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        /// <summary>
        /// Setting enabled here only stores the flag. Unity calls OnEnable or OnDisable on the
        /// script when the value changes, and this stub calls neither.
        /// </summary>
        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines() { Engine.StopCoroutines(this); }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal bool done;
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Vector3 position
        {
            get { return parentValue == null ? localPos : parentValue.TransformPoint(localPos); }
            set { localPos = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentValue == null ? localRot : parentValue.rotation * localRot; }
            set { localRot = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return parentValue == null ? localScl : Vector3.Scale(parentValue.lossyScale, localScl); }
        }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        /// <summary>Setting the parent keeps the world position, rotation and scale, as Unity 4 does.</summary>
        public Transform parent
        {
            get { return parentValue; }
            set
            {
                if (value == parentValue) return;
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                bool wasActive = gameObject.activeInHierarchy;
                if (parentValue != null) parentValue.children.Remove(this);
                parentValue = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
                Vector3 ps = value == null ? Vector3.one : value.lossyScale;
                localScl = new Vector3(ps.x == 0 ? s.x : s.x / ps.x, ps.y == 0 ? s.y : s.y / ps.y, ps.z == 0 ? s.z : s.z / ps.z);
                bool nowActive = gameObject.activeInHierarchy;
                if (wasActive && !nowActive) Engine.Deactivated(gameObject);
                if (!wasActive && nowActive) Engine.Activated(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }

        /// <summary>A direct child by name, inactive ones included; on stand-in content a missing child is made blank.</summary>
        public Transform FindChild(string name)
        {
            // Names are compared whole, so a name containing '/' never matches here, whereas
            // Unity's Transform.FindChild follows such a name as a path down the hierarchy.
            foreach (Transform c in children)
                if (c.gameObject.name == name && !c.gameObject.destroyed) return c;
            if (!gameObject.blank || gameObject.destroyed) return null;
            return Placeholders.Child(gameObject, name).transform;
        }

        /// <summary>
        /// On a blank object, an index past the end first pads the list with blank children named
        /// "Child" plus their position (index 3 with one child adds Child1, Child2 and Child3),
        /// where Unity would throw. On other objects, the list indexer throws
        /// ArgumentOutOfRangeException rather than Unity's out-of-bounds exception.
        /// </summary>
        public Transform GetChild(int index)
        {
            while (gameObject.blank && index >= children.Count) Placeholders.Child(gameObject, "Child" + children.Count);
            return children[index];
        }

        public void Translate(Vector3 v) { Translate(v, Space.Self); }
        public void Translate(Vector3 v, Space space) { position = position + (space == Space.Self ? rotation * v : v); }

        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
        public void Rotate(Vector3 euler, Space space)
        {
            if (space == Space.Self) localRot = localRot * Quaternion.Euler(euler);
            else rotation = Quaternion.Euler(euler) * rotation;
        }
        public void Rotate(float x, float y, float z, Space space) { Rotate(new Vector3(x, y, z), space); }
    }
}
