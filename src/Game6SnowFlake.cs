/*
 * Drops a single snowflake. Init creates the queue if needed and starts a coroutine that waits one
 * second and takes a flake from the queue, creating one with a random scale of 0.3 to 1 when the
 * queue is empty. The flake is then activated at x 50 and a random y of 1500 to 1900. The
 * coroutine has no loop, so each Init places one flake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Game6SnowFlake : HotFixBaseInheritMono
{
    public Queue<GameObject> GameQueue;
    public GameObject SnowGame;
    public Transform SnowParent;

    public void Init()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }
        if (GameQueue == null)
        {
            GameQueue = new Queue<GameObject>();
        }

        StartCoroutine(SnowFlakeDown());
    }

    IEnumerator SnowFlakeDown()
    {
        yield return WaitForUtils.WaitForSecond(1);
        if (GameQueue.Count <= 0)
        {
            var obj = Instantiate(SnowGame, SnowParent);
            float size = Random.Range(0.3f, 1f);
            obj.transform.localScale = new Vector3(size,size,1);
            GameQueue.Enqueue(obj);
        }

        var flake= GameQueue.Dequeue();
        flake.SetActive(true);
        flake.transform.position = new Vector3(50,Random.Range(1500f,1900f),0);
    }
}
