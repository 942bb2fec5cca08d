using UnityEngine;

public static class HelperTools {

    /// <summary>
    /// Sets the tag and the named layer on the object and on everything below it.
    /// </summary>
    public static void ChangeChildTagAndLayer(GameObject go_, string tag_, string layer_)
    {
        go_.tag = tag_;
        go_.layer = LayerMask.NameToLayer(layer_);
        for (int i = 0; i < go_.transform.childCount; i++)
        {
            ChangeChildTagAndLayer(go_.transform.GetChild(i).gameObject, tag_, layer_);
        }
    }

    /// <summary>
    /// The signed angle in degrees from one direction to another, seen from above: positive to the
    /// right.
    /// </summary>
    public static float GetAngle(Vector3 from_, Vector3 to_)
    {
        float angle_ = Vector3.Angle(from_, to_);
        return (from_.z * to_.x - from_.x * to_.z) < 0 ? -angle_ : angle_;
    }
}
