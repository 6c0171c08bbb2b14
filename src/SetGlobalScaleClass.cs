using UnityEngine;

public static class SetGlobalScaleClass
{
    /// <summary>
    /// Sets localScale so that the transform's lossyScale becomes the given scale.
    /// </summary>
    public static void SetGlobalScale(Transform transform, Vector3 globalScale)
    {
        transform.localScale = Vector3.one;
        transform.localScale = new Vector3(globalScale.x / transform.lossyScale.x, globalScale.y / transform.lossyScale.y, globalScale.z / transform.lossyScale.z);
    }
}
