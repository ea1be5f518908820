using System.IO;
using com.rensavel.wlzgchild;
using LitJson;
using Player;
using UnityEngine;
using Xunit;

/// <summary>Drives the player as a user does: start with the host's argument, typed commands, the host's reports.</summary>
public static class Play
{
    public static void Start(string targetGameInfo)
    {
        Random.InitState(1);                       // the same draws every run: each test takes one path
        MainScene.Boot(targetGameInfo);
    }

    /// <summary>
    /// Starts as Start does, on a copy of the tables in which one text of one table (a path under StreamingAssets)
    /// is replaced. The host's game loads 0.3 s after the start, from the copy.
    /// </summary>
    public static void StartEdited(string targetGameInfo, string table, string from, string to)
    {
        Start(targetGameInfo);
        string tables = Application.streamingAssetsPath, copy = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString());
        foreach (string file in Directory.GetFiles(tables, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(copy, Path.GetRelativePath(tables, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        string path = Path.Combine(copy, table), text = File.ReadAllText(path);
        Assert.Contains(from, text);
        File.WriteAllText(path, text.Replace(from, to));
        Application.streamingAssetsPath = copy;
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
