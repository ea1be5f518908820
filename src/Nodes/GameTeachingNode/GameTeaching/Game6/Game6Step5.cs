/*
 * Plays the Game6Teaching clip and schedules a delay of the clip's length with no action attached.
 */
using UnityEngine;


namespace Nodes.GameTeachingNode.GameTeaching.Game6
{
    public class Game6Step5 : BaseTeachingStep
    {
        void Start()
        {
            AudioSource musicPlay = AudioManager.Instance.PlayTempSound("Game6Teaching");

            UIUtils.DelayExecuteAction(musicPlay.clip.length, null);
        }
    }
}
