/*
 * Loads one level layout from a JSON text asset in Resources into a MapModel and splits its grid
 * string into per-cell tokens; GameManager then sizes its tile matrix from the first model.
 * LoadData must succeed before CreateMatrixObject, which reads lstMapModel[0].
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class InstanceManager {

    MapModel mapModel;
    public string[] GridData;
    public List<MapModel> lstMapModel = new List<MapModel>();
    public InstanceManager()
    {

    }

    /// <summary>
    /// Clears earlier data first, so a missing asset returns with both collections empty; line
    /// indexes the file's Level array, and movesRequired is saved to prefs for the star rating.
    /// </summary>
    public void LoadData(int level, int line)
    {
        GridData = new string[] { };
        lstMapModel.Clear();
        TextAsset textAsset = (TextAsset)Resources.Load("Data/level" + level);
        if (textAsset == null)
        {
            Debug.Log("not exits data");
            return;
        }
        Debug.Log(textAsset.name);
        mapModel = new MapModel();
        JSONNode root = SimpleJSON.JSON.Parse(textAsset.text);
        mapModel.movesRequired = root["Level"][line]["movesRequired"].AsInt;
        mapModel.gridData = root["Level"][line]["gridData"].Value;
        mapModel.width = root["Level"][line]["width"].AsInt;
        mapModel.height = root["Level"][line]["height"].AsInt;
        lstMapModel.Add(mapModel);
        GridData = getData(mapModel.gridData);
        ObscuredPrefs.SetInt("movesRequired", mapModel.movesRequired);
    }
    /// <summary>
    /// Splits on '-', so "a-b-c" gives three cell names in row-major order.
    /// </summary>
    public string[] getData(string data)
    {
        return data.Split('-');
    }
    public GameObject[,] CreateMatrixObject()
    {
        return new GameObject[lstMapModel[0].width, lstMapModel[0].height];
    }
}
