/*
 * Builds the tile grid for each round of the number game. Start creates the map helper from the
 * page's game id, so it must run before RefreshMapData. RefreshMapData destroys the previous tiles
 * and loads the layout for the current config's map id. It then sizes this rect and the grid and
 * creates one tile per cell. When a hotfix override is present, each method hands off to it
 * instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game6MapManager : HotFixBaseInheritMono
{
    /// <summary>
    /// Every tile created here. RefreshMapData returns this same list, so the next clear empties it
    /// again.
    /// </summary>
    private List<Game6Item> allItems = new List<Game6Item>();
    public Game6Node page;

    private GameMapModel gmm;
    public Game6Item game17ItemPf;
    public GridLayoutGroup gridGroup;

    private GameMap gameMap;

    void Start()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
        }
        else
        {
            gameMap = new GameMap(page.gameId);
        }
    }

    public List<Game6Item> RefreshMapData()
    {
        if (CheckHotFixMethod())
        {
            return (List<Game6Item>) InvokeHotFix(null);
        }

        ClearItem();

        gmm = gameMap.GetTargetMapData(page.game17DataModel.currentConfig.mapConfigId);
        transform.GetComponent<RectTransform>().sizeDelta = gmm.mapSize;
        gameMap.SetGridLayoutGroupData(gmm, gridGroup);

        if (EternalGameObject.Instance.rootCanvas.GetComponent<CanvasScaler>().matchWidthOrHeight == 1f)
        {
            transform.localScale = Vector3.one * 0.75f;
        }

        // One tile per cell, e.g. 4 rows by 5 columns gives 20 tiles.
        for (int i = 0; i < gmm.mapRow * gmm.mapColumn; i++)
        {
            var item = Instantiate(game17ItemPf, gridGroup.transform);
            item.GetComponent<CommonAnimationNew>().scaleAnimationList[1].playTime = Random.Range(0.3f, 0.6f);
            item.SetShadowSize(gmm.cellShadowSizeWidth, gmm.cellShadowSizeHeight);
            allItems.Add(item);
        }

        return allItems;
    }

    public void ClearItem()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(null);
        }
        else
        {
            if (allItems == null)
            {
                allItems = new List<Game6Item>();
            }
            else
            {
                for (int i = 0; i < allItems.Count; i++)
                {
                    Destroy(allItems[i].gameObject);
                }
            }

            allItems.Clear();
        }
    }
}
