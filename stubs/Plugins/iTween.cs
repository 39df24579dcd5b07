// Stand-in for the iTween tween library: ScaleTo and ScaleAdd move a GameObject's localScale over
// scaled time, linear or elastic, once or back and forth, from a component that the call adds.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutElastic }
    public enum LoopType { none, pingPong }

    Vector3 from, to;
    float time, elapsed;
    EaseType easeType;
    LoopType loopType;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>An axis that is not named keeps its scale.</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        var scale = target.transform.localScale;
        Launch(target, args, new Vector3(Axis(args, "x", scale.x), Axis(args, "y", scale.y), Axis(args, "z", scale.z)));
    }

    public static void ScaleAdd(GameObject target, Hashtable args) =>
        Launch(target, args, target.transform.localScale + new Vector3(Axis(args, "x", 0), Axis(args, "y", 0), Axis(args, "z", 0)));

    static float Axis(Hashtable args, string axis, float otherwise) => args.ContainsKey(axis) ? (float)args[axis] : otherwise;

    static void Launch(GameObject target, Hashtable args, Vector3 to)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = target.transform.localScale;
        tween.to = to;
        tween.time = Axis(args, "time", 1);
        tween.easeType = args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.linear;
        tween.loopType = args.ContainsKey("loopType") ? (LoopType)args["loopType"] : LoopType.none;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = elapsed / time;
        if (loopType == LoopType.pingPong)
        {
            t %= 2;
            if (t > 1) t = 2 - t;
        }
        else if (t >= 1)
        {
            t = 1;
            Destroy(this);
        }
        transform.localScale = from + (to - from) * (easeType == EaseType.linear ? t : Elastic(t));
    }

    /// <summary>Eases in and out with a spring's overshoot, from 0 at t = 0 to 1 at t = 1.</summary>
    static float Elastic(float t)
    {
        if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
        float wave = MathF.Sin((20 * t - 11.125f) * 2 * MathF.PI / 4.5f);
        return t < 0.5f ? -MathF.Pow(2, 20 * t - 10) * wave / 2 : MathF.Pow(2, -20 * t + 10) * wave / 2 + 1;
    }
}
