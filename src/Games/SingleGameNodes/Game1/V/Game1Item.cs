/*
 * Drives one clickable grid item. It tints the icon and sets its sprite by index into the view's
 * arrays, spins the icon every frame once its opening animation ends, and handles taps according
 * to ItemType. A correct tap, or a wrong tap in a refreshing round, locks input, plays feedback,
 * then clears and rebuilds the grid through the controller. A wrong tap in a non-refreshing round
 * unlocks input again when the view's incorrect animation ends. Awake needs at least two
 * CommonAnimationNew components on iconContainer.
 */
using System;
using Games.SingleGameNodes.Game1.C;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Games.SingleGameNodes.Game1.V
{
    public enum Game1ItemRotateType
    {
        None,
        Clockwise,
        Counterclockwise
    }

    public class Game1Item : HotFixBaseInheritMono
    {
        /// <summary>
        /// Degrees turned per frame, so spin speed follows the frame rate; at 60 frames per second
        /// the icon turns 150 degrees a second.
        /// </summary>
        private const float Angle = 2.5f;

        #region 对外公开在Unity引擎里的引用

        public Image icon;
        public GameObject clickEffect;
        public CommonAnimationNew openingShowCA;
        public GameObject iconContainer;

        #endregion

        #region 对外公开的属性

        public Game1Controller Controller { get; set; }
        public bool IsOpeningShowOver { get; set; }
        public Game1ItemType ItemType { get; set; }
        public Game1ItemRotateType RotateType { get; set; }
        public CommonAnimationNew ThisIsCorrectCA { get; private set; }
        public CommonAnimationNew ThisIsIncorrectCA { get; private set; }
        #endregion

        #region 对外公开的方法

        /// <summary>
        /// Write-only: the value indexes allPossibleColors, so Controller must be set first and the
        /// value must be below the array's length.
        /// </summary>
        public int ColorIndex
        {
            set
            {
                icon.color = Controller.View.allPossibleColors[value];

            }
        }

        /// <summary>
        /// Indexes allPossibleTextures; a value out of range throws IndexOutOfRangeException.
        /// </summary>
        public int TextureIndex
        {
            set
            {
                icon.sprite = Controller.View.allPossibleTextures[value];
            }
        }

        #endregion

        #region Unity Event

        /// <summary>
        /// Attached in OnEnable. A locked controller or a multi-touch press drops the tap before
        /// the item type is checked.
        /// </summary>
        private void OnClick(GameObject go)
        {
            // 如果界面不允许点击了 则直接return
            if (!Controller.Interactable)
            {
                return;
            }
            // 避免多指触控BUG
            if (InputUtils.GetTouchCount() > 1)
            {
                return;
            }
            // 如果是答案的话 直接进入下一个状态
            switch (ItemType)
            {
                case Game1ItemType.Answer:
                    OnAnswerClick();
                    break;
                case Game1ItemType.IncorrectAnswer:
                    // 干扰项又分为需要刷新的干扰项和不需要刷新的干扰项
                    if (Controller.Model.RoundConfig.IsRefresh)
                    {
                        OnIncorrectAnswerClickWhenRefresh();
                    }
                    else
                    {
                        OnIncorrectAnswerClickWhenContinue();
                    }

                    break;
                case Game1ItemType.OpeningShow:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// 如果点击的是答案的话 则进入下个状态
        /// </summary>
        private void OnAnswerClick()
        {
            AudioManager.Instance.PlayTempSound("GameRight");
            // Locking input first stops a second tap from replaying the feedback or starting
            // another rebuild while the animation runs.
            Controller.Interactable = false;
            clickEffect.gameObject.SetActive(true);
            // The callback is assigned before the animation object is switched on, so it is in
            // place when the animation ends; it waits 0.5 s, then destroys the grid's children and
            // reloads the round.
            Controller.View.correctCA.lastEndAction = new UnityAction(() =>
            {
                Controller.View.RightAction(1, -1);

                UIUtils.DelayExecuteAction(0.5f, () =>
                {
                    UIUtils.DestroyChildren(Controller.View.itemsContainer.transform);
                    Controller.InitObjects();
                    Controller.View.StartCoroutine(Controller.LoadRoundSceneEnumerator());
                });
                
            });
            Controller.View.correctCA.gameObject.SetActive(true);

        }

        /// <summary>
        /// 如果是点击的干扰项的情况下 
        /// 1 如果是干扰项是需要刷新的 则进入下个状态
        /// 2 如果是干扰项是不需要刷新的 则什么都不会发生
        /// </summary>
        private void OnIncorrectAnswerClickWhenRefresh()
        {
            AudioManager.Instance.PlayTempSound("GameWrong");
            Controller.Interactable = false;
            clickEffect.gameObject.SetActive(true);
            // Plays the correct-feedback animation on the controller's answer item, so the player
            // sees which item was right.
            Controller.Answer.ThisIsCorrectCA.PlayAll();
            Controller.View.redFlash.SetActive(true);
            // Drops the unlock that a no-refresh round left on incorrectCA, so input stays locked
            // until the rebuild.
            Controller.View.incorrectCA.lastEndAction = null;
            Controller.View.incorrectCA.gameObject.SetActive(true);
            Controller.View.WrongAction(1, -1);

            // 如果是需要刷新的 则等待 且进入下个状态
            UIUtils.DelayExecuteAction(1.5f, () =>
            {
                UIUtils.DestroyChildren(Controller.View.itemsContainer.transform);
                Controller.InitObjects();
                Controller.View.StartCoroutine(Controller.LoadRoundSceneEnumerator());
            });

        }

        /// <summary>
        /// 如果是点击的干扰项的情况下 
        /// 1 如果是干扰项是需要刷新的 则进入下个状态
        /// 2 如果是干扰项是不需要刷新的 则什么都不会发生
        /// </summary>
        private void OnIncorrectAnswerClickWhenContinue()
        {
            AudioManager.Instance.PlayTempSound("GameWrong");
            Controller.Interactable = false;
            clickEffect.gameObject.SetActive(true);
            Controller.View.redFlash.SetActive(true);
            // Only this item's incorrect animation plays, and the answer is not highlighted.
            ThisIsIncorrectCA.PlayAll();
            // Replaces any earlier callback, so input unlocks when the view's incorrect animation
            // ends and the same grid stays in play.
            Controller.View.incorrectCA.lastEndAction = new UnityAction(() =>
            {
                // 如果是不需要刷新的 则设置为可以点击
                Controller.Interactable = true;
            });
            Controller.View.incorrectCA.gameObject.SetActive(true);
            Controller.View.WrongAction(1, -1);


        }
        #endregion

        #region 私有方法

        /// <summary>
        /// Component order decides the roles: index 0 is correct feedback and index 1 is incorrect;
        /// fewer than two components throws.
        /// </summary>
        private void Awake()
        {
            CommonAnimationNew[] ca = iconContainer.GetComponents<CommonAnimationNew>();
            ThisIsCorrectCA = ca[0];
            ThisIsIncorrectCA = ca[1];

            openingShowCA.lastEndAction = new UnityAction(() =>
            {
                IsOpeningShowOver = true;
            });
        }

        private void Update()
        {
            // 如果不是开始旋转 则return
            if (!IsOpeningShowOver)
            {
                return;
            }

            Rotate();
        }

        /// <summary>
        /// In Unity a positive angle about the forward axis turns counterclockwise on screen, so
        /// Clockwise uses -Angle.
        /// </summary>
        private void Rotate()
        {
            switch (RotateType)
            {
                case Game1ItemRotateType.None:
                    return;
                case Game1ItemRotateType.Clockwise:
                    icon.transform.Rotate(Vector3.forward, -Angle);
                    break;
                case Game1ItemRotateType.Counterclockwise:
                    icon.transform.Rotate(Vector3.forward, Angle);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Adding the handler here and removing it in OnDisable keeps a single subscription across
        /// repeated enable and disable.
        /// </summary>
        private void OnEnable()
        {
            UGUIEventListener.Get(gameObject).onClick += OnClick;
        }

        private void OnDisable()
        {
            UGUIEventListener.Get(gameObject).onClick -= OnClick;
        }

        #endregion
    }
}
