/*
 * Loads asset bundles from paths under StreamingAssets and caches each loaded bundle by its full
 * path in one shared instance. GetBundle is where loading happens; the JSON and prefab helpers go
 * through it, and GetSprite takes a bundle already loaded. Each helper returns null, not an error,
 * when the bundle or asset is absent.
 */
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// ab包管理
/// ab包从StreamingAssets下按路径加载，加载过的包会保留
/// </summary>
public class BundleManager
{
    private static BundleManager _instance;

    /// <summary>
    /// A plain class, so the instance is created on first access without any scene object.
    /// </summary>
    public static BundleManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BundleManager();
            }
            return _instance;
        }
    }

    /// <summary> 已加载的ab包，键为完整路径 </summary>
    private readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

    /// <summary>
    /// 获取ab包，找不到时返回null
    /// </summary>
    /// <param name="path">StreamingAssets下的路径</param>
    public AssetBundle GetBundle(string path)
    {
        string fullPath = Path.Combine(Application.streamingAssetsPath, path);
        AssetBundle bundle;
        // The truth test makes a cached bundle that Unity has since unloaded load again.
        if (bundles.TryGetValue(fullPath, out bundle) && bundle)
        {
            return bundle;
        }

        bundle = AssetBundle.LoadFromFile(fullPath);
        // Only successful loads are cached, so a missing file is tried again on every call.
        if (bundle)
        {
            bundles[fullPath] = bundle;
        }
        return bundle;
    }

    /// <summary>
    /// 获取图集ab包
    /// </summary>
    /// <param name="path">ab包路径</param>
    /// <param name="name">ab包所属的分组</param>
    public AssetBundle GetSpriteBundle(string path, string name)
    {
        // name is not used; the bundle is found by path alone.
        return GetBundle(path);
    }

    /// <summary>
    /// 获取ab包中的json表，找不到时返回null
    /// </summary>
    /// <param name="jsonName">表名</param>
    /// <param name="bundlePath">ab包路径</param>
    public JsonData GetCommonJsonData(string jsonName, string bundlePath)
    {
        AssetBundle bundle = GetBundle(bundlePath);
        if (!bundle)
        {
            return null;
        }

        TextAsset textAsset = bundle.LoadAsset<TextAsset>(jsonName);
        if (!textAsset)
        {
            return null;
        }
        // The text is parsed into a LitJson JsonData tree.
        return JsonMapper.ToObject(textAsset.text);
    }

    /// <summary>
    /// 获取ab包中的图片，ab包为空时返回null
    /// </summary>
    public Sprite GetSprite(string spriteName, AssetBundle bundle)
    {
        return bundle ? bundle.LoadAsset<Sprite>(spriteName) : null;
    }

    /// <summary>
    /// 实例化ab包中的预制体，实例与预制体同名，找不到时返回null
    /// </summary>
    /// <param name="name">预制体名</param>
    /// <param name="bundlePath">ab包路径</param>
    public GameObject GetGameObject(string name, string bundlePath)
    {
        AssetBundle bundle = GetBundle(bundlePath);
        if (!bundle)
        {
            return null;
        }

        GameObject prefab = bundle.LoadAsset<GameObject>(name);
        if (!prefab)
        {
            return null;
        }

        GameObject go = Object.Instantiate(prefab);
        go.name = name; // 去掉"(Clone)"，SingleGameBase按名字拼接ab包路径
        return go;
    }
}
