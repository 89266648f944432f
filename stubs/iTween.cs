// A small working replacement for the iTween plug-in, own code written from what src/ calls:
// Hash, ValueTo with the easeOutQuint curve, PointOnPath and PutOnPath, and the iTweenPath holder.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One running ValueTo, driven by its target object's frames.</summary>
public class iTween : MonoBehaviour {
    public enum EaseType { easeOutQuint }

    float from, to, time, elapsed;
    string onupdate;
    bool eased;

    public static Hashtable Hash(params object[] args) {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>Sends onupdate to target each frame with a value going from "from" to "to" over "time" seconds.</summary>
    public static void ValueTo(GameObject target, Hashtable args) {
        iTween tween = target.AddComponent<iTween>();
        tween.from = Convert.ToSingle(args["from"]);
        tween.to = Convert.ToSingle(args["to"]);
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
        tween.onupdate = (string)args["onupdate"];
        tween.eased = args.ContainsKey("easetype");
    }

    void Update() {
        elapsed += Time.deltaTime;
        float t = Math.Min(elapsed / time, 1);
        float progress = eased ? 1 - (float)Math.Pow(1 - t, 5) : t;
        gameObject.SendMessage(onupdate, t < 1 ? from + (to - from) * progress : to);
        if (t >= 1) {
            Destroy(this);
        }
    }

    /// <summary>The point that far along the path by length: 0 the first node, 1 the last.</summary>
    public static Vector3 PointOnPath(Vector3[] path, float percent) {
        float length = 0;
        for (int i = 1; i < path.Length; ++i) {
            length += Vector2.Distance(path[i - 1], path[i]);
        }
        float left = Math.Max(0, Math.Min(1, percent)) * length;
        for (int i = 1; i < path.Length; ++i) {
            float segment = Vector2.Distance(path[i - 1], path[i]);
            if (left <= segment && segment > 0) {
                return path[i - 1] + (path[i] - path[i - 1]) * (left / segment);
            }
            left -= segment;
        }
        return path[path.Length - 1];
    }

    public static void PutOnPath(GameObject target, Vector3[] path, float percent) {
        target.transform.position = PointOnPath(path, percent);
    }
}

/// <summary>The nodes of a path, set by the scene.</summary>
public class iTweenPath : MonoBehaviour {
    public List<Vector3> nodes = new List<Vector3>();
}
