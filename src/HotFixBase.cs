/*
 * Hot-fix hooks for plain classes. As shown, both checks return false and both invokes return
 * null, so callers always run their own code.
 */
using LitJson;
using UnityEngine;

public class HotFixBase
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
