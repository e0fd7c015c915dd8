// Stand-in for NGUI's NGUITools: the two helpers the scripts call.
using UnityEngine;

public static class NGUITools
{
    // The component on the object or on the nearest parent that has one.
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (var t = go == null ? null : go.transform; t != null; t = t.parent)
        {
            var c = t.GetComponent<T>();
            if (c != null) return c;
        }
        return null;
    }

    // There are no culling masks here: the first enabled camera on an active object of that layer.
    public static Camera FindCameraForLayer(int layer)
    {
        foreach (Camera cam in Object.FindObjectsOfType(typeof(Camera)))
            if (cam.gameObject.layer == layer) return cam;
        return null;
    }
}
