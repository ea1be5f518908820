/*
 * Runs one round of the path game and holds its shared state. isPlaying gates input,
 * lastSelectItem is the path's tail and selectItems the path in order; Game22Item writes all of
 * these as the finger moves. The base round flow calls InitGameDataAndPnl, LoadRoundScene,
 * PlaySceneAnimation and RoundStart, and the map manager carries them out. CheckGameResult scores
 * a finished path, plays the right or wrong animation, and then hands off to RightAction,
 * WrongAction or a refreshed replay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Game22Node : SingleGameBase
{
    [HideInInspector]
    public Game22Model game22DataModel;

    public Game22MapManager map;

    [HideInInspector]
    public Game22Item lastSelectItem;
    [HideInInspector]
    public bool isPlaying;

    /// <summary>
    /// 格子集合
    /// </summary>
    [HideInInspector]
    public List<Game22Item> selectItems = new List<Game22Item>();
    public CommonAnimationNew RightAnim;
    public CommonAnimationNew WrongAnim;
    private Coroutine currcoroutine;

    /// <summary>
    /// 清除目标之后的已选格子
    /// </summary>
    /// <param name="target"></param>
    public void RemoveAfterTarget(Game22Item target = null)
    {
        // The index stays -1 when no target is given, so the whole path is cleared. With path
        // A,B,C,D and target B, the index is 1: C and D are cleared and RemoveRange(2, 2) leaves
        // A,B. A target not in the list also gives -1 and clears everything.
        int _index = -1;
        if (target)
        {
            _index = selectItems.IndexOf(target);
        }

        for (int i = _index + 1; i < selectItems.Count; i++)
        {
            selectItems[i].ClearSelectStatu();
        }

        selectItems.RemoveRange(_index + 1, selectItems.Count - _index - 1);
    }

    /// <summary>
    /// 检查游戏结果
    /// </summary>
    public void CheckGameResult()
    {
        // Stops input first, so no further Enter events alter the path while the animations run.
        isPlaying = false;

        lastSelectItem = null;

        // Every bomb is revealed, whether on the path or not; bombs on the path are then marked
        // wrong.
        for (int i = 0; i < map.currentBombItems.Count; i++)
        {
            map.currentBombItems[i].SetResultStatu();
        }


        int _wrongCount = 0;
        for (int i = 0; i < selectItems.Count; i++)
        {
            if (selectItems[i].isBomb)
            {
                _wrongCount++;
                selectItems[i].SetWrongStatu();
            }
        }

        if (_wrongCount > 0)
        {
            AudioManager.Instance.PlayTempSound("GameWrong");

            map.CurrEndItem.SetResult(false);

            WrongAnim.lastEndAction = () =>
            {
				// With failure enabled, the penalty equals the number of bombs crossed. Otherwise
				// an isRefresh round replays: exit, reset, reload a new layout, enter and restart.
				// Any other round counts a single wrong.
				if (gameRoot.IsEnableFailure())
				{
					WrongAction(_wrongCount);
				}
				else
				{
					if (game22DataModel.currentConfig.isRefresh)
					{
						PlaySceneAnimation(false, false, () =>
						{
							InitGameDataAndPnl();
							LoadRoundScene();
							PlaySceneAnimation(true, false, () =>
							{
								RoundStart();
							});
						});
					}
					else
					{
						WrongAction(1);
					}
				}
            };
            WrongAnim.gameObject.SetActive(true);
        }
        else
        {
            AudioManager.Instance.PlayTempSound("Shining");

            map.CurrEndItem.SetResult(true);

            RightAnim.lastEndAction = () =>
            {
                RightAction();
                // Cells shimmer one after another, 0.05 s apart, and the last one shakes the
                // screen; for example, with ten cells the shake starts at 0.45 s.
                for (int i = 0; i < selectItems.Count; i++)
                {
                    if (i == selectItems.Count - 1)
                    {
                        selectItems[i].OnShank(i * 0.05f, () => {
                            RuntimeTool.ShakeScreen();
                        });
                    }
                    else
                    {
                        selectItems[i].OnShank(i * 0.05f);
                    }
                }
            };
            RightAnim.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 初始化游戏数据
    /// </summary>
    /// <param name="gameid"></param>
    /// <param name="level"></param>
    public override void InitGameModel(int gameid, int level)
    {
        game22DataModel = new Game22Model(new Game22RoundConfig(), this);
        gameModel = game22DataModel;
    }


    /// <summary>
    /// 初始化游戏和界面内容（用户读取配置文件显示内容）
    /// </summary>
    public override void InitGameDataAndPnl()
    {
        selectItems.Clear();
        //游戏盘旋转恢复
        map.transform.localPosition = Vector3.right * 1800;
        map.transform.localEulerAngles = Vector3.zero;

        // Input is enabled here; the board and coroutine resets follow.
        isPlaying = true;

        // Board flip coroutines run on the map, while the observe delay is stopped through
        // EternalGameObject, the runner map.coroutine is stopped on.
        map.StopAllCoroutines();

        if (map.coroutine != null)
        {
            EternalGameObject.Instance.StopCoroutine(map.coroutine);
        }
    }

    /// <summary>
    /// 加载和显示游戏内容
    /// </summary>
    public override void LoadRoundScene()
    {
        map.gameObject.SetActive(true);

        game22DataModel.RefreshCurrentRoundTargetItems();

        map.transform.localEulerAngles = Vector3.zero;
    }

    /// <summary>
    /// 播放游戏动效
    /// </summary>
    public override void PlaySceneAnimation(bool isEnter, bool isSuccess, UnityAction callback = null)
    {
        if (isEnter)
        {
            map.PlayEnterAnimation(callback);
        }
        else
        {
            if (isSuccess)
            {
                // Waits for the staggered shimmer plus 0.8 s; for example, ten selected cells
                // delay the exit by 1.3 s.
                UIUtils.DelayExecuteAction(selectItems.Count * 0.05f + 0.8f, () =>
                {
                    map.PlayExitAnimation(callback);
                });
            }
            else
            {
                UIUtils.DelayExecuteAction(0.8f, () =>
                {
                    map.PlayExitAnimation(callback);
                });
            }
        }
    }

    /// <summary>
    /// 回合开始
    /// </summary>
    public override void RoundStart()
    {
        map.RoundStart();
    }

    /// <summary>
    /// 回合结束
    /// </summary>
    public override void RoundOver()
    {
        isPlaying = false;

        selectItems.Clear();

        map.gameObject.SetActive(false);
    }

    /// <summary>
    /// 检测大回合是否结束
    /// </summary>
    /// <param name="isRightAction"></param>
    /// <returns></returns>
    public override bool IsRoundOver(bool isRightAction)
    {
        // Without failure mode, only reaching the round's target count of right answers ends the
        // round.
        if (!gameRoot.IsEnableFailure())
        {
            if (gameModel.curRoundRightCount == game22DataModel.currentConfig.curRoundTargetCount)
            {
                return true;
            }
            return false;
        }

        if (isRightAction)
        {
            return gameModel.curRoundRightCount == game22DataModel.currentConfig.curRoundTargetCount;
        }
        else
        {
            // A negative maxWrongCount disables the limit. Otherwise the round ends once total
            // wrongs exceed it; for example, a limit of 2 ends on the third wrong.
            bool isOverMaxWrongCount = gameModel.gameConfig.commonConfig.maxWrongCount >= 0 ?
                gameModel.allWrongCount > gameModel.gameConfig.commonConfig.maxWrongCount : false;
            return gameRoot.IsEnableFailure() && isOverMaxWrongCount;
        }
    }

    public override void PlaySound(UnityAction CallBack)
    {
        // A pending callback from an earlier call is cancelled, so only the latest sound's
        // callback runs.
        if (currcoroutine != null)
        {
            StopCoroutine(currcoroutine);
        }

        // When not playing, nothing is played and CallBack is never invoked.
        if (isPlaying)
        {
            var audioSource = AudioManager.Instance.PlayTempSound("Game22Audio");
            currcoroutine = StartCoroutine(PlaySoundOrStop(audioSource.clip.length,CallBack));
        }
    }

    IEnumerator PlaySoundOrStop(float time,UnityAction callBack)
    {
        yield return new WaitForSeconds(time);
        callBack?.Invoke();
    }
    protected override int ThemeIndex
    {
        get
        {
            return RandomThemeIndex;
        }
    }
}
