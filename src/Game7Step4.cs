/*
 * Runs a pick-a-number step: it plays the Game7_4 voice and wires the number buttons and the wrong
 * marker only after the clip's length has passed. Num1 and Num3 show their sprite in HeadImg
 * together with WrongImg, and clicking WrongImg clears both. Num2 shows its sprite, locks all
 * further picks and calls GameSettleInfo after a 0.5 delay. Every method first calls
 * CheckHotFixMethod; when that returns true, it passes its arguments to InvokeHotFix and skips its
 * own body.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game7Step4 : Game7Step
{
    public GameObject Num1;
    public GameObject Num2;
    public GameObject Num3;
    public GameObject WrongImg;
    public Image     HeadImg;
    public Sprite    Num1Sprite;
    public Sprite    Num2Sprite;
    public Sprite    Num3Sprite;
    public GameObject commonCa;
    public GameObject PlayMusic;
    /// <summary>
    /// Cleared only by Num2Click; while false, every pick and WrongClick does nothing.
    /// </summary>
    private bool isClick = true;

    void Start()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        AudioSource voice = AudioManager.Instance.PlayTempSound("Game7_4", "Prefab/GameTeaching/Game7");
        StartCoroutine(Delay(voice.clip.length, () =>
        {
            VoiceEnd();
        }));

        // The replay button is wired at once, unlike the answer buttons, so the voice can be
        // replayed before the first playback ends.
        UGUIEventListener.Get(PlayMusic).onClick = PlayhelpMusic;
    }
    void PlayhelpMusic(GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        AudioManager.Instance.PlayTempSound("Game7_4", "Prefab/GameTeaching/Game7");
    }
    void VoiceEnd()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        UGUIEventListener.Get(Num1).onClick = Num1Click;
        UGUIEventListener.Get(Num2).onClick = Num2Click;
        UGUIEventListener.Get(Num3).onClick = Num3Click;
        UGUIEventListener.Get(WrongImg).onClick = WrongClick;
        // commonCa is activated after a Delay of 10 from the end of the voice, whether or not a
        // number has been picked.
        StartCoroutine(Delay(10, () =>
        {
            commonCa.SetActive(true);
        }));
    }

    private void WrongClick(GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        if (isClick)
        {
            AudioManager.Instance.PlayTempSound("GameDelete");
            HeadImg.sprite = null;
            HeadImg.gameObject.SetActive(false);
            WrongImg.SetActive(false);
        }
    }

    private void Num3Click(GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        if (isClick)
        {
            HeadImg.sprite = Num3Sprite;
            HeadImg.gameObject.SetActive(true);
            AudioManager.Instance.PlayTempSound("GameAddGrid");
            WrongImg.SetActive(true);
        }
    }

    private void Num2Click(GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        if (isClick)
        {
            AudioManager.Instance.PlayTempSound("GameAddGrid");
            HeadImg.sprite = Num2Sprite;
            HeadImg.gameObject.SetActive(true);
            WrongImg.SetActive(false);
            // Set before the delayed settle so that repeated clicks during the delay cannot reach
            // GameSettleInfo twice.
            isClick = false;
            UIUtils.DelayExecuteAction(0.5f, ()=> {
                GameSettleInfo();
            });
        }
    }

    private void Num1Click(GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        if (isClick)
        {
            AudioManager.Instance.PlayTempSound("GameAddGrid");
            HeadImg.sprite = Num1Sprite;
            HeadImg.gameObject.SetActive(true);
            WrongImg.SetActive(true);
        }
    }
}
