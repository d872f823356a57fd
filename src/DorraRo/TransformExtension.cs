using UnityEngine;

public static class TransformExtension
{
    // Sets the parent, then resets local position, rotation and scale.
    public static void SetParentAndRes(this Transform transform, Transform parent)
    {
        transform.SetParent(parent);
        transform.localPosition = Vector3.zero;
        transform.localEulerAngles = Vector3.zero;
        transform.localScale = Vector3.one;
    }
}
