// Stand-in for the Unity engine's assets and their components: Resources (data files copied beside
// the program; prefabs from the host's prefab list; absent art as blank placeholders), TextAsset,
// Texture2D, Material, Shader, renderers, particle emitters, audio and cameras. Nothing is drawn or
// heard: these keep the values the game sets.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>The data files (Resources/&lt;path&gt;.xml) are copied beside the program.</summary>
        static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Declares what the prefab at path carries (its scripts, tag, named children); built once when first loaded.</summary>
        public static void RegisterPrefab(string path, Action<GameObject> build) { prefabs[path] = build; }

        internal static void Clear() { loaded.Clear(); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type type)
        {
            if (loaded.TryGetValue(path + "|" + type.Name, out Object found)) return found;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Object asset;
            string file = Path.Combine(Folder, path + ".xml");
            if ((type == typeof(Object) || type == typeof(TextAsset)) && File.Exists(file))
                return new TextAsset(File.ReadAllText(file)) { name = name };
            // Where Unity answers null for a path with no asset, an unknown prefab path here still
            // gives a blank placeholder object, and other types a new empty instance.
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                GameObject root = Placeholders.Root(name, true);
                if (prefabs.TryGetValue(path, out Action<GameObject> build))
                {
                    bool was = Engine.building;
                    Engine.building = true;
                    try { build(root); }
                    finally { Engine.building = was; }
                }
                asset = root;
            }
            else if (type == typeof(Texture2D)) asset = new Texture2D(0, 0) { name = name };
            else asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            loaded[path + "|" + type.Name] = asset;
            return asset;
        }

        /// <summary>
        /// Unity's version unloads assets nothing references and returns an AsyncOperation; this
        /// one does nothing and returns nothing.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        readonly string content;
        internal TextAsset(string text) { content = text; }
        public string text { get { return content; } }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public int width { get; private set; }
        public int height { get; private set; }
    }

    public class Shader : Object { }

    public class Material : Object
    {
        public Shader shader { get; set; } = new Shader { name = "Diffuse" };
        public Texture2D mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        bool enabledValue = true;
        Material[] mats = { new Material { name = "material0" }, new Material { name = "material1" } };
        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
        public Material[] materials { get { return mats; } set { mats = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        /// <summary>There is no sound device: a one-shot clip ends as it starts.</summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
        public int cullingMask { get; set; } = -1;
        public float orthographicSize { get; set; } = 1;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        /// <summary>
        /// Unlike Unity, this ignores the camera's transform, rect and projection and treats it as
        /// orthographic at the origin: x = 2 with size 1 on an 800 by 480 screen gives 400 + 2 ×
        /// 240 = 880.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            return new Vector3(Screen.width / 2f + p.x / orthographicSize * Screen.height / 2f, Screen.height / 2f + p.y / orthographicSize * Screen.height / 2f, p.z);
        }
    }
}
