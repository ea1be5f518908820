/*
 * Screen feedback helper: ShakeScreen adds a temporary CommonAnimation to the current page to jolt
 * it, and can flash the LightScreen child of the single-game root red or white.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RuntimeTool
{
    public static void ShakeScreen(bool isLightScreen = true,bool isShake = true,bool isRed = true)//选择抖动 红色亮屏
    {
        // A new component is added on every call, so overlapping calls each run their own
        // animation; it is destroyed at once when isShake is false.
        CommonAnimation ca= PageManager.Instance.currentPage.gameObject.AddComponent<CommonAnimation>();
        if (isShake)
        {
            ca.point = true;
            ca.pointTime = 0.1f;
            // The path runs through (4,4), (-4,-4), (4,4), (-4,-4) and back to zero, with
            // pointTime 0.1.
            ca.pointList.Add(Vector2.one * 4);
            ca.pointList.Add(Vector2.one * -4);
            ca.pointList.Add(Vector2.one * 4);
            ca.pointList.Add(Vector2.one * -4);
            ca.pointList.Add(Vector2.zero);
            ca.pointEndAction = delegate { UnityEngine.Object.Destroy(ca); };//动画完成自动销毁动画组件
            ca.Play();
        }
        else
            UnityEngine.Object.Destroy(ca);

        if (isLightScreen)//是否亮屏
        {
            Transform lightScreen = null;
            if (SingleGameManager.Instance.singleGameRootNode)
            {
                lightScreen = SingleGameManager.Instance.singleGameRootNode.transform.Find("LightScreen");//获取亮屏节点
                if (lightScreen)
                {
                    if(isRed)
                        lightScreen.GetComponent<Image>().color = Color.red;//设置颜色
                    else
                        lightScreen.GetComponent<Image>().color = Color.white;//设置颜色
                    lightScreen.gameObject.SetActive(true);//激活节点
                    UIUtils.DelayExecuteAction(0.1f, delegate {
                        // Rechecked because the node may be destroyed before the 0.1 delay ends.
                        if (lightScreen)
                            lightScreen.gameObject.SetActive(false);//隐藏
                        });
                }
            }
        }

    }

}
