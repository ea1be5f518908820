/*
 * Runs one numbered tile of a sequence puzzle. Init gives the tile its number and hides both
 * markers. A tap checks whether that number is the next term after the map's NowNum. A correct tap
 * moves the single right-marker highlight onto this tile through the node and advances NowNum. A
 * wrong tap plays a sound, ends the combo, shows the wrong marker for one realtime second and
 * reports WrongAction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Game11Item : HotFixBaseInheritMono {

    public Text text;
    public Game11Node node;
    public Game11MapManager map;
    public GameObject wrong;
    public GameObject right;

    public int itemNum;
    // Use this for initialization
    void Start() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
        UGUIEventListener.Get(gameObject).onClick = (a) => {
            OnClick();
        };
    }

    public void Init(int _num) {
        if (CheckHotFixMethod()) { InvokeHotFix(_num);return;}
        itemNum = _num;
        text.text = itemNum.ToString();
        wrong.SetActive(false);
        right.SetActive(false);
    }
   
    void OnClick() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
        // Taps are ignored while play is off or while this tile shows either marker, so a tile
        // that is still flashing wrong cannot be counted twice.
        if (!map.IsPlay || wrong.activeInHierarchy || right.activeInHierarchy) return;
        // Example: with start 3 and step 2, NowNum is 1 before any tap, so only the tile showing 3
        // counts as right.
        int checkNum = map.NowNum + node.game36DataModel.currentConfig.eequidiffer;
        if (itemNum == checkNum) {
            node.RefeshRightItem(this);
            map.NowNum += node.game36DataModel.currentConfig.eequidiffer;
        }
        else {
            AudioManager.Instance.PlayTempSound("Game3Wrong");
            map.IsCombo = false;
            StartCoroutine(Delay(wrong));
            map.page.WrongAction();
        }
    }

    public void SetRightEffect(bool isShow) {

        if (isShow) {
           
            AudioManager.Instance.PlayTempSound("GameRight");
            right.SetActive(true);
        }
        else {
            right.SetActive(false);
        }
    }

    IEnumerator Delay(GameObject go) {
        if (CheckHotFixMethod()) { InvokeHotFix(go);yield break;}
        go.SetActive(true);
        yield return new WaitForSecondsRealtime(1f);
        go.SetActive(false);

    }

}
