using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Plays the Unity player's part: points the save folder, the phone's SIM type and the random
    /// seed, builds the first scene from the scene list, runs frames and takes the player's input.
    /// </summary>
    public static class Player
    {
        /// <summary>The scene the game starts in: its SplashUI and HomepageUI start the game.</summary>
        public const string FirstScene = "HomePage";

        public static void Start(string saveFolder, int simType, int seed)
        {
            Application.persistentDataPath = Path.GetFullPath(saveFolder);
            Phone.Activity.SimType = simType;
            UnityEngine.Random.InitState(seed);
            Engine.Reset();
            SceneList.Register();
            Engine.LoadScene(FirstScene);
            Engine.Frame();
        }

        /// <summary>Runs one command line; answers what it prints.</summary>
        public static string Do(string line)
        {
            string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return "";
            string arg = words.Length > 1 ? words[1] : null;
            switch (words[0])
            {
                case "click":
                    return Click(arg);
                case "wait":
                    Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                    return "";
                case "axis":
                    Input.HorizontalAxis = float.Parse(arg, CultureInfo.InvariantCulture);
                    return "";
                case "touch":
                case "leave":
                    if (words.Length < 3) return "usage: " + words[0] + " A B\n";
                    GameObject a = Active(words[1]), b = Active(words[2]);
                    if (a == null || b == null) return "no active object " + (a == null ? words[1] : words[2]) + "\n";
                    if (words[0] == "touch") Engine.BeginContact(a, b);
                    else Engine.EndContact(a, b);
                    Engine.Frame();
                    return "";
                case "type":
                    // The phone's keyboard: the text goes into the NGUI input, whose label shows it.
                    GameObject input = words.Length < 3 ? null : Active(words[1]);
                    if (input == null) return words.Length < 3 ? "usage: type NAME TEXT\n" : "no active object " + words[1] + "\n";
                    input.GetComponent<UIInput>().value = string.Join(" ", words.Skip(2));
                    input.transform.FindChild("Label").GetComponent<UILabel>().text = input.GetComponent<UIInput>().value;
                    return "";
                case "screen":
                    return Screen();
                default:
                    return "commands: click NAME, wait SECONDS, axis X, touch A B, leave A B, type NAME TEXT, screen\n";
            }
        }

        /// <summary>The active object whose name, or whose path's end ("Parent/Name"), is the one given.</summary>
        public static GameObject Active(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && (o.name == name || ("/" + o.Path()).EndsWith("/" + name)));
        }

        /// <summary>
        /// An NGUI click on the active object of that name. A button that no script has touched yet
        /// is absent scene content: the click goes to every active panel script that takes clicks.
        /// </summary>
        static string Click(string name)
        {
            if (name == null) return "usage: click NAME\n";
            GameObject button = Active(name);
            string result = "";
            if (button != null)
            {
                if (!UICamera.Click(button)) result = name + " does not take clicks now\n";
            }
            else if (Engine.Objects.Any(o => o.name == name || ("/" + o.Path()).EndsWith("/" + name)))
            {
                result = name + " is not on screen\n";
            }
            else
            {
                GameObject absent = Placeholders.Root(name, false);
                foreach (GameObject handler in Engine.Objects.Where(o => o.activeInHierarchy && o.transform.lossyScale.x != 0 && UICamera.Handles(o)).ToArray())
                {
                    absent.transform.parent = handler.transform;
                    UICamera.Click(absent);
                }
                UnityEngine.Object.Destroy(absent);
            }
            Engine.Frame();
            return result;
        }

        /// <summary>The screen as text: every active label (path: text) and sprite (path [sprite name]) on a visible object.</summary>
        public static string Screen()
        {
            var text = new StringBuilder();
            foreach (GameObject o in Engine.Objects)
            {
                if (!o.activeInHierarchy || o.transform.lossyScale.x == 0) continue;
                foreach (UIWidget w in o.GetComponents<UIWidget>())
                {
                    if (!w.enabled) continue;
                    if (w is UILabel label && label.text.Length > 0) text.Append(o.Path()).Append(": ").Append(label.text.Replace("\n", " / ")).Append('\n');
                    if (w is UISprite sprite && sprite.spriteName.Length > 0) text.Append(o.Path()).Append(" [").Append(sprite.spriteName).Append("]\n");
                }
            }
            return text.ToString();
        }
    }
}
