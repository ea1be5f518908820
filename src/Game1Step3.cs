/*
 * Final step of game 1: after the narration, Item becomes tappable and the finger hint appears.
 * The first tap plays the right-answer sound and the scale animation, and when that animation ends
 * the result is reported through GameSettleInfo.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Events;

public class Game1Step3 : Game1Step
{

    /// <summary>
    /// Cleared on the first tap, so later taps are ignored and the result is reported once.
    /// </summary>
    bool isClick = true;

    public GameObject Item;

    public CommonAnimationNew CommonCa;

    public GameObject Finger;

    void Start()
    {
        Init(false);

        AudioClip clip = AudioManager.Instance.PlayTempSound("Game1_3", "Prefab/GameTeaching/Game1").clip;

        Execute(clip ? clip.length + 0.5f : 3f, () => {
            UGUIEventListener.Get(Item).onClick = ItemClick;
            Finger.SetActive(true);
        });
    }

    void ItemClick(GameObject go)
    {
        if (isClick)
        {
            isClick = false;

            AudioManager.Instance.PlayTempSound("GameRight");

            CommonCa.lastEndAction = () => {

                GameSettleInfo();
            };
            CommonCa.PlayScale(0);

        }
    }
}
