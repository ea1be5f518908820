/*
 * Plays the second narration of game 1 and moves on half a second after it ends, or after 3
 * seconds without a clip.
 */
using UnityEngine;


public class Game1Step2 : Game1Step
{
    private void Start()
    {
        Init(false);

        AudioSource audioSource = AudioManager.Instance.PlayTempSound("Game1_2", "Prefab/GameTeaching/Game1");
        soundSources.Add(audioSource);//加入到sound中 下个场景时停止播放

        Execute(audioSource.clip ? audioSource.clip.length + 0.5f : 3f, Next);
    }
}
