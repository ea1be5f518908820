/*
 * Interactive teaching step. Start passes the Game2_3 clip's length to Delay, whose callback shows
 * the finger hint and attaches handlers to both arrows. The left arrow shows a wrong mark, which
 * is hidden when the CommonAnimation's angle animation ends. The right arrow plays a move from the
 * center point to the right point and settles the game when it finishes.
 */
using UnityEngine;


namespace Nodes.GameTeachingNode.GameTeaching.Game2
{
    public class Game2Step3 : BaseTeachingStep
    {
        public GameObject RightArrow;
        public GameObject LeftArrow;
        public GameObject WrongItem;
        public GameObject WrongImg;
        public CommonAnimationNew CaNew;
        public CommonAnimation CommonCa;
        public Transform CenterTran;
        public Transform RightTran;
        public GameObject Finger;

        private bool isClick=true;

        void Start()
        {
            // Positions are copied once here, so moving CenterTran or RightTran later doesn't
            // change the path.
            CaNew.pointAnimationList[0].pointList[0] = CenterTran.position;
            CaNew.pointAnimationList[0].pointList[1] = RightTran.position;
            AudioSource musicPlay = AudioManager.Instance.PlayTempSound("Game2_3", "Prefab/GameTeaching/Game2", false,1);
            StartCoroutine(Delay(musicPlay.clip.length, delegate ()
            {
                Finger.SetActive(true);
                CommonCa.angleEndAction = new UnityEngine.Events.UnityAction(() =>
                {
                    WrongImg.SetActive(false);
                });

                UGUIEventListener.Get(RightArrow).onClick = RightClick;
                UGUIEventListener.Get(LeftArrow).onClick = LeftClick;
            }));
        }

        void LeftClick(GameObject go)
        {
            if (isClick)
            {
                WrongImg.SetActive(true);
                CommonCa.Play();
            }
        }

        void RightClick(GameObject go)
        {
            if (isClick)
            {
                CaNew.lastEndAction = new UnityEngine.Events.UnityAction(() =>
                {
                    GameSettleInfo();
                });
                CaNew.PlayAll();
                // Clearing isClick makes the right arrow work only once and turns off the left
                // arrow too.
                isClick = false;
            }
        }
    }
}
