/*
 * Loads every map size entry for a game from its MapSizeConfig JSON and scales each one to fit the
 * canvas width. It then serves entries by 1-based position and copies their sizes into a
 * GridLayoutGroup. Cells, spacing, padding and the overall size all use one factor, so the board
 * keeps its aspect ratio.
 */
using System.Collections.Generic;
using System.Globalization;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class GameMap : HotFixBase {
    private List<GameMapModel> gameMapModels = new List<GameMapModel>();

    public GameMap(int gameId) {
        JsonData data = SingleGameManager.Instance.GetGameJsonData("Game" + gameId + "MapSizeConfig");
        for (int i = 0; i < data.Count; i++) {
            GameMapModel model = new GameMapModel();
            model.id = int.Parse(data[i].TryGetString("Id"));
            model.mapRow = int.Parse(data[i].TryGetString("MapRow"));
            model.mapColumn = int.Parse(data[i].TryGetString("MapColumn"));
            model.cellSizeWidth = float.Parse(data[i].TryGetString("CellSizeWidth"), CultureInfo.InvariantCulture);
            model.cellSizeHeight = float.Parse(data[i].TryGetString("CellSizeHeight"), CultureInfo.InvariantCulture);
            // Shadow sizes are optional and stay 0 when the key is empty or absent.
            if (!string.IsNullOrEmpty(data[i].TryGetString("cellShadowSizeWidth"))) {
                model.cellShadowSizeWidth = float.Parse(data[i].TryGetString("cellShadowSizeWidth"), CultureInfo.InvariantCulture);
            }
            if (!string.IsNullOrEmpty(data[i].TryGetString("cellShadowSizeHeight"))) {
                model.cellShadowSizeHeight = float.Parse(data[i].TryGetString("cellShadowSizeHeight"), CultureInfo.InvariantCulture);
            }
            model.cellSpacingWidth = float.Parse(data[i].TryGetString("CellSpacingWidth"), CultureInfo.InvariantCulture);
            model.cellSpacingHeight = float.Parse(data[i].TryGetString("CellSpacingHeight"), CultureInfo.InvariantCulture);
            model.repairSpace = int.Parse(data[i].TryGetString("RepairSpace"));
            model.screenSpace = int.Parse(data[i].TryGetString("ScreenSpace"));

            // The unscaled size is the cells, plus the gaps between them, plus padding on both
            // sides: 3 columns of width 200 with spacing 20 and padding 30 give 600 + 40 + 60 =
            // 700.
            float height = model.mapRow * model.cellSizeHeight + (model.mapRow - 1) * model.cellSpacingHeight + model.repairSpace * 2;
            float width = model.mapColumn * model.cellSizeWidth + (model.mapColumn - 1) * model.cellSpacingWidth + model.repairSpace * 2;
            // The factor fits the width into the canvas minus screenSpace on each side. With a
            // canvas 1080 wide and screenSpace 50, 980 / 700 = 1.4, so the width becomes 980 and
            // the height grows by the same 1.4.
            float scale = (EternalGameObject.canvasWidth - model.screenSpace * 2) / width;
            width *= scale;
            height *= scale;
            model.mapSize = new Vector2(width, height);
            // Cell size, spacing and padding are rescaled so the grid matches mapSize; the padding
            // is an int, so it is rounded to the nearest unit.
            model.repairSpace = Mathf.RoundToInt(model.repairSpace * scale);
            model.cellSizeWidth *= scale;
            model.cellSizeHeight *= scale;
            model.cellShadowSizeWidth *= scale;
            model.cellShadowSizeHeight *= scale;
            model.cellSpacingWidth *= scale;
            model.cellSpacingHeight *= scale;
            gameMapModels.Add(model);
        }
    }

    public GameMapModel GetTargetMapData(int index) {
        if (CheckHotFixMethod()) { return (GameMapModel)InvokeHotFix(index);}
        // Entries are picked by their position in the config, not by their id field; an index
        // below 1 or past the last entry makes the list indexer throw.
        index = index - 1;
        return gameMapModels[index];
    }

    public void SetGridLayoutGroupData(GameMapModel gmm, GridLayoutGroup gridGroup) {
        if (CheckHotFixMethod()) { InvokeHotFix(gmm, gridGroup);return;}
        gridGroup.cellSize = new Vector2(gmm.cellSizeWidth, gmm.cellSizeHeight);
        gridGroup.spacing = new Vector2(gmm.cellSpacingWidth, gmm.cellSpacingHeight);
        // Padding is the same rounded repairSpace on all four sides.
        gridGroup.padding = new RectOffset(gmm.repairSpace, gmm.repairSpace, gmm.repairSpace, gmm.repairSpace);
        // constraintCount takes the column count, which sets the columns when the group's
        // constraint is a fixed column count.
        gridGroup.constraintCount = gmm.mapColumn;
    }
}

public class GameMapModel {
    /// <summary>
    /// Parsed from the config, but lookup goes by position instead.
    /// </summary>
    public int id;
    /// <summary>
    /// 行数
    /// </summary>
    public int mapRow;
    /// <summary>
    /// 列数
    /// </summary>
    public int mapColumn;
    /// <summary>
    /// 单元格宽度
    /// </summary>
    public float cellSizeWidth;
    /// <summary>
    /// 单元格高度
    /// </summary>
    public float cellSizeHeight;
    public float cellShadowSizeWidth;
    public float cellShadowSizeHeight;
    /// <summary>
    /// 单元格之间的间距
    /// </summary>
    public float cellSpacingWidth;
    public float cellSpacingHeight;
    public Vector2 mapSize;

    /// <summary>
    /// The constructor overwrites these defaults with the parsed RepairSpace and ScreenSpace
    /// values.
    /// </summary>
    public int repairSpace = 30;
    public int screenSpace = 50;
}
