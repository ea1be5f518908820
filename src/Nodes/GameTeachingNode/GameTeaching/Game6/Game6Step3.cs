/*
 * Teaching step that plays the Game6_3 clip while two timed swaps run: after 2 s One hides and
 * Three shows, and after 2 s more Three hides. When the clip's length has passed, One shows again,
 * the item becomes tappable with a finger hint, and commonCa plays. Tapping the item switches on
 * ScaleCommon, whose end action moves to the next step unless a hot-fix handles the tap.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;


namespace Nodes.GameTeachingNode.GameTeaching.Game6
{

    public class Game6Step3 : BaseTeachingStep
    {
        public CommonAnimation commonCa;
        public GameObject Item;
        public CommonAnimationNew ScaleCommon;
        public GameObject One;
        public GameObject Three;
        public GameObject Finger;

        void Start()
        {
            AudioSource musicPlay = AudioManager.Instance.PlayTempSound("Game6_3", "Prefab/GameTeaching/Game6", false);
            StartCoroutine(Delay(2f, () =>
            {
                One.SetActive(false);
                Three.SetActive(true);
                StartCoroutine(Delay(2f, () => { Three.SetActive(false); }));
            }));
            StartCoroutine(PlayMusicStop(musicPlay.clip.length, delegate ()
             {
                 One.SetActive(true);
                 UGUIEventListener.Get(Item).onClick = ClickItem;
                 Finger.SetActive(true);
                 ScaleCommon.lastEndAction = new UnityEngine.Events.UnityAction(() =>
                 {
                     Next();
                 });
                 commonCa.Play();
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
