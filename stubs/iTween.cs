// Stand-in for iTween: MoveTo puts the object at the end of its path at once; no tweening, no gizmos.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear }
    public enum LoopType { loop }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform[] path = args["path"] as Transform[];
        if (path != null && path.Length > 0)
        {
            target.transform.position = path[path.Length - 1].position;
        }
    }

    public static void DrawPath(Transform[] path)
    {
    }
}
