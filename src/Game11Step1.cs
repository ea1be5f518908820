/*
 * Opening step of game 11: plays the map animation and a narration clip, then moves on half a
 * second after the clip ends. Init(false) keeps trigger taps from advancing it.
 */
using UnityEngine;

/// <summary>
/// 第一次播放闪光地球
/// </summary>
public class Game11Step1: Game11Step
{
    

    public CommonAnimation mapCa;

    private void Start()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        Init(false);
        mapCa.Play();
        AudioSource audioSource = AudioManager.Instance.PlayTempSound("Game11_1", "Prefab/GameTeaching/Game11");

        // For example, a 4-second clip moves on after 4.5 seconds. The wait runs on this step's
        // own coroutine, so stopping teaching.coroutine does not cancel it.
        StartCoroutine(PlayMusicStop(audioSource.clip.length+0.5f, () => {
            Next();
        }));

    }

    System.Collections.IEnumerator PlayMusicStop(float time, UnityEngine.Events.UnityAction callback)
    {
        yield return new WaitForSeconds(time);

        if (callback != null)
        {
            callback();
        }
    }
}
