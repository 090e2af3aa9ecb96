// Stand-in for the NGUI user-interface library: widgets that hold what they show (label text,
// sprite name, fill, colour), the event components that NGUI's UICamera notifies with OnClick /
// OnHover / OnPress messages (UIEventListener, UIButton, UIEventTrigger), EventDelegate, and the
// input controls (UIInput, UISlider, UIPopupList, UIScrollBar) whose value setters fire onChange.
// Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    readonly MonoBehaviour target;
    readonly string methodName;
    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    public bool Execute()
    {
        if (callback != null)
        {
            callback();
            return true;
        }
        if (target == null) return false;
        var m = Engine.FindMessage(target.GetType(), methodName, 0);
        if (m == null) return false;
        Engine.Call(target, m, null);
        return true;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (var d in list.ToArray()) d?.Execute();
    }
}

public class UIRect : MonoBehaviour
{
    public virtual float alpha { get; set; } = 1f;
}

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;

    public override float alpha { get => color.a; set => color.a = value; }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIPanel : UIRect { }

public class UICamera : MonoBehaviour
{
    /// <summary>The camera of the current event; the host's clicks and hovers come from the one camera
    /// there is (the main camera) unless one was set.</summary>
    public static Camera currentCamera { get => camera != null ? camera : Camera.main; set => camera = value; }
    static Camera camera;

    /// <summary>-1 for a left click, -2 for a right click (set by whoever sends the click).</summary>
    public static int currentTouchID = -1;
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        var listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }

    void OnClick() => onClick?.Invoke(gameObject);
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public Color defaultColor = Color.white;
    public string normalSprite = "";
    bool enabledState = true;

    /// <summary>A disabled button takes no clicks (NGUI turns its collider off).</summary>
    public bool isEnabled
    {
        get => enabledState && enabled;
        set => enabledState = value;
    }

    void OnClick()
    {
        if (isEnabled) EventDelegate.Execute(onClick);
    }
}

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onHoverOver = new List<EventDelegate>();
    public List<EventDelegate> onHoverOut = new List<EventDelegate>();
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnHover(bool isOver) => EventDelegate.Execute(isOver ? onHoverOver : onHoverOut);

    void OnClick() => EventDelegate.Execute(onClick);
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    /// <summary>Lays the active children out one under another.</summary>
    public void Reposition()
    {
        int i = 0;
        foreach (Transform child in transform)
            if (child.gameObject.activeSelf) child.localPosition = new Vector3(0f, -cellHeight * i++, 0f);
    }
}

public class UIInput : MonoBehaviour
{
    public string defaultText = "";
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string current = "";

    public string value
    {
        get => current;
        set
        {
            value ??= "";
            if (value == current) return;
            current = value;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UISlider : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float current = 1f;

    public float value
    {
        get => current;
        set
        {
            value = Mathf.Clamp01(value);
            if (value == current) return;
            current = value;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UIScrollBar : MonoBehaviour
{
    public float value;
}

public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string current;

    public string value
    {
        get => current;
        set
        {
            if (value == current) return;
            current = value;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UITextList : MonoBehaviour
{
    public readonly List<string> lines = new List<string>();

    public void Add(string text) => lines.Add(text);
}

public class UIFollowTarget : MonoBehaviour
{
    public Transform target;
    public Camera gameCamera;
    public Camera uiCamera;
}

public class UIDragDropItem : MonoBehaviour
{
    protected virtual void Awake() { }

    protected virtual void OnDragStart() { }

    protected virtual void OnDragDropRelease(GameObject surface) { }
}

public static class NGUITools
{
    public static float soundVolume
    {
        get => PlayerPrefs.GetFloat("Sound", 1f);
        set => PlayerPrefs.SetFloat("Sound", value);
    }

    /// <summary>Nothing is heard: there is no audio device.</summary>
    public static AudioSource PlaySound(AudioClip clip, float volume) => null;
}

/// <summary>Stand-in for the HUDText add-on: the floating texts shown over a character, each on screen for
/// its stay and a second of rising and fading.</summary>
public class HUDText : MonoBehaviour
{
    public Color gradientTop = Color.white;
    public Color gradienBottom = Color.white;
    readonly List<(string text, float until)> entries = new List<(string, float)>();

    /// <summary>The texts on screen now.</summary>
    public List<string> shown => entries.FindAll(e => e.until > Time.time).ConvertAll(e => e.text);

    public void Add(object obj, Color c, float stayDuration)
    {
        entries.RemoveAll(e => e.until <= Time.time);
        entries.Add((obj?.ToString(), Time.time + stayDuration + 1f));
    }
}
