/*
 * Sets up app-wide state and bridges the game to its Android host. Awake publishes the static
 * Instance, records the first-run flag, sets frame rate and sleep mode, and routes Unity log
 * messages to LogUtils.LogToFile. Start then measures the root canvas in a coroutine, opens the
 * start page, loads shared sprite, font and shader bundles, and asks the host for a game to
 * launch. Quit, settlement reporting and back press each call a static method on the same host
 * Java class. Focus changes update the static runInBackground flag and notify an optional
 * listener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 作用：
///     作为一个游戏对象类
///     持续管理、刷新游戏中的一切信息
///     存在于整个游戏的生命周期中
/// </summary>
public class EternalGameObject : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can use it only from their Start or later; if a second
    /// instance wakes, it replaces the first.
    /// </summary>
    public static EternalGameObject Instance;

    [HideInInspector] // 公共背景AB包
    public static AssetBundle commonBgAb;

    [HideInInspector] // 基础公共图集AB包
    public static AssetBundle commonBasicspriteAb;

    [HideInInspector] // 常用按钮AB包
    public static AssetBundle commonButtonAb;

    [HideInInspector] // 常用图标AB包
    public static AssetBundle commonIconAb;

    [HideInInspector] // 其他常用图片资源AB包
    public static AssetBundle otherSpriteAb;

    [HideInInspector] // 常用字体AB包
    public static AssetBundle fontJdzytj;
    
    [HideInInspector] // 颜色渐变shader
    public static AssetBundle imageColorChangeAb;
    
    [HideInInspector] // 颜色渐变shaderV
    public static AssetBundle imageColorChangeVAb;

    [HideInInspector] // 延迟执行函数的当前计时
    public float currentDelayTime;
    [HideInInspector] // 是否第一次进入游戏
    public bool firstRun;
    public bool isDebugLog = true; // 是否保留Log到文件
    public bool isLocalVersion = true; // 加载全局变量表
    public bool isNeverSleep = true; // 是否禁用手机的自动待机
    [HideInInspector] // 是否检查网络延迟时间间隔
    public bool isCheckNetDelay = true;
    [HideInInspector] // 是否已经处理过第一次进入游戏的逻辑
    public bool isLoadedAB;
    public RectTransform rootCanvas; // 提供数据支持的画布
    public static bool runInBackground; // 状态栏处理标记

    /// <summary>
    /// canvas横纵轴像素
    /// </summary>
    public static float canvasWidth, canvasHeight;

    /// <summary>
    /// canvas横纵比例
    /// </summary>
    public static float canvasWidthScale, canvasHeightScale;

    public static float screenWidthScale, screenHeightScale;

    /// <summary>
    /// CanvasScaler横纵像素
    /// </summary>
    public static int pixelWidth, pixelHeight;

    public static string code = "";

    public OnApplicationFocusListener onApplicationFocusListener;

    private void Awake()
    {
        Instance = this;
        RefreshFirstRun(); // 获取第一次运行游戏的标记
        Application.targetFrameRate = 60;
        // Read after the inspector value is applied, so unticking isNeverSleep hands sleep control
        // back to the system setting.
        Screen.sleepTimeout = isNeverSleep ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting;

        //把unity客户端打印信息输出到指定的文件中
        Application.logMessageReceived += LogUtils.LogToFile;
    }

    private void Start()
    {
        LogUtils.Log(Application.persistentDataPath);
        StartCoroutine(UIDataInit());
        PageManager.Instance.OpenPage<StartPage>();
        // The bundles sit in static fields and load only while the field is empty, so a later
        // Start finds them set and skips loading.
        if (!commonBgAb)
            commonBgAb = BundleManager.Instance.GetSpriteBundle("Common/Background", "CommonResources");
        if (!commonBasicspriteAb)
            commonBasicspriteAb = BundleManager.Instance.GetSpriteBundle("Common/Basicsprite", "CommonResources");
        if (!commonButtonAb)
            commonButtonAb = BundleManager.Instance.GetSpriteBundle("Common/Button", "CommonResources");
        if (!commonIconAb)
            commonIconAb = BundleManager.Instance.GetSpriteBundle("Common/Icon", "CommonResources");
        BundleManager.Instance.GetBundle("Font/HYCuYuanJ");
        BundleManager.Instance.GetBundle("Font/FZCYJT");
        
        
        
        //颜色Shader
        LoadShader(ref imageColorChangeAb, "imagecolorchange");
        // Passing the static field by ref lets LoadShader store the bundle straight into it.
        LoadShader(ref imageColorChangeVAb, "imagecolorchangev");

        // Runs last in Start, after the start page is open; the game load itself is delayed
        // further inside LoadGame.
        LoadGame();
    }

    /// <summary>
    /// Loads "Shader/&lt;name&gt;" only when the field is empty, then takes the material of the
    /// same name from it. It reassigns that material's shader with the one Shader.Find returns for
    /// the same shader name, so the material uses the runtime's copy of that shader. If the bundle
    /// fails to load, the field stays empty and a later call tries again.
    /// </summary>
    public void LoadShader(ref AssetBundle assetBundle,string shaderName)
    {
        if (!assetBundle)
        {
            assetBundle = BundleManager.Instance.GetBundle("Shader/"+shaderName);
            if (assetBundle)
            {
                Material mt = assetBundle.LoadAsset<Material>(shaderName);
                mt.shader = Shader.Find(mt.shader.name);
            }
        }
    }
    
    private void Update()
    {
        InputUtils.GetTouchEscape();
    }

    public void LoadGame() //加载第三方传入的游戏信息
    {
        AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.rensavel.wlzgchild.WlzgTool");
        string gameInfo = androidJavaClass.CallStatic<string>("getTargetGameInfo");
        string[] gameInfoParts = gameInfo.Split('+');
        // The host string must have exactly two '+' parts, e.g. "12+3" loads game 12 at level 3
        // with int.MaxValue as the third argument. Any other shape does nothing. Both parts go
        // through int.Parse inside the delayed action, so a non-number throws 0.3 s later rather
        // than here.
        if (gameInfoParts.Length == 2)
            UIUtils.DelayExecuteAction(0.3f, () =>
            {
                SingleGameRootNode.LoadGame(int.Parse(gameInfoParts[0]), int.Parse(gameInfoParts[1]),
                    int.MaxValue);
            });
    }

    public void Quit()
    {
        AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.rensavel.wlzgchild.WlzgTool");
        androidJavaClass.CallStatic("closeUnity"); //退出应用
    }

    public void GameSettleCallback(JsonData json)
    {
        // The settlement data is sent to the host as one JSON string.
        string jsonStr = json.ToJson();
        AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.rensavel.wlzgchild.WlzgTool");
        androidJavaClass.CallStatic("GanmeSettleInfo", jsonStr); //上报结算信息
    }

    //游戏内部按钮点击事件，以及手机返回键点击事件反馈
    public void GameBackPress()
    {
        AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.rensavel.wlzgchild.WlzgTool");
        androidJavaClass.CallStatic("gameBackPress"); //通知返回
    }


    /// <summary>
    /// Ends the current game through SingleGameManager, then stops music and clears temporary audio
    /// clips.
    /// </summary>
    public void CloseGameNode()
    {
        SingleGameManager.Instance.GameExit(true);
        AudioManager.Instance.StopMusic();
        AudioManager.Instance.ClearAllTempAudio();
    }

    public void DestroyUnUser()
    {
        Resources.UnloadUnusedAssets();
    }

    private IEnumerator UIDataInit()
    {
        //分辨率 IPhone X  这种比较长的手机 北京需要使用wide 适配
        if ((float) Screen.width / Screen.height > 0.625f)
        {
            rootCanvas.GetComponent<CanvasScaler>().matchWidthOrHeight = 1.0f;
            // Waits one frame so the canvas rect is laid out again with the new match value before
            // it is read below.
            yield return WaitForUtils.WaitFrame;
        }

        canvasWidth = rootCanvas.rect.width;
        canvasHeight = rootCanvas.rect.height;
        screenWidthScale = rootCanvas.localScale.x;
        screenHeightScale = rootCanvas.localScale.y;
        var scalerSize = rootCanvas.GetComponent<CanvasScaler>().referenceResolution;
        pixelWidth = (int) scalerSize.x;
        pixelHeight = (int) scalerSize.y;
        // Scale is the laid-out canvas size over the reference resolution, e.g. reference
        // 1080x1920 with a rect of 1080x2340 gives 1 and 1.21875.
        canvasWidthScale = canvasWidth / pixelWidth;
        canvasHeightScale = canvasHeight / pixelHeight;
    }
    
    public delegate void OnApplicationFocusListener(bool isFocus);
    private void OnApplicationFocus(bool isFocus)
    {
        //runInBackground为False时，游戏暂停状态为True，游戏进行状态为False
        runInBackground = !isFocus;
        if (onApplicationFocusListener!=null)
        {
            onApplicationFocusListener(isFocus);
        }
    }

    /// <summary>
    /// Only the key's presence matters, not its stored 0. The first launch writes it and reports
    /// true; every later launch reports false.
    /// </summary>
    private void RefreshFirstRun()
    {
        if (PlayerPrefs.HasKey("firstRunKey"))
        {
            firstRun = false;
            return;
        }

        PlayerPrefs.SetInt("firstRunKey", 0);
        firstRun = true;
    }
}
