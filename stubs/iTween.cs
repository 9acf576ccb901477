// Stand-in for the iTween library (not served by NuGet): MoveTo moves the object over "time" seconds
// to the given "x" / "y" / "z" (local when "islocal"), other axes kept, then sends a non-empty
// "oncomplete" to "oncompletetarget". The move is linear; the ease type is not applied. An object
// has one move at a time: a MoveTo on a moving object replaces its move.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        spring
    }

    Hashtable args;
    Vector3 from, to;
    float time, elapsed;
    bool isLocal;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.enabled = true;
        tween.elapsed = 0;
        tween.args = args;
        tween.isLocal = args.Contains("islocal") && (bool)args["islocal"];
        tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.from = tween.isLocal ? target.transform.localPosition : target.transform.position;
        tween.to = new Vector3(Axis(args, "x", tween.from.x), Axis(args, "y", tween.from.y), Axis(args, "z", tween.from.z));
    }

    static float Axis(Hashtable args, string axis, float current)
    {
        return args.Contains(axis) ? Convert.ToSingle(args[axis]) : current;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time > 0 ? Math.Min(1f, elapsed / time) : 1f;
        Vector3 position = from + (to - from) * t;
        if (isLocal)
        {
            transform.localPosition = position;
        }
        else
        {
            transform.position = position;
        }
        if (t >= 1f)
        {
            enabled = false;
            string oncomplete = args["oncomplete"] as string;
            if (!string.IsNullOrEmpty(oncomplete))
            {
                GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
                target.SendMessage(oncomplete);
            }
        }
    }
}
