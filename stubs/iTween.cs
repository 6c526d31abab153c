// Stand-in for the iTween animation plug-in: MoveTo puts the object at args["position"] at once,
// with no tweening over time.
using System.Collections;
using UnityEngine;

public class iTween
{
    public static void MoveTo(GameObject target, Hashtable args)
    {
        target.transform.position = (Vector3)args["position"];
    }
}
