// Stand-in for the NGUI 3 library's widgets: they keep the values the game sets (text, sprite
// names, fill amounts, colours, sizes) and clamp them as NGUI does; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public float alpha { get { return color.a; } set { color = new Color(color.r, color.g, color.b, value); } }
    public void SetDimensions(int w, int h) { width = w; height = h; }
}

public class UILabel : UIWidget
{
    string content = "";
    public int fontSize = 16;
    /// <summary>Never null: null is kept as "".</summary>
    public string text { get { return content; } set { content = value ?? ""; } }
}

public class UISprite : UIWidget
{
    float fill = 1f;
    public string spriteName = "";
    public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
    public Texture2D mainTexture;
}

public class UIPanel : MonoBehaviour
{
    public Vector4 baseClipRegion;
}

public class UIProgressBar : MonoBehaviour
{
    float current = 1f;
    public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider { }

public class UIInput : MonoBehaviour
{
    string current = "";
    public string value { get { return current; } set { current = value ?? ""; } }
}

public class UIButton : MonoBehaviour
{
    public string normalSprite = "";
}

/// <summary>The layout itself does not matter here: the flag is cleared on the next update, as NGUI does after repositioning.</summary>
public class UIGrid : MonoBehaviour
{
    public bool repositionNow;
    void Update() { repositionNow = false; }
}

public class UITable : MonoBehaviour
{
    public bool repositionNow;
    void Update() { repositionNow = false; }
}

public static class RealTime
{
    /// <summary>Real seconds, unaffected by Time.timeScale.</summary>
    public static float time { get { return Time.realtimeSinceStartup; } }
}

public static class NGUITools
{
    /// <summary>Instantiates prefab under parent with identity local position, rotation and scale.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }
}
