// Stand-in for the Unity player: builds the app's main scene (the editor-made scene is not rebuilt: only the
// root canvas with its scaler and PageManager, and the EternalGameObject that drives the app), as the
// player loads it, with the host's start argument.
using System;
using System.IO;
using com.rensavel.wlzgchild;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class MainScene
    {
        public const float FrameTime = 1f / 60;

        public static bool Closed
        {
            get { return WlzgTool.Closed; }
        }

        /// <summary>Starts the app as the host does with "gameId+level" ("" for none), and runs its first two frames
        /// (the start page opens in the first, its buttons are wired in the second).</summary>
        public static void Boot(string targetGameInfo)
        {
            EngineLoop.Reset();
            WlzgTool.TargetGameInfo = targetGameInfo ?? "";
            WlzgTool.Settles.Clear();
            WlzgTool.BackPresses = 0;
            WlzgTool.Closed = false;

            Screen.width = 1080;
            Screen.height = 1920;
            Application.streamingAssetsPath = Path.Combine(RepositoryRoot(), "src", "StreamingAssets");
            Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
            Directory.CreateDirectory(Application.persistentDataPath);
            Prefabs.RegisterAll();

            var canvas = new GameObject("Canvas", typeof(RectTransform));
            var rect = (RectTransform)canvas.transform;
            rect.sizeDelta = new Vector2(1080, 1920);
            rect.localPosition = new Vector3(540, 960, 0);
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
            canvas.AddComponent<PageManager>();

            var eternal = new GameObject("EternalGameObject");
            eternal.AddComponent<EternalGameObject>().rootCanvas = rect;

            EngineLoop.Frame(FrameTime);
            EngineLoop.Frame(FrameTime);
        }

        private static string RepositoryRoot()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                if (Directory.Exists(Path.Combine(dir.FullName, "src", "StreamingAssets")))
                    return dir.FullName;
            return Directory.GetCurrentDirectory();
        }
    }
}
