// Stand-in for NGUI 3's click path: UIButtonMessage, UIEventListener and the click that UICamera
// sends to the object under the finger. The absent scene held the buttons' wiring; a button with
// none of its own goes, as its UIButtonMessage would have, to the nearest handling ancestor.
using System.Linq;
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName = "";

    void OnClick()
    {
        GameObject to = target == null ? gameObject : target;
        if (functionName.Length > 0) to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        else UICamera.Handle(to, gameObject);
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = null;
        foreach (UIEventListener l in go.GetComponents<UIEventListener>()) listener = l;
        return listener ?? go.AddComponent<UIEventListener>();
    }

    void OnClick() { if (onClick != null) onClick(gameObject); }
}

public static class UICamera
{
    static readonly string[] handlers = { "UIActive", "OnClick", "OnActive" };

    /// <summary>
    /// A click on the button, as UICamera.Notify sends it: only to an object active in the hierarchy
    /// whose collider is enabled. Answers whether the click was delivered.
    /// </summary>
    public static bool Click(GameObject button)
    {
        if (button == null || !button.activeInHierarchy) return false;
        Collider collider = button.GetComponent<Collider>();
        if (collider == null || !collider.enabled) return false;
        if (button.GetComponents<UIButtonMessage>().Length > 0 || button.GetComponents<UIEventListener>().Length > 0)
        {
            button.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            return true;
        }
        for (Transform t = button.transform.parent; t != null; t = t.parent)
            if (Handles(t.gameObject)) { Handle(t.gameObject, button); return true; }
        return false;
    }

    /// <summary>Whether one of the object's scripts takes clicks by button (UIActive, OnClick or OnActive with the button).</summary>
    public static bool Handles(GameObject go)
    {
        return go.GetComponents<MonoBehaviour>().Any(mb => handlers.Any(h => HandlerOf(mb, h) != null));
    }

    /// <summary>Calls each of the object's UIActive, OnClick and OnActive handlers with the button.</summary>
    internal static void Handle(GameObject handler, GameObject button)
    {
        foreach (MonoBehaviour mb in handler.GetComponents<MonoBehaviour>())
            foreach (string h in handlers)
            {
                if (HandlerOf(mb, h) != null) Engine.Guard(() => Messages.Call(mb, h, button));
            }
    }

    static System.Reflection.MethodInfo HandlerOf(MonoBehaviour mb, string name)
    {
        System.Reflection.MethodInfo m = Messages.Find(mb.GetType(), name);
        return m != null && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(GameObject) ? m : null;
    }
}
