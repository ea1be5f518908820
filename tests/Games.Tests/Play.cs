using com.rensavel.wlzgchild;
using LitJson;
using Player;
using UnityEngine;

/// <summary>Drives the player as a user does: start with the host's argument, typed commands, the host's reports.</summary>
public static class Play
{
    public static void Start(string targetGameInfo)
    {
        Random.InitState(1);                       // the same draws every run: each test takes one path
        MainScene.Boot(targetGameInfo);
    }

    public static void Run(params string[] commands)
    {
        foreach (var command in commands) Commands.Run(command);
    }

    public static T Get<T>(string path)
    {
        return Commands.Find(path).GetComponent<T>();
    }

    /// <summary>The last settle report the host received, or null.</summary>
    public static JsonData LastSettle()
    {
        return WlzgTool.Settles.Count == 0 ? null : JsonMapper.ToObject(WlzgTool.Settles[WlzgTool.Settles.Count - 1]);
    }
}
