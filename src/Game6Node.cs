/*
 * Runs a round in which the player picks tiles whose numbers add up to a shown target. RoundStart
 * starts CreateNumGroup, which refreshes the map, hides every tile, draws the target, splits it
 * into distinct parts and appends distractors. It then reveals one random free tile per number and
 * enables play. Right counts correct answers and starts a new board after 0.8 seconds until the
 * round's target count is reached. WrongAction shows feedback and, depending on isRefresh, either
 * rebuilds the board or replays the answer tiles; most methods first hand off to a hotfix override
 * when one exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Game6Node : SingleGameBase
{
    [HideInInspector] public Game6Model game17DataModel;

    public List<Color> colors = new List<Color>();

    public CommonAnimation targetTextCa;

    /// <summary>
    /// The target's parts come first, then the distractors. CreateNumGroup relies on this order to
    /// treat the first formTargetCount tiles as the answer.
    /// </summary>
    [HideInInspector] private List<int> formNumGroup = new List<int>();

    [HideInInspector] public bool isPlaying = false;

    //使用的数字总和 
    public int numberSum;

    //目标数字
    public int currentTargetNum;

    public Text targetNumTxt;

    /// <summary>
    /// Tiles given a number this round, in the same order as formNumGroup.
    /// </summary>
    [HideInInspector] public List<Game6Item> currentTargetItems = new List<Game6Item>();

    private List<Game6Item> surplusFormItems = new List<Game6Item>();

    /// <summary>
    /// Tiles still without a number. CreateTargetItem removes each one it uses, so no tile gets two
    /// numbers.
    /// </summary>
    private List<Game6Item> allSurplusItems = new List<Game6Item>();

    private List<Game6Item> temp = new List<Game6Item>();

    public Game6MapManager mapManager;

    [HideInInspector] public int Rightcount;

    public CommonAnimationNew TargetAnim;

    public GameObject RightImg;
    public GameObject WrongImg;
    public GameObject FaceImg;

    /// <summary>
    /// Handle of the running CreateNumGroup, kept so LoadRoundScene can stop a reveal that has not
    /// finished.
    /// </summary>
    private Coroutine coroutine;

    private IEnumerator CreateNumGroup()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            yield break;
        }

        numberSum = 0;
        formNumGroup.Clear();
        currentTargetItems.Clear();
        allSurplusItems.Clear();
        allSurplusItems.AddRange(mapManager.RefreshMapData());

        for (int j = 0; j < allSurplusItems.Count; j++)
        {
            allSurplusItems[j].Hide();
        }

        // The integer Random.Range excludes its upper bound, hence the +1 so targetMax itself can
        // be drawn.
        currentTargetNum =
            Random.Range(game17DataModel.currentConfig.targetMin, game17DataModel.currentConfig.targetMax + 1);

        // n distinct positive parts need a sum of at least n(n+1)/2. For example, 3 parts need
        // 1+2+3 = 6, so a drawn target of 5 is replaced by targetMax.
        if (currentTargetNum < (game17DataModel.currentConfig.formTargetCount + 1) *
            game17DataModel.currentConfig.formTargetCount / 2)
            currentTargetNum = game17DataModel.currentConfig.targetMax;

        targetNumTxt.text = currentTargetNum.ToString();
        targetTextCa.Play();
        GetNumGroup(currentTargetNum, game17DataModel.currentConfig.formTargetCount);

        GetInterfereNumGroup(game17DataModel.currentConfig.interfereCount);

        // One tile per number with a 0.06 second gap, e.g. 3 parts and 2 distractors take about
        // 0.3 seconds.
        for (int i = 0; i < formNumGroup.Count; i++)
        {
            CreateTargetItem(formNumGroup[i]);
            yield return WaitForUtils.WaitForSecond(0.06f);
            if (i < game17DataModel.currentConfig.formTargetCount)
                surplusFormItems.Add(currentTargetItems[i]);
        }

        // Only set once every tile is shown, so PlaySound plays no help during the reveal.
        isPlaying = true;
    }

    public void Right()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        // Counted before IsRoundOver so the final correct answer is included. With a target count
        // of 3, the third call plays feedback and calls RightAction but starts no new board.
        Rightcount++;

        if (!IsRoundOver(true))
        {
            AudioManager.Instance.PlayTempSound("Game17Right");
            RightImg.SetActive(true);
            UIUtils.DelayExecuteAction(0.8f, () =>
            {
                RightAction();
                RoundStart();
            });
        }
        else
        {
            RightImg.SetActive(true);
            AudioManager.Instance.PlayTempSound("Game17Right");
            RightAction();
        }
    }


    void CreateTargetItem(int num)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(num);
            return;
        }

        // This happens when there are more numbers than grid cells, and that number is then left
        // without a tile.
        if (allSurplusItems.Count == 0)
        {
            LogUtils.Log($"随机生成异常，无法找到合适的目标Item");
            return;
        }

        int randomIndex = Random.Range(0, allSurplusItems.Count);
        Game6Item item = allSurplusItems[randomIndex];
        var index = Random.Range(0, colors.Count);
        item.Init(num, colors[index], index);
        currentTargetItems.Add(item);
        allSurplusItems.Remove(item);
    }

    void GetNumGroup(int targetNum, int formCount)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(targetNum, formCount);
            return;
        }

        // The last part is whatever remains, e.g. target 12 split into 5 and 4 leaves 3. The draw
        // checks below keep that rest distinct from every earlier part.
        for (int i = 0; i < formCount; i++)
        {
            if (i == formCount - 1)
            {
                formNumGroup.Add(targetNum);
                return;
            }

            // Each part is drawn from about 60% of the current average up to the average plus
            // formCount, e.g. target 12 with 3 parts draws from 2 to 6. An earlier part can leave
            // a rest with no valid split (target 7 with 3 parts after a 3); after 100 failed draws
            // the split starts over from the whole target.
            var averageNum = targetNum / formCount;
            int num, draws = 0;
            // A draw is rejected if it is zero, uses up the whole rest, repeats a part, leaves a
            // rest equal to a part, or leaves a rest equal to itself.
            do
            {
                num = Random.Range((int) (averageNum * 0.6f), averageNum + formCount);
            } while ((num == 0 || targetNum - num == 0 || formNumGroup.Contains(num) ||
                     formNumGroup.Contains(targetNum - num) || targetNum - num == num) && ++draws < 100);

            if (draws == 100)
            {
                // Setting i to -1 makes the loop increment restart the split from the first part.
                formNumGroup.Clear();
                // currentTargetNum still holds the full target, since CreateNumGroup passes it in
                // as the first argument.
                targetNum = currentTargetNum;
                i = -1;
                continue;
            }

            formNumGroup.Add(num);
            targetNum -= num;
        }
    }

    void GetInterfereNumGroup(int interfereCount)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(interfereCount);
            return;
        }

        for (int i = 0; i < interfereCount;)
        {
            // Distractors lie between 1 and the target minus 1 and never repeat a number already
            // used. The loop only ends once interfereCount new values are found, so that many
            // unused values must exist below the target.
            var num = Random.Range(1, currentTargetNum);
            if (formNumGroup.Contains(num))
            {
                continue;
            }

            formNumGroup.Add(num);
            i++;
        }
    }


    /// <summary>
    /// 判断选中的数和是否大于
    /// </summary>
    /// <param name="isFront">是否需要管请先后</param>
    public bool CheckSurplusNum(bool isFront = true)
    {
        if (CheckHotFixMethod())
        {
            return (bool) InvokeHotFix(isFront);
        }

        // Only the running sum is compared; isFront is passed to the hotfix and not read here.
        if (numberSum > currentTargetNum)
        {
            return false;
        }

        return true;
    }

    public override void InitGameDataAndPnl()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
        }
        else
        {
            isPlaying = false;
            // Every child of the map's first child is expected to carry a Game6Item.
            for (int i = 0; i < mapManager.transform.GetChild(0).childCount; i++)
            {
                mapManager.transform.GetChild(0).GetChild(i).GetComponent<Game6Item>().Hide();
            }

            targetNumTxt.text = "0";
        }
    }

    public override void InitGameModel(int gameid, int level)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(gameid, gameLevel);
        }
        else
        {
            Rightcount = 0;
            game17DataModel = new Game6Model(new Game6RoundConfig(), this);
            gameModel = game17DataModel;
        }
    }

    public override bool IsRoundOver(bool isRoundSuccess)
    {
        // isRoundSuccess is not read, and the round ends only when Rightcount equals
        // curRoundTargetCount exactly.
        if (Rightcount==game17DataModel.currentConfig.curRoundTargetCount)
        {
            return true;
        }
        return false;
    }

    public override void LoadRoundScene()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
        }
        else
        {
            // Stopping the reveal first keeps it from assigning numbers to tiles that ClearItem
            // destroys.
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }

            Rightcount = 0;
            mapManager.ClearItem();
        }
    }

    public override void WrongAction(int resultCount = 1, int targetItemId = -1)
    {
        base.WrongAction(resultCount, targetItemId);
        if (CheckHotFixMethod())
        {
            InvokeHotFix(resultCount, targetItemId);
            return;
        }

        WrongImg.SetActive(true);
        isPlaying = false;
        numberSum = 0;

        AudioManager.Instance.PlayTempSound("GameWrong");
        //当前设置为重新生成
        if (game17DataModel.currentConfig.isRefresh == 0)
        {
            RoundStart();
        }
        //当前设置为不重新生成
        else
        {
            for (int i = 0; i < currentTargetItems.Count; i++)
            {
                currentTargetItems[i].ShowWrongAction();
            }
        }

        // In both branches the wrong image is hidden and isPlaying restored after 0.5 seconds.
        UIUtils.DelayExecuteAction(0.5f, () =>
        {
            WrongImg.SetActive(false);
            isPlaying = true;
        });
    }

    public override void RoundOver()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        // The exit animations wait half a second so the right-answer feedback is seen first; by
        // then a next round may have started, and its tiles stay.
        UIUtils.DelayExecuteAction(0.5f, () =>
        {
            if (gameRoot.curGameState != SingleGameStatu.GameRoundOver) return;
            isPlaying = false;
            TargetAnim.PlayScale(0);
            for (int i = 0; i < currentTargetItems.Count; i++)
            {
                currentTargetItems[i].scaleAnim.PlayScale(0);
            }
        });
    }

    public override void RoundStart()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
            return;
        }

        TargetAnim.PlayScale(1);
        coroutine = StartCoroutine(CreateNumGroup());
    }

    public override void PlaySound(UnityAction callBack = null)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(callBack);
            return;
        }

        // Stopping the pending wait means only the latest callback fires. When isPlaying is false,
        // the callback is not called at all.
        if (currcoroutine != null)
        {
            StopCoroutine(currcoroutine);
        }

        if (isPlaying)
        {
            var audioSource = AudioManager.Instance.PlayTempSound("Game6Help", null, false);

            currcoroutine = StartCoroutine(PlaySoundOrStop(audioSource.clip.length, callBack));
        }
    }


    private Coroutine currcoroutine;

    IEnumerator PlaySoundOrStop(float time, UnityAction callBack)
    {
        yield return new WaitForSeconds(time);
        callBack?.Invoke();
    }

    protected override int ThemeIndex
    {
        get { return RandomThemeIndex; }
    }
}
