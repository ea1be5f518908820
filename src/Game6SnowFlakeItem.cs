/*
 * Spawns falling snow particles from a pool while enabled. Each enable hides old particles and
 * starts a loop that creates one every minTime to maxTime seconds of unscaled time, reusing an
 * inactive clone or instantiating a new one. A particle gets random size, alpha and animation
 * durations, starts at a random x across startPos, and is aimed along a line of slope k.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class Game6SnowFlakeItem : HotFixBaseInheritMono
{
    public float sizeMax = 1.4f, angleMax = 20f, angleMin = 10f, poseMax = 5f, poseMin = 3f;
    public float minTime = 0.1f, maxTime = 0.3f;
    private List<Transform> starItems = new List<Transform>();
    public Transform caItems;
    public Transform startPos;
    public float wight;
    public float k;
    private float Height;


    private void OnEnable()
    {
        // The horizontal spawn offset range is 1% of startPos's width, e.g. width 800 allows
        // offsets within plus or minus 8.
        wight = startPos.GetComponent<RectTransform>().rect.width * 0.01f;
        Height = startPos.GetComponent<RectTransform>().rect.height;
        for (int i = 0; i < starItems.Count; i++)
        {
            starItems[i].gameObject.SetActive(false);
        }

        // Unity stops this coroutine when the object is disabled, so each enable runs one loop.
        StartCoroutine(LoopCa());
    }

    void CreatCaItem()
    {
        var obj = GetSnowItem();
        var anim = obj.GetComponent<CommonAnimationNew>();
        var sizeF = Random.Range(0.3f, sizeMax);
        var angle = Random.Range(angleMin, angleMax);
        // White, with an alpha of 0 to 99 on the 0 to 255 byte scale.
        obj.GetComponent<Image>().color = new Color32(255,255,255, (byte)Random.Range(0,100));
        var pose = Random.Range(poseMin, poseMax);
        obj.transform.localScale = new Vector2(sizeF, sizeF);
        anim.pointAnimationList[0].playTime = pose;
        // angle and pose are used as play durations of the spin and movement animations, not as an
        // angle or a position.
        anim.angleAnimationList[0].playTime = angle;
        obj.transform.position = startPos.position + new Vector3(Random.Range(-wight, wight), 0);

        anim.pointAnimationList[0].pointList[0] = obj.transform.position;
        var newPos= GetPos(obj.transform.position);
        // The end point takes its x from where the slope-k line meets y 0, and its y is minus the
        // start y minus 100. For example, a start y of 500 gives -600.
        anim.pointAnimationList[0].pointList[1] = new Vector3(newPos.x,newPos.y - obj.transform.position.y-100, obj.transform.position.z);
        obj.gameObject.SetActive(true);
    }

    IEnumerator LoopCa()
    {
        while (true)
        {
            CreatCaItem();
            yield return WaitForUtils.WaitForSecondsRealtime(Random.Range(minTime, maxTime));
        }
    }

    private Transform GetSnowItem()
    {
        Transform item = null;
        for (int i = 0; i < starItems.Count; i++)
        {
            if (!starItems[i].gameObject.activeInHierarchy)
            {
                item = starItems[i];
                break;
            }
        }

        if (item == null)
        {
            item = Instantiate(caItems, transform);
            starItems.Add(item);
        }
        
        return item;
    }

    Vector2 GetPos(Vector2 point)
    {
        // The x where y = kx + b reaches 0 is -b/k, e.g. point (4, 10) with k 2 gives b 2 and x
        // -1. With k 0 the line never reaches y 0, so the start x is kept.
        var intercept = point.y - k * point.x;
        if (k==0)
        {
            return new Vector2(point.x,0);
        }
        return new Vector2(-intercept / k,0);
    }
}
