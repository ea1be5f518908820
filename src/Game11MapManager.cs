/*
 * Builds and runs the board for a round. Refresh clears state, lays out a pooled grid of tiles
 * sized from the map config, then deals the terms startingNumber, startingNumber + eequidiffer and
 * so on to the tiles in random order. Tiles advance NowNum as they are tapped in order. Reaching
 * the last term lights the board and arms CommonCa to stop play and report RightAction. IsPlay
 * gates taps, and IsCombo runs a two-second realtime window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Game11MapManager : HotFixBaseInheritMono {

    public Transform mapParent;
    public Game11Item itemTf;
    public Game11Node page;
    public GridLayoutGroup group;
    public CommonAnimation mapCa;
    public GameObject LightClose;
    public GameObject LightOpen;
    public CommonAnimationNew CommonCa;

    [HideInInspector]
    public bool IsPlay;

    [HideInInspector]
    public int comboNum;
    private GameMap gameMap;
    private GameMapModel gmm;
    Vector2 initVector;
    /// <summary>
    /// SetNum resets this to null for each new deal, and it stays null until the first correct tap
    /// of the round.
    /// </summary>
    int? nowNum = null;
    /// <summary>
    /// Nothing stored means nothing has been tapped yet; the getter then reports the term before the
    /// start, so a correct term of 0 is kept like any other.
    /// </summary>
    public int NowNum {
        get {
            if (nowNum == null) {
                return page.game36DataModel.currentConfig.startingNumber - page.game36DataModel.currentConfig.eequidiffer;
            }
            else {
                return nowNum.Value;
            }
            
        }
        set {
            nowNum = value;
            // The last term is startingNumber + eequidiffer × (count − 1); with start 3, step 2
            // and 4 tiles that is 9, so setting NowNum to 9 finishes the round.
            if (nowNum == page.game36DataModel.currentConfig.startingNumber+ page.game36DataModel.currentConfig.eequidiffer * (allItems.Count-1)) {
                CommonCa.lastEndAction = () => {
                    IsPlay = false;
                    page.RightAction();
                };
                LightClose.SetActive(false);
                LightOpen.SetActive(true);
                AudioManager.Instance.PlayTempSound("Shining");
            }
        }
    }

    bool isCombo;
    public bool IsCombo {
        get {
            return isCombo;
        }
        set {
            isCombo = value;
            // The Combo coroutine is stopped and restarted by name, so each true assignment starts
            // the full two-second window again; false also zeroes comboNum.
            StopCoroutine("Combo");
            if (isCombo) {
                StartCoroutine("Combo");
            }
            else {
                comboNum = 0;
            }
        }
    }

    void Start() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
        gameMap = new GameMap(11);
        gmm = new GameMapModel();
     
    }

    public void Refresh() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
        // The order matters: Clear empties allItems, CreatMap refills it, and SetNum numbers
        // exactly those tiles. CreatMap uses gameMap, which Start creates, so Refresh has to run
        // after Start.
        Clear();
        CreatMap();
        SetNum();
    }

    void CreatMap() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
        gmm = gameMap.GetTargetMapData(page.game36DataModel.currentConfig.mapId);
        mapCa.GetComponent<RectTransform>().sizeDelta = gmm.mapSize;
        gameMap.SetGridLayoutGroupData(gmm, group);

        // items is a pool that only grows. Every pooled tile is hidden first and only the cells
        // this map needs are shown again, so extra tiles left from a larger earlier map stay
        // hidden.
        for (int i = 0; i < items.Count; i++) {

            items[i].gameObject.SetActive(false);
        }
        for (int x = 0; x < gmm.mapColumn; x++) {
            for (int y = 0; y < gmm.mapRow; y++) {
                Game11Item mapCell = null;
                // x * mapRow + y gives each cell its own pool index from 0 to columns × rows − 1;
                // with 3 columns and 2 rows, cell (2,1) uses index 5.
                if (x * gmm.mapRow + y < items.Count) {
                    mapCell = items[x * gmm.mapRow + y];
                }
                else {
                    mapCell = Instantiate(itemTf, mapParent);
                    items.Add(mapCell);
                }
                mapCell.gameObject.SetActive(true);
                allItems.Add(mapCell );
            }
        }

        // The board is scaled to 0.9 when the root canvas scaler matches height fully.
        if (EternalGameObject.Instance.rootCanvas.GetComponent<CanvasScaler>().matchWidthOrHeight == 1f) {
            transform.localScale = Vector3.one * 0.9f;
        }
    }

    void SetNum() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
        nowNum = null;
        List<int> intNum =new  List<int>();
        for (int i = 0; i < allItems.Count; i++) {
            Game11RoundConfig roundConfig = page.game36DataModel.currentConfig;
            intNum.Add(roundConfig.startingNumber+ roundConfig.eequidiffer * i);
        }

        for (int i = 0; i < allItems.Count; i++) {

            // Each pick removes the chosen value, so every term goes to exactly one tile.
            // Random.Range with ints excludes its upper bound, so the index stays inside the
            // shrinking list.
            int randomNum = intNum[Random.Range(0, intNum.Count)];

            allItems[i].Init(randomNum);
            intNum.Remove(randomNum);
        }
    }

    void Clear() {
        if (CheckHotFixMethod()) { InvokeHotFix();return;}
        mapCa.Stop() ;
        // Parks the board at x 1800, which is where the node's enter slide starts.
        mapCa.transform.localPosition = new Vector2(1800f, 0f);
        allItems.Clear();
        IsPlay = false;
        IsCombo = false;
    }

    public void PlayMapCa(Vector2 _from,Vector2 _midle,Vector2 _to, UnityEngine.Events.UnityAction action) {
        if (CheckHotFixMethod()) { InvokeHotFix(_from, _midle, _to, action);return;}
        mapCa.transform.localPosition = _from;
        mapCa.pointList[0] = _from;
        mapCa.pointList[1] = _midle;
        mapCa.pointList[2] = _to;
        mapCa.pointEndAction = action;
        mapCa.gameObject.SetActive(true);
        mapCa.Play();
    }

    IEnumerator Combo() {
        if (CheckHotFixMethod()) { InvokeHotFix();yield break;}
        yield return new WaitForSecondsRealtime(2);
        IsCombo = false;
    }



    List<Game11Item> allItems = new List<Game11Item>();
    List<Game11Item> items = new List<Game11Item>();
}
