// Stand-in for the Unity engine (UnityEngine): an asset bundle is a folder. Tables come from <name>.json,
// sounds from <name>.wav, prefabs from the factories the host registers for the bundle's path (relative to
// Application.streamingAssetsPath).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private static readonly Dictionary<string, Dictionary<string, Func<GameObject>>> s_Prefabs =
            new Dictionary<string, Dictionary<string, Func<GameObject>>>();

        private string m_Folder;
        private Dictionary<string, Func<GameObject>> m_Factories;
        private readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();

        /// <summary>The host registers how a prefab of this bundle path is built.</summary>
        public static void RegisterPrefab(string bundlePath, string assetName, Func<GameObject> factory)
        {
            if (!s_Prefabs.TryGetValue(Key(bundlePath), out var factories))
                s_Prefabs[Key(bundlePath)] = factories = new Dictionary<string, Func<GameObject>>();
            factories[assetName] = factory;
        }

        private static string Key(string path)
        {
            return path.Replace('\\', '/').Trim('/');
        }

        /// <summary>
        /// A path that is already loaded gives a second bundle here, unlike Unity, which logs an
        /// error and returns null while a bundle with the same files is loaded.
        /// </summary>
        public static AssetBundle LoadFromFile(string path)
        {
            string root = Application.streamingAssetsPath;
            string relative = string.IsNullOrEmpty(root) ? path : Path.GetRelativePath(root, path);
            s_Prefabs.TryGetValue(Key(relative), out var factories);
            if (!Directory.Exists(path) && factories == null) return null;
            return new AssetBundle { name = Key(relative), m_Folder = path, m_Factories = factories };
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            string key = typeof(T).Name + ":" + name;
            if (m_Loaded.TryGetValue(key, out var loaded) && loaded) return (T)loaded;
            Object asset = null;
            // Only GameObject, TextAsset and AudioClip assets are found here, and other types give
            // null, unlike Unity, which loads any asset type the bundle holds.
            if (typeof(T) == typeof(GameObject) && m_Factories != null && m_Factories.TryGetValue(name, out var factory))
            {
                asset = EngineLoop.BuildAsset(factory);
                asset.name = name;
            }
            else if (typeof(T) == typeof(TextAsset) && File.Exists(FilePath(name, ".json")))
                asset = new TextAsset(File.ReadAllText(FilePath(name, ".json"))) { name = name };
            else if (typeof(T) == typeof(AudioClip) && File.Exists(FilePath(name, ".wav")))
                asset = AudioClip.FromWav(name, File.ReadAllBytes(FilePath(name, ".wav")));
            if (asset != null) m_Loaded[key] = asset;
            return (T)asset;
        }

        private string FilePath(string name, string extension)
        {
            return Path.Combine(m_Folder, name + extension);
        }

        /// <summary>With true, the assets loaded from the bundle are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (var asset in m_Loaded.Values) DestroyNow(asset);
            m_Loaded.Clear();
            m_Destroyed = true;
        }
    }
}
