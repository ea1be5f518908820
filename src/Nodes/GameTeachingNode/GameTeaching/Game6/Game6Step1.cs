/*
 * Teaching step that plays the Game6_1 voice clip and moves to the next step half a second after
 * the clip's length has passed. When a hot-fix replacement for Start exists, only that runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;


namespace Nodes.GameTeachingNode.GameTeaching.Game6
{

    public class Game6Step1 : BaseTeachingStep
    {
        void Start()
        {
            if (CheckHotFixMethod())
            {
                InvokeHotFix();
                return;
            }
            AudioSource musicPlay = AudioManager.Instance.PlayTempSound("Game6_1", "Prefab/GameTeaching/Game6", false);
            StartCoroutine(PlayMusicStop(musicPlay.clip.length + 0.5f,delegate ()
             {
                 Next();
             }));
        }

        IEnumerator PlayMusicStop(float time ,UnityEngine.Events.UnityAction callback)
        {
            yield return new WaitForSeconds(time);
            callback?.Invoke();
        }
    }
}
