// Stand-in for the LeanTween tweening plug-in: the tweens the scripts start (move, moveY, scale,
// rotate, rotateZ, alpha), advanced each frame on scaled time, with setOnComplete, setSpeed and
// setLoopPingPong, and cancel by object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LTDescr
{
    internal GameObject target;
    internal Vector3 from, to;
    internal Action<Vector3> apply;
    internal float time, passed;
    internal bool pingPong, cancelled;
    internal Action onComplete;

    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setLoopPingPong() { pingPong = true; return this; }
    /// <summary>Turns the duration into distance over speed.</summary>
    public LTDescr setSpeed(float speed) { time = Vector3.Distance(from, to) / speed; return this; }
}

public class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Add(GameObject target, Vector3 from, Vector3 to, float time, Action<Vector3> apply)
    {
        var d = new LTDescr { target = target, from = from, to = to, time = time, apply = apply };
        tweens.Add(d);
        return d;
    }

    public static LTDescr move(GameObject go, Vector3 to, float time)
    {
        return Add(go, go.transform.position, to, time, v => go.transform.position = v);
    }
    public static LTDescr move(GameObject go, Transform to, float time) { return move(go, to.position, time); }
    public static LTDescr moveY(GameObject go, float to, float time)
    {
        Vector3 p = go.transform.position;
        return Add(go, p, new Vector3(p.x, to, p.z), time, v => { Vector3 c = go.transform.position; go.transform.position = new Vector3(c.x, v.y, c.z); });
    }
    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        return Add(go, go.transform.localScale, to, time, v => go.transform.localScale = v);
    }
    public static LTDescr rotate(GameObject go, Vector3 to, float time)
    {
        return Add(go, go.transform.eulerAngles, to, time, v => go.transform.eulerAngles = v);
    }
    public static LTDescr rotateZ(GameObject go, float to, float time)
    {
        Vector3 e = go.transform.eulerAngles;
        return Add(go, e, new Vector3(e.x, e.y, to), time, v => go.transform.eulerAngles = v);
    }
    public static LTDescr alpha(RectTransform rect, float to, float time)
    {
        Image image = rect.GetComponent<Image>();
        return Add(rect.gameObject, new Vector3(image.color.a, 0), new Vector3(to, 0), time,
            v => { Color c = image.color; image.color = new Color(c.r, c.g, c.b, v.x); });
    }
    public static void cancel(GameObject go)
    {
        foreach (var d in tweens.Where(t => t.target == go).ToList()) { d.cancelled = true; tweens.Remove(d); }
    }

    /// <summary>
    /// Engine.Frame calls this once per frame, after the scripts' Update, coroutines and Animation
    /// steps; the library instead advances its tweens from the Update of a component of its own.
    /// </summary>
    internal static void Update(float dt)
    {
        foreach (var d in tweens.ToList())
        {
            if (d.cancelled) continue;
            if (d.target == null) { tweens.Remove(d); continue; }
            d.passed += dt;
            float ratio = d.time <= 0 ? 1 : Math.Min(1, d.passed / d.time);
            d.apply(Vector3.Lerp(d.from, d.to, ratio));
            if (ratio < 1) continue;
            if (d.pingPong) { Vector3 f = d.from; d.from = d.to; d.to = f; d.passed = 0; continue; }
            tweens.Remove(d);
            if (d.onComplete != null) d.onComplete();
        }
    }
}
