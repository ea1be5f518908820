/*
 * Plays audio from asset bundles on one lazily created object that survives scene loads. Music
 * goes through a single looping AudioSource, added on first use and then reused. Each temporary
 * sound gets its own new AudioSource, kept in tempSources until a coroutine destroys it after a
 * set time or ClearAllTempAudio destroys them all. Clips come from BundleManager through LoadClip,
 * which logs and returns null when the bundle or clip is missing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音频管理
/// 背景音乐使用一个循环播放的AudioSource，临时音效每次新建AudioSource，播放结束后移除
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance;

    public static AudioManager Instance
    {
        get
        {
            // The first access builds the object and marks it to survive scene loads, so later
            // calls share that one component.
            if (_instance == null)
            {
                GameObject audioManager = new GameObject();
                _instance = audioManager.AddComponent<AudioManager>();
                audioManager.name = _instance.GetType().ToString();
                DontDestroyOnLoad(audioManager);
            }
            return _instance;
        }
    }

    /// <summary> 公共音效ab包 </summary>
    private const string CommonAudioPath = "Audio/Common";

    private AudioSource musicSource;

    private readonly List<AudioSource> tempSources = new List<AudioSource>();

    /// <summary>
    /// 播放背景音乐(循环)
    /// </summary>
    /// <param name="audioName">音频名</param>
    /// <param name="assetName">ab包路径</param>
    public void PlayMusic(string audioName, string assetName)
    {
        if (!musicSource)
        {
            musicSource = gameObject.AddComponent<AudioSource>();
        }
        // A missing clip still replaces the old one, so the source then plays nothing.
        musicSource.clip = LoadClip(audioName, assetName);
        musicSource.loop = true;
        musicSource.Play();
    }

    public void StopMusic()
    {
        if (musicSource)
        {
            musicSource.Stop();
        }
    }

    /// <summary>
    /// 播放临时音效，总是返回播放它的AudioSource，找不到音频时clip为null
    /// </summary>
    /// <param name="audioName">音频名</param>
    /// <param name="assetName">ab包路径，null为公共音效包</param>
    /// <param name="isLoop">是否循环</param>
    /// <param name="pitch">音调</param>
    /// <param name="playTime">播放时长，0为音频长度(循环音效一直播放到被清除)</param>
    public AudioSource PlayTempSound(string audioName, string assetName = null, bool isLoop = false, float pitch = 1, float playTime = 0)
    {
        // Every call adds another component to this object; no source is reused between sounds.
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.clip = LoadClip(audioName, assetName ?? CommonAudioPath);
        source.loop = isLoop;
        source.pitch = pitch;
        source.Play();
        tempSources.Add(source);

        // A positive playTime wins even for loops: a looping sound with playTime 3 is removed
        // after 3 seconds, while a looping sound with 0 stays until ClearAllTempAudio. The
        // non-loop wait is the clip's stored length, unchanged by pitch, and 0 when no clip was
        // found.
        if (playTime > 0)
        {
            StartCoroutine(RemoveTempSound(source, playTime));
        }
        else if (!isLoop)
        {
            StartCoroutine(RemoveTempSound(source, source.clip ? source.clip.length : 0));
        }
        return source;
    }

    /// <summary>
    /// 清除所有临时音效
    /// </summary>
    public void ClearAllTempAudio()
    {
        // Cancelling every pending timed removal first means none of them fires later for a list
        // already cleared; the music source is not in tempSources and keeps playing.
        StopAllCoroutines();
        for (int i = 0; i < tempSources.Count; i++)
        {
            if (tempSources[i])
            {
                Destroy(tempSources[i]);
            }
        }
        tempSources.Clear();
    }

    private IEnumerator RemoveTempSound(AudioSource source, float time)
    {
        yield return WaitForUtils.WaitForSecondsRealtime(time);
        tempSources.Remove(source);
        if (source)
        {
            Destroy(source);
        }
    }

    private AudioClip LoadClip(string audioName, string assetName)
    {
        AssetBundle bundle = BundleManager.Instance.GetBundle(assetName);
        AudioClip clip = bundle ? bundle.LoadAsset<AudioClip>(audioName) : null;
        if (!clip)
        {
            LogUtils.Log("找不到音频: " + assetName + "/" + audioName);
        }
        return clip;
    }
}
