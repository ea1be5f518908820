/*
 * Reparents an object and resets its local position, rotation and scale.
 */
using UnityEngine;

/// <summary>
/// 框架必需工具
/// </summary>
public class FrameworkNecessaryUtils
{
    /// <summary>
    /// 挂到父物体下并重置位置、旋转和缩放(RectTransform保留大小和锚点)
    /// </summary>
    public static void AttachAndReset(GameObject go, Transform parent)
    {
        Transform tf = go.transform;
        // Passing false keeps local values, which the next lines overwrite.
        tf.SetParent(parent, false);
        tf.localPosition = Vector3.zero;
        tf.localRotation = Quaternion.identity;
        tf.localScale = Vector3.one;
    }
}
