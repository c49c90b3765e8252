/*
 * Global audio access through a static Instance set by the first SoundManager to wake. Effects
 * play as one-shots on a shared source whose volume each call sets. Music plays on a looping
 * source with coroutine fades. A PlayerPrefs key stores sound on (1) or off (0); Start applies it
 * and SoundMute rewrites it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
/// <summary>
/// 声音管理
/// 用以游戏中播放
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager _instance;
    [SerializeField]
    protected AudioSource bg_music;
    [SerializeField]
    protected Toggle sound_toggle;
    [SerializeField]
    protected AudioSource Sound_Source;//发声源

    public static SoundManager Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        // Later instances do not replace the first and are not destroyed here.
        if (_instance == null)
            _instance = this;
    }

    void Start()
    {

        SetSound();
    }

    public void PlayAudioAtPositionByName(string name,Transform transform)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/"+name);
        // Plays a temporary clip at the main camera at volume 0.3, outside Sound_Source, so muting
        // that source does not silence it.
        AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position, 0.3f);
    }

    public void PlaySoundAudioByName(string name, float volunm)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/" + name);
        // The volume stays on Sound_Source after the call, which is why each effect method sets
        // its own.
        Sound_Source.volume = volunm;
        Sound_Source.PlayOneShot(clip);
    }
    public void PlayWechatSound()
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/微信提示音");
        Sound_Source.volume = 0.5f;
        Sound_Source.PlayOneShot(clip);
    }

    public void PlayFootStepSound()
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/脚步");
        Sound_Source.volume = 0.5f;
        Sound_Source.PlayOneShot(clip);
    }

    public void PlayTravelSound()
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/旅行声");
        Sound_Source.volume = 0.5f;
        Sound_Source.PlayOneShot(clip);
    }

    public void PlayComfirmSound()
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/按钮2");
        Sound_Source.volume = 0.5f;
        Sound_Source.PlayOneShot(clip);
    }

    public void PlayGameClickSound()
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/按钮2");
        Sound_Source.volume = 0.5f;
        Sound_Source.PlayOneShot(clip);
    }

    public void PlayTapSound()
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/打字");
        Sound_Source.volume = 0.25f;
        Sound_Source.PlayOneShot(clip);
    }

    public void PlaySoundAudioByName(string name)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/" + name);
        Sound_Source.volume = 1;
        Sound_Source.PlayOneShot(clip);
    }

    public void MusicBeggin(string name)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sounds/"+ name);
        bg_music.clip = clip;
        bg_music.loop = true;
        // Sets loop before fading in; PlayMusicByName swaps the clip without touching loop.
        StartCoroutine(MusicFadeIn());
    }
    public void StopMusic()
    {
        StartCoroutine(MusicFadeOut());
    }
    /// <summary>
    /// 替换当前音乐
    /// </summary>
    /// <returns></returns>
    IEnumerator MusicFadeOut()
    {
        while (bg_music.volume > 0)
        {
            // Volume drops by about 1 per second, so a fade from 0.4 takes about 0.4 s.
            // AudioSource clamps volume at 0, which ends the loop.
            bg_music.volume -= Time.deltaTime;
            if (bg_music.volume == 0)
                break;
            yield return null;
        }
        if (bg_music.isPlaying)
        {
            bg_music.Stop();
        }
    }
    /// <summary>
    /// 开始播放新的音乐
    /// </summary>
    /// <returns></returns>
    IEnumerator MusicFadeIn()
    {
        bg_music.Play();//播放新音乐
        bg_music.volume = 0;
        // Volume climbs about 1 per second from 0 and stops on the first frame at or above 0.4, so
        // it can land slightly higher, e.g. 0.39 plus a 0.02 s frame gives 0.41.
        while (bg_music.volume < 0.4)
        {
            bg_music.volume += Time.deltaTime;
            if (bg_music.volume == 0.4)
                yield break;
            yield return null;
        }
    }
    /// <summary>
    /// 改变音乐
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    IEnumerator ChangeMusic(string name)
    {
        // Waits for the fade-out to finish and stop the old music before swapping the clip, then
        // fades the new one in from 0.
        yield return StartCoroutine(MusicFadeOut());
        AudioClip clip = Resources.Load<AudioClip>("Sounds/" + name);
        bg_music.clip = clip;
        yield return StartCoroutine(MusicFadeIn());
    }
    public void PlayMusicByName(string name)
    {
        StartCoroutine(ChangeMusic(name));
    }

    /// <summary>
    /// UI的Toggle控制声音是否开启
    /// </summary>
    void SetUI()
    {
        if (PlayerPrefs.HasKey("音效"))
        {
            int soundSetting = PlayerPrefs.GetInt("音效");
            if (soundSetting == 1)
            {

                sound_toggle.isOn = true;
            }
            else if (soundSetting == 0)
            {

                sound_toggle.isOn = false;
            }
        }
        else
        {
            PlayerPrefs.SetInt("音效", 1);
            sound_toggle.isOn = true;

        }
    }
    /// <summary>
    /// 供界面开始读取
    /// </summary>
    public void SetSound()
    {
        // Stored values other than 0 or 1 leave mute untouched; a missing key is written as 1 with
        // sound on.
        if (PlayerPrefs.HasKey("音效"))
        {
            int soundSetting = PlayerPrefs.GetInt("音效");
            if (soundSetting == 1)
            {
                Sound_Source.mute = false;
                bg_music.mute = false;
            }
            else if (soundSetting == 0)
            {
                Sound_Source.mute = true;
                bg_music.mute = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("音效", 1);
            Sound_Source.mute = false;
            bg_music.mute = false;

        }
    }
    /// <summary>
    /// 声音开关，供游戏中添加监听
    /// </summary>
    /// <param name="soundmute"></param>
    public void SoundMute(bool soundmute)
    {
        // The argument means sound on: true stores 1 and unmutes both sources.
        if (soundmute)
        {
            PlayerPrefs.SetInt("音效", 1);
        }
        else
        {
            PlayerPrefs.SetInt("音效", 0);
        }
        Sound_Source.mute = !soundmute;
        bg_music.mute = !soundmute;
    }
}
