/*
 * Teaching step that plays the Game2_2 clip, then calls Next half a second after the clip's length
 * has passed. If CheckHotFixMethod reports a replacement, InvokeHotFix runs instead and no clip
 * plays.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;


namespace Nodes.GameTeachingNode.GameTeaching.Game2
{

    public class Game2Step2 : BaseTeachingStep
    {
        void Start()
        {
            if (CheckHotFixMethod())
            {
                InvokeHotFix();
                return;
            }
            AudioSource musicPlay = AudioManager.Instance.PlayTempSound("Game2_2", "Prefab/GameTeaching/Game2", false);
            StartCoroutine(PlayMusicStop(musicPlay.clip.length + 0.5f, delegate ()
            {
                Next();
            }));
        }

        IEnumerator PlayMusicStop(float time, UnityEngine.Events.UnityAction callback)
        {
            yield return new WaitForSeconds(time);
            callback?.Invoke();
        }
    }
}
