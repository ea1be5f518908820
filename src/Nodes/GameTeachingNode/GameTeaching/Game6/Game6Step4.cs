/*
 * Teaching step that waits for the Game6_4 clip, then switches on the hint object, makes the item
 * tappable and sets ScaleCommon to settle the game when it ends. A tap switches on ScaleCommon
 * unless a hot-fix handles it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;


namespace Nodes.GameTeachingNode.GameTeaching.Game6
{
    public class Game6Step4 : BaseTeachingStep
    {
        public GameObject commonCa;
        public GameObject Item;
        public CommonAnimationNew ScaleCommon;
        void Start()
        {
            AudioSource musicPlay = AudioManager.Instance.PlayTempSound("Game6_4", "Prefab/GameTeaching/Game6", false);
            StartCoroutine(PlayMusicStop(musicPlay.clip.length, delegate ()
            {
                commonCa.gameObject.SetActive(true);
                UGUIEventListener.Get(Item).onClick = ClickItem;
                // All of this is set inside the clip callback, and taps made earlier do nothing
                // because no click handler is attached yet.
                ScaleCommon.lastEndAction = new UnityEngine.Events.UnityAction(() =>
                {
                     GameSettleInfo();
                 });
            })
           );
        }
        IEnumerator PlayMusicStop(float time, UnityEngine.Events.UnityAction callback)
        {
            yield return new WaitForSeconds(time);
            callback?.Invoke();
        }

        void ClickItem(GameObject go)
        {
            if (CheckHotFixMethod())
            {
                InvokeHotFix(go);
                return;
            }
            ScaleCommon.gameObject.SetActive(true);
        }
    }
}
