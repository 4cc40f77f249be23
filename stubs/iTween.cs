// Stand-in for iTween: ValueTo moves a number over time, handing each step to a method by name.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    float start;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.start = Time.time;
    }

    void Update()
    {
        float from = (float)args["from"], to = (float)args["to"];
        // Linear here, unlike iTween's default easing; keys other than from, to, time and onupdate
        // are ignored.
        float done = Math.Min(1, (Time.time - start) / (float)args["time"]);
        foreach (var c in gameObject.components.ToArray())
            c.GetType().GetMethod((string)args["onupdate"])?.Invoke(c, new object[] { from + (to - from) * done });
        if (done >= 1) Destroy(this);
    }
}
