/*
 * Connects the sequence board to the shared game flow. It builds the round model, reloads the
 * board for each round, tracks which tile shows the right marker, and plays the board's slides.
 * Entering slides the board in and turns play on when the slide ends. Leaving first shows the
 * right or wrong animation; when that ends, play turns off and the board slides out before the
 * callback runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class Game11Node : SingleGameBase {


    public Game11Model game36DataModel;
    public Game11MapManager map;
    [HideInInspector]
    public Game11Item currentRightItem;
    public CommonAnimationNew RightCa;
    public CommonAnimationNew WrongCa;

    private Coroutine currcoroutine;

    public void RefeshRightItem(Game11Item newItem) {
        if (CheckHotFixMethod()) { InvokeHotFix(newItem);return;}
        // Only the latest correct tile keeps its right marker; the previous one is switched off
        // first.
        if (currentRightItem) {
            currentRightItem.SetRightEffect(false);
        }
        newItem.SetRightEffect(true);
        currentRightItem = newItem;
    }

    public override void InitGameModel(int gameid, int level) {
        if (CheckHotFixMethod()) { InvokeHotFix(gameid, level);return;}
        // The same model is stored in game36DataModel, which the board reads its round config
        // from, and in gameModel, which the base class uses.
        game36DataModel = new Game11Model(new Game11RoundConfig(), this);
        gameModel = game36DataModel;
    }

    public override void InitGameDataAndPnl() {
    }

    public override void LoadRoundScene() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
        map.Refresh();
    }


    public override void RoundStart() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
    }

    public override void RoundOver() {
    }

    public override void PlaySceneAnimation(bool isEnter, bool isRoundSuccess, UnityAction callback = null) {
        if (isEnter) {
            AudioManager.Instance.PlayTempSound("GameEnter");
            // The board moves from x 1800 past the center to −150 and settles at 0; taps become
            // possible only after it stops.
            map.PlayMapCa(new Vector2(1800, -100), new Vector2(-150, -100), new Vector2(0, -100), () => { map.IsPlay = true; callback?.Invoke(); });

        }
        else {

            if (isRoundSuccess) {
                RightCa.lastEndAction = () => {
                    map.IsPlay = false;
                    map.PlayMapCa(Vector3.zero, new Vector2(150, 0), new Vector2(-1800, 0),delegate () {
                        map.mapCa.gameObject.SetActive(false);
                        callback?.Invoke();
                    });
                };
                RightCa.gameObject.SetActive(true);
            }
            else {
                WrongCa.lastEndAction = () => {
                    map.IsPlay = false;
                    map.PlayMapCa(Vector3.zero, new Vector2(150, 0), new Vector2(-1800, 0), delegate () {
                        map.mapCa.gameObject.SetActive(false);
                        callback?.Invoke();
                    });
                };
                WrongCa.gameObject.SetActive(true);
            }
        }

       

    }

    public override bool IsRoundOver(bool isRightAction) {
        // Ignores isRightAction and ends the round only when the right count equals the target
        // exactly; with a target of 1, the first RightAction from a finished sequence ends it.
        return gameModel.curRoundRightCount == gameModel.gameConfig.roundConfig.curRoundTargetCount;
    }

    public override void PlaySound(UnityEngine.Events.UnityAction callBack = null) {
        if (CheckHotFixMethod()) { InvokeHotFix(callBack);return;}
        // A new request cancels the pending callback of the previous one. When play is off,
        // nothing plays and callBack is not invoked.
        if (currcoroutine != null) {
            StopCoroutine(currcoroutine);
        }
        if (map.IsPlay) {
            var audioSource = AudioManager.Instance.PlayTempSound("Game36Help");
            // callBack runs after the clip's length in scaled time, unlike the realtime waits used
            // by the board.
            currcoroutine = StartCoroutine(PlaySoundOrStop(audioSource.clip.length, callBack));
        }

    }

    IEnumerator PlaySoundOrStop(float time, UnityAction callBack) {
        yield return new WaitForSeconds(time);
        callBack?.Invoke();
    }
}
