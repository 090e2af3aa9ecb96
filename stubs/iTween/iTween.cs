// Stand-in for the iTween tweening library: MoveTo, ScaleTo, RotateAdd and ShakePosition move the
// object to the end value over the given time (scaled, or unscaled with "ignoretimescale"), then
// send the "oncomplete" message; Stop ends the object's tweens. Keys are case-insensitive.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInBack, easeOutBack }

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "position");

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, "scale");

    public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, args, "rotate");

    public static void ShakePosition(GameObject target, Hashtable args) => Launch(target, args, "shake");

    public static void Stop(GameObject target)
    {
        foreach (var t in target.GetComponents<iTween>()) Destroy(t);
    }

    static void Launch(GameObject target, Hashtable args, string kind)
    {
        var clean = new Hashtable();
        foreach (DictionaryEntry e in args) clean[e.Key.ToString().ToLowerInvariant()] = e.Value;
        var tween = target.AddComponent<iTween>();
        if (tween.isActiveAndEnabled) tween.StartCoroutine(tween.Run(clean, kind));
    }

    IEnumerator Run(Hashtable args, string kind)
    {
        float time = args["time"] is System.IConvertible c ? c.ToSingle(null) : 1f;
        bool unscaled = args["ignoretimescale"] is bool b && b;
        // Without an "islocal" key this stub moves the local position, where iTween defaults to
        // world space.
        bool local = !(args["islocal"] is bool l) || l;
        float elapsed = 0f;
        Vector3 start = kind == "scale" ? transform.localScale : local ? transform.localPosition : transform.position;
        Vector3 end = start;
        if (kind == "position" && args["position"] is Vector3 p) end = p;
        if (kind == "scale" && args["scale"] is Vector3 s) end = s;
        while (elapsed < time)
        {
            yield return null;
            elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            // Motion here is always linear and "easetype" is ignored, unlike iTween's eased
            // curves; a shake moves nothing.
            Apply(kind, Vector3.Lerp(start, end, elapsed / time), local);
        }
        Apply(kind, end, local);
        // RotateAdd turns by the whole amount at once when time runs out, unlike iTween, which
        // turns across the time.
        if (kind == "rotate" && args["amount"] is Vector3 amount) transform.Rotate(amount);
        var message = args["oncomplete"] as string;
        var receiver = args["oncompletetarget"] as GameObject ?? gameObject;
        Destroy(this);
        if (message != null)
        {
            if (args.ContainsKey("oncompleteparams")) receiver.SendMessage(message, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
            else receiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
        }
    }

    void Apply(string kind, Vector3 v, bool local)
    {
        if (kind == "scale") transform.localScale = v;
        else if (kind == "position")
        {
            if (local) transform.localPosition = v; else transform.position = v;
        }
    }
}
