// Stand-in for the Unity engine's object model: Object (fake null after Destroy, Instantiate),
// GameObject (hierarchy, activity, components, tags, SendMessage, Find) and the placeholders that
// stand in for the absent scene and prefab content.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        internal bool destroyed;
        string objName = "";

        public virtual string name { get { return objName; } set { objName = value ?? ""; } }
        public int GetInstanceID() { return id; }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        /// <summary>
        /// Equals compares references only, so a destroyed object does not equal null here. Unity's
        /// Equals applies the same destroyed-counts-as-null test as ==.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.ScheduleDestroy(obj, t); }

        /// <summary>A deep copy of a GameObject (the game instantiates GameObjects only).</summary>
        public static Object Instantiate(Object original)
        {
            if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            // The cast throws InvalidCastException for a Component or any other non-GameObject
            // original, which Unity would clone.
            return Cloner.Clone((GameObject)original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            return Cloner.Clone((GameObject)original, position, rotation);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        /// <summary>Stand-in content (scene list, prefab, placeholder or their clones): its unknown children and components are made blank on demand.</summary>
        internal bool blank;
        /// <summary>Set once the game's own code adds one of its scripts: from then on GetComponent answers as Unity does.</summary>
        internal bool scripted;
        /// <summary>A prefab loaded by Resources.Load: outside the scene, no messages.</summary>
        internal bool asset;
        string tagValue = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false) { }

        internal GameObject(string name, bool blank, bool asset)
        {
            this.name = name;
            this.blank = blank;
            this.asset = asset;
            AddInternal(typeof(Transform), false);
            if (!asset) Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get { return tagValue; } set { tagValue = value; } }

        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentValue)
                    if (!t.gameObject.activeSelfValue || t.gameObject.destroyed) return false;
                return !asset;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            bool now = activeInHierarchy;
            if (was && !now) Engine.Deactivated(this);
            if (!was && now) Engine.Activated(this);
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            if (!blank || destroyed || type.IsAbstract && !Placeholders.Concrete.ContainsKey(type)) return null;
            bool gameScript = type.Assembly != typeof(Object).Assembly;
            if (gameScript && scripted) return null;
            return AddInternal(Placeholders.Concrete.TryGetValue(type, out Type t) ? t : type, false);
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T t) return t;
            foreach (Transform child in transform.children.ToArray())
            {
                if (!child.gameObject.activeInHierarchy) continue;
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            bool byGame = !Engine.building && type.Assembly != typeof(Object).Assembly;
            Component c = AddInternal(type, true);
            if (byGame) scripted = true;
            return c;
        }

        internal Component AddInternal(Type type, bool fill)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            if (type == typeof(Transform)) return c;
            if (fill || blank) Placeholders.Fill(c);
            Engine.Added(c);
            return c;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed && Messages.Find(c.GetType(), methodName) != null)
                {
                    received = true;
                    Engine.Guard(() => Messages.Call(c, methodName, value));
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// Any tag string is accepted here and simply compared. Unity throws when the tag is not
        /// defined in the tag manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => !o.destroyed && o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => !o.destroyed && o.tag == tag && o.activeInHierarchy).ToArray();
        }

        /// <summary>The object's place in the hierarchy, "Root/Child/Name".</summary>
        public string Path()
        {
            return transform.parentValue == null ? name : transform.parentValue.gameObject.Path() + "/" + name;
        }
    }

    /// <summary>Calls a script's method by name, private ones included, as SendMessage and Invoke do.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                    .OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
            cache[(type, name)] = m;
            return m;
        }

        internal static bool Call(Component target, string name, object value)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            object result;
            try { result = m.Invoke(target, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (result is System.Collections.IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
            return true;
        }
    }

    /// <summary>Deep copy of a hierarchy as Unity's Instantiate makes it.</summary>
    static class Cloner
    {
        internal static GameObject Clone(GameObject src) { return Clone(src, src.transform.localPosition, src.transform.localRotation); }

        internal static GameObject Clone(GameObject src, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = Copy(src, null, map);
            root.name = src.name + "(Clone)";
            root.transform.localPosition = position;
            root.transform.localRotation = rotation;
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            Engine.Spawned(root);
            return root;
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, src.blank, false) { tag = src.tag };
            go.activeSelfValue = src.activeSelfValue;
            go.scripted = src.scripted;
            map[src] = go;
            Transform t = go.transform, st = src.transform;
            map[st] = t;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            if (parent != null) { t.parentValue = parent; parent.children.Add(t); }
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.owner = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in st.children) Copy(child.gameObject, t, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool stub = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type type = from.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "owner") continue;
                    if (!stub && !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    object v = f.GetValue(from);
                    if (!stub && v != null && !Serialisable(v.GetType())) continue;
                    f.SetValue(to, Remap(v, map));
                }
        }

        static bool Serialisable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serialisable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialisable(t.GetGenericArguments()[0]);
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (v is System.Collections.IList list && v.GetType().IsGenericType)
            {
                var copy = (System.Collections.IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) copy.Add(Remap(e, map));
                return copy;
            }
            return v;
        }
    }

    /// <summary>
    /// Blank stand-ins for the absent scene and prefab content: null public fields of a script are
    /// filled with blank children named after the field; arrays get the count the host registered.
    /// </summary>
    public static class Placeholders
    {
        /// <summary>Element counts of array fields, by "Script.field", as the game's code indexes them.</summary>
        public static readonly Dictionary<string, int> ArrayCounts = new Dictionary<string, int>();
        internal static readonly Dictionary<Type, Type> Concrete = new Dictionary<Type, Type>
        {
            { typeof(Collider), typeof(BoxCollider) },
            { typeof(Renderer), typeof(MeshRenderer) },
        };

        internal static void Fill(Component c)
        {
            if (c.GetType().Assembly == typeof(Object).Assembly) return;
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (typeof(Component).IsAssignableFrom(t) && t.Assembly != typeof(Object).Assembly) continue;
                if (t.IsArray && ArrayCounts.TryGetValue(c.GetType().Name + "." + f.Name, out int n))
                {
                    Array a = Array.CreateInstance(t.GetElementType(), n);
                    for (int i = 0; i < n; i++) a.SetValue(Blank(c, t.GetElementType(), f.Name + i), i);
                    f.SetValue(c, a);
                }
                else if (t == typeof(GameObject) || t == typeof(Material) || typeof(Component).IsAssignableFrom(t))
                {
                    f.SetValue(c, Blank(c, t, f.Name));
                }
            }
        }

        static object Blank(Component owner, Type t, string name)
        {
            if (t == typeof(Texture2D)) return new Texture2D(0, 0) { name = name };
            if (t == typeof(Material)) return new Material { name = name };
            if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) return null;
            GameObject go = Child(owner.gameObject, name);
            if (t == typeof(GameObject)) return go;
            return go.GetComponent(t);
        }

        /// <summary>A blank child made under parent, as the absent content would have held it.</summary>
        public static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name, true, parent.asset);
            go.transform.parentValue = parent.transform;
            parent.transform.children.Add(go.transform);
            return go;
        }

        /// <summary>A blank root object, for the scene list and absent prefabs.</summary>
        public static GameObject Root(string name, bool asset) { return new GameObject(name, true, asset); }
    }
}
