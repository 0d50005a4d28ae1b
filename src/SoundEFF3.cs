/*
 * Plays numbered one-shot effects from Sound/Effect_3 through a single AudioSource owned by a
 * persistent singleton. It loads clips synchronously from Resources, or asynchronously from a
 * per-number asset bundle when AManager.instance.isAssetBundles is true. nowSndNum stores the
 * loaded number so a repeat replays the held clip without reloading. With bundles, WWWPlay does
 * the assigning, playing and caching once the download ends.
 */
using System.Collections;
using UnityEngine;

public class SoundEFF3 : MonoBehaviour
{
    /// <summary>
    /// This AudioSource is added in Awake, and the other members null-check it before use.
    /// </summary>
    private AudioSource SoundSource;
    private Transform MyTransform;
    /// <summary>
    /// -1 means no clip is cached, and any other value is the number of the clip currently
    /// assigned.
    /// </summary>
    private int nowSndNum;
    private bool vibrateCheck = true;

    static SoundEFF3 s_Instance = null;

    void Awake()
    {

        SoundSource = gameObject.AddComponent<AudioSource>();
        MyTransform = this.transform;

        nowSndNum = -1;
    }

    public void Play(int SoundNumber, Vector3 PlayPos)
    {
        // Zero or negative volume returns before the position, the clip or the cache is touched.
        if (SoundSource.volume <= 0.0f)
            return;

        MyTransform.position = PlayPos;

        // The same number again reuses the assigned clip and just plays it from the start.
        if (nowSndNum != SoundNumber)
        {
            if (SoundSource.clip != null)
            {
                // Resource clips are unloaded before the next load; bundle clips are only
                // dereferenced, and the cached number is dropped with them.
                if (AManager.instance.isAssetBundles == false)
                {
                    Resources.UnloadAsset(SoundSource.clip);
                }
                else
                {
                    SoundSource.clip = null;
                    nowSndNum = -1;
                }
            }
            AudioClip sound_1;

            if (AManager.instance.isAssetBundles == false)
            {
                // For example, SoundNumber 20 loads "Sound/Effect_3/20" from Resources.
                sound_1 = Resources.Load("Sound/Effect_3/" + SoundNumber) as AudioClip;
            }
            else
            {
                // Returns immediately, and the download coroutine plays the clip and sets
                // nowSndNum when it completes.
                StartCoroutine(WWWPlay(SoundNumber));
                return;
            }

            // An unavailable resource logs its number and plays nothing.
            if (sound_1 == null)
            {
                Debug.Log(SoundNumber + " = 사운드 없는 소리 플레이");
                return;
            }

            SoundSource.clip = sound_1;
        }

        nowSndNum = SoundNumber;
        SoundSource.loop = false;
        SoundSource.Play();
    }

    /// <summary>
    /// Same steps as the positional overload, but it doesn't move the object.
    /// </summary>
    public void Play(int SoundNumber)
    {

        if (SoundSource.volume <= 0.0f)
            return;

        if (nowSndNum != SoundNumber)
        {
            if (SoundSource.clip != null)
            {
                if (AManager.instance.isAssetBundles == false)
                {
                    Resources.UnloadAsset(SoundSource.clip);
                }
                else
                {
                    SoundSource.clip = null;
                    nowSndNum = -1;
                }
            }
            AudioClip sound_1;

            if (AManager.instance.isAssetBundles == false)
            {
                sound_1 = Resources.Load("Sound/Effect_3/" + SoundNumber) as AudioClip;
            }
            else
            {
                StartCoroutine(WWWPlay(SoundNumber));
                return;
            }

            if (sound_1 == null)
            {
                Debug.Log(SoundNumber + " = 사운드 없는 소리 플레이");
                return;
            }

            SoundSource.clip = sound_1;
        }

        nowSndNum = SoundNumber;
        SoundSource.loop = false;
        SoundSource.Play();
    }

    IEnumerator WWWPlay(int SoundNumber)
    {
        // For example, number 4 downloads "<bundle URL>/Sound/Effect_3/4.unity3d" and loads the
        // asset "4" from it.
        WWW readmusic = new WWW(AManager.instance.getAssetBundleURL() + "/Sound/Effect_3/" + SoundNumber + ".unity3d");
        yield return readmusic;

        // An empty or non-bundle download is only logged.
        if (readmusic.size > 0 && readmusic.assetBundle != null)
        {
            AssetBundle bundle = readmusic.assetBundle;
            AudioClip temClip = bundle.Load(string.Empty + SoundNumber, typeof(AudioClip)) as AudioClip;

            if (readmusic != null)
            {
                // Unload(false) drops the bundle while keeping temClip loaded for playback.
                readmusic.assetBundle.Unload(false);
                readmusic.Dispose();
                readmusic = null;
            }

            SoundSource.clip = temClip;
            SoundSource.loop = false;
            SoundSource.Play();
            nowSndNum = SoundNumber;
        }
        else
        {
            Debug.Log(SoundNumber + " = www 소리없는 사운드 출력 ");
            readmusic.Dispose();
        }
    }

    public void Stop()
    {
        if (SoundSource == null)
            return;

        SoundSource.Stop();
    }

    public bool IsPlaying()
    {
        if (SoundSource == null)
            return false;

        return SoundSource.isPlaying;
    }

    public void Pause()
    {
        if (SoundSource == null)
            return;

        SoundSource.Pause();
    }

    /// <summary>
    /// Sets the AudioSource volume directly, and zero or below makes Play skip entirely.
    /// </summary>
    public void SetVolume(float setVolume)
    {
        if (SoundSource == null)
            return;

        SoundSource.volume = setVolume;
    }

    public float GetVolume()
    {
        if (SoundSource == null)
            return 0.0f;

        return SoundSource.volume;
    }

    public void SetSoundPos(Vector3 PlayPos)
    {
        MyTransform.position = PlayPos;
    }

    public void Vibrate()
    {
        if (VibrateCheck == false)
            return;
    }

    public bool VibrateCheck
    {
        get { return vibrateCheck; }
        set { vibrateCheck = value; }
    }

    /// <summary>
    /// 이 클래스의 인스턴스를 접근하는 프로퍼티임.
    /// </summary>
    public static SoundEFF3 instance
    {
        // Looks for an existing SoundEFF3 first, and otherwise builds a "Sound_EFF3" object that
        // survives scene loads.
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(SoundEFF3)) as SoundEFF3;
            }

            if (s_Instance == null)
            {
                GameObject obj = new GameObject("Sound_EFF3");
                s_Instance = obj.AddComponent(typeof(SoundEFF3)) as SoundEFF3;
                DontDestroyOnLoad(obj);
            }
            return s_Instance;
        }
    }

    void OnApplicationQuit()
    {
        // Resets the static so that later access performs the lookup or creation again.
        s_Instance = null;
    }
};
