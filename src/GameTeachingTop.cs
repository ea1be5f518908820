/*
 * On Awake it calls RestSize; both methods first hand the call to InvokeHotFix when
 * CheckHotFixMethod returns true.
 */
using UnityEngine;

public class GameTeachingTop : HotFixBaseInheritMono
{
    void Awake()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        RestSize();
    }

	void RestSize(){
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
    }
}
