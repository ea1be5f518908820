/*
 * Loads every Game22MapDataConfig entry once, at construction, into Game22MapDataModel records.
 * Each record holds a config id, a bomb count and a comma-separated cell list parsed to integers.
 * GetTargetMapData then serves a random layout matching a requested id and bomb count.
 */
using System.Collections.Generic;
using LitJson;

public class Game22MapData : HotFixBase
{
    public Game22MapData()
    {
        JsonData _JD = SingleGameManager.Instance.GetGameJsonData("Game22MapDataConfig");
        for (int i = 0; i < _JD.Count; i++)
        {
            var _mapDataModel = new Game22MapDataModel();
            _mapDataModel.mapConfigId = int.Parse(_JD[i].TryGetString("MapConfigId", ""));
            _mapDataModel.bombsNum = int.Parse(_JD[i].TryGetString("BombsNum", ""));
            _mapDataModel.mapData = new List<string>(_JD[i].TryGetString("MapData", "").Split(',')).ConvertAll(x => int.Parse(x));

            gmdms.Add(_mapDataModel);
        }
    }

    private List<Game22MapDataModel> gmdms = new List<Game22MapDataModel>();

    /// <summary>
    /// Collects all records matching both keys and picks one uniformly. Returns null when none
    /// match, which RefreshMapData reports as an error.
    /// </summary>
    public Game22MapDataModel GetTargetMapData(int mapConfigId, int bombsNum)
    {
        List<Game22MapDataModel> _gmdms = new List<Game22MapDataModel>();
        for (int i = 0; i < gmdms.Count; i++)
        {
            if (gmdms[i].mapConfigId == mapConfigId && gmdms[i].bombsNum == bombsNum)
            {
                _gmdms.Add(gmdms[i]);
            }
        }
        if (_gmdms.Count > 0)
        {
            return _gmdms[UnityEngine.Random.Range(0, _gmdms.Count)];
        }
        return null;
    }
}

public class Game22MapDataModel
{
    public int mapConfigId;
    public int bombsNum;
    public List<int> mapData;
}
