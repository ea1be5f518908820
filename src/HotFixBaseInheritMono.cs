/*
 * The same hot-fix hooks for MonoBehaviour classes. Both checks return false and both invokes
 * return null, so callers never hand over.
 */
using UnityEngine;
using LitJson;

public class HotFixBaseInheritMono : MonoBehaviour
{
    void InitHotFix()
    {
    }

    protected static bool CheckHotFixStaticMethod()
    {
        return (false);
    }

    protected bool CheckHotFixMethod()
    {
        return (false);
    }

    protected static object InvokeStaticHotFix(params object[] p)
    {
        return (null);
    }

    protected object InvokeHotFix(params object[] p)
    {
        return (null);
    }
}
