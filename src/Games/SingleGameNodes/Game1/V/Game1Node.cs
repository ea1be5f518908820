/*
 * Game node that sends each round-lifecycle override to a Game1Controller holding this view and
 * the model. InitGameModel must run before the other overrides, because they call the controller
 * it creates. The node also decides when play ends and plays the game's audio clip, calling back
 * once the clip's length has passed.
 */
using Games.SingleGameNodes.Game1.C;
using Games.SingleGameNodes.Game1.M;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Events;

namespace Games.SingleGameNodes.Game1.V
{
    public class Game1Node : SingleGameBase
    {
        public GameObject itemPrefab;
        public GridLayoutGroup itemsContainer;
        public CommonAnimationNew correctCA;
        public CommonAnimationNew incorrectCA;
        public GameObject redFlash;

        /// <summary>
        /// Game1Item picks its tint and sprite from these arrays through ColorIndex and
        /// TextureIndex.
        /// </summary>
        public Color[] allPossibleColors;

        public Sprite[] allPossibleTextures;
        private Game1Controller Controller { get; set; }
        Coroutine currcoroutine;
        public override void InitGameModel(int gameID, int level)
        {
            Game1Model model = new Game1Model(new Game1RoundConfig(), this);
            // The controller is created only on the first call; later calls keep the existing one.
            Controller = Controller ?? new Game1Controller() { View = this, Model = model };
            gameModel = model;
        }

        public override void InitGameDataAndPnl()
        {
            Controller.InitGameDataAndPanel();
        }

        public override void LoadRoundScene()
        {
             Controller.LoadRoundScene();
        }

        public override void RoundStart()
        {
            Controller.RoundStart();
        }

        public override void RoundOver()
        {
            Controller.RoundOver();
        }
        public override bool IsRoundOver(bool isRightAction)
        {
            // 当前游戏是否结束(是通过错误次数来判断还是通过轮次数来判断)
            // With failure enabled, a right tap ends play once the score reaches a positive target
            // and the state has left GamePlaying; a wrong tap ends it when wrong taps exceed a
            // non-negative maximum, e.g. a maximum of 2 ends on the third.
            var isEnableFailure = gameRoot.IsEnableFailure();
                if (isEnableFailure)
                {
                    return isRightAction ? gameRoot.curGameState != SingleGameStatu.GamePlaying && (gameModel.gameConfig.commonConfig.targetScore > 0 && gameModel.currentScore >= gameModel.gameConfig.commonConfig.targetScore) 
                        : gameModel.gameConfig.commonConfig.maxWrongCount >= 0 && gameModel.allWrongCount > gameModel.gameConfig.commonConfig.maxWrongCount;
                }
                // With failure disabled, play ends once right taps reach a positive per-round
                // target; a target of zero or less never ends it here.
                return gameModel.gameConfig.roundConfig.curRoundTargetCount > 0 && gameModel.curRoundRightCount >= gameModel.gameConfig.roundConfig.curRoundTargetCount;
        
        }
        /// <summary>
        /// Stopping the previous wait first means only the latest call's callback fires; a stopped
        /// wait never invokes its callback.
        /// </summary>
        public override void PlaySound(UnityAction CallBack)
        {
            if(currcoroutine!=null)
            {
                StopCoroutine(currcoroutine);
            }
            AudioSource audioSource=AudioManager.Instance.PlayTempSound("Game1Audio");
            currcoroutine=  StartCoroutine(PlaySoundOrStop(audioSource.clip.length,CallBack));
        }
        /// <summary>
        /// WaitForSeconds uses scaled time, so changing Time.timeScale stretches or shortens the
        /// wait.
        /// </summary>
        IEnumerator PlaySoundOrStop(float time, UnityAction callBack)
        {
            yield return new WaitForSeconds(time);
            callBack?.Invoke();
        }
    }
}
