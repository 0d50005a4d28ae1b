using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared looping BGM player; one AudioSource on a persistent object, tracks addressed by number
/// under Sound/BGM.
/// </summary>
public class SoundBGM : MonoBehaviour
{

	private static SoundBGM s_Instance = null;

	// 사운드 출력용 AudioSource
	private bool isWWWLoading;
	private AudioSource SoundSource;
	private Transform MyTransform;
	private int nowSoundNum;

	/// <summary>
	/// Only the instance getter calls this, so an instance found in the scene keeps SoundSource
	/// null and Play would throw.
	/// </summary>
	void soundSet()
	{
		// AudioSource 붙이기
		SoundSource = gameObject.AddComponent<AudioSource>();
		MyTransform = transform;
		nowSoundNum = -1;
		isWWWLoading = false;
	}


	/// <summary>
	/// 사운드를 출력하는 함수(위치 반영, Resources 폴더 안의 Sound 폴더내에 사운드들이 BGM, SE로 나뉘어 있어야 한다)
	/// </summary>
	/// <param name="SoundNumber"> 출력할 사운드 번호 </param>
	/// <param name="PlayPos"> 사운드를 출력할 위치 </param>
	public void Play(int SoundNumber, Vector3 PlayPos)
	{
		// 소리 Mute 시 대응방안 3 : 볼륨이 Mute의 설정값 수준으로 떨어질 때는 바로 리턴
		if (SoundSource.volume <= 0)
		{
			return;
		}

		MyTransform.position = PlayPos;
		if (SoundSource.clip != null)
		{
			// Resource clips are unloaded before the next load; bundle clips are only released
			// here, since their bundle was already unloaded after loading.
			if (!AManager.instance.isAssetBundles)
			{
				Resources.UnloadAsset(SoundSource.clip);
			}
			else
			{
				SoundSource.clip = null;
			}

		}

		AudioClip tclip;
		if (!AManager.instance.isAssetBundles)
		{
			tclip = Resources.Load("Sound/BGM/" + SoundNumber.ToString()) as AudioClip;
		}
		else
		{
			// Bundle loading is asynchronous, so the clip, loop flag and nowSoundNum are set later
			// in WWWPlay.
			StartCoroutine(WWWPlay(SoundNumber));
			return;
		}

		if (tclip == null)
		{
			Debug.Log(SoundNumber.ToString() + " = 소리없는 사운드 출력");
			return;
		}
		SoundSource.clip = tclip;
		SoundSource.loop = true;
		SoundSource.Play();
		nowSoundNum = SoundNumber;
	}

	public void Play(int SoundNumber)
	{
		// 소리 Mute 시 대응방안 3 : 볼륨이 Mute의 설정값 수준으로 떨어질 때는 바로 리턴
		if (SoundSource.volume <= 0)
		{
			return;
		}

		if (SoundSource.clip != null)
		{
			if (!AManager.instance.isAssetBundles)
			{
				Resources.UnloadAsset(SoundSource.clip);
			}
			else
			{
				SoundSource.clip = null;
			}

		}

		AudioClip tclip;
		if (!AManager.instance.isAssetBundles)
		{
			 tclip = Resources.Load("Sound/BGM/" + SoundNumber.ToString()) as AudioClip;
		}
		else
		{
			StartCoroutine(WWWPlay(SoundNumber));
			return;
		}

		if (tclip == null)
		{
			Debug.Log(SoundNumber.ToString() + " = 소리없는 사운드 출력");
			return;
		}
		SoundSource.clip = tclip;
		SoundSource.loop = true;
		SoundSource.Play();
		nowSoundNum = SoundNumber;
	}

	IEnumerator WWWPlay(int SoundNumber)
	{
		isWWWLoading = true;
		// URL example: base + "/Sound/BGM/7.unity3d" for track 7; the asset inside is looked up by
		// the name "7".
		WWW readmusic = new WWW(AManager.instance.getAssetBundleURL() + "/Sound/BGM/" + SoundNumber + ".unity3d");
		yield return readmusic;

		// An empty or non-bundle download leaves the old clip state and nowSoundNum untouched.
		if (readmusic.size > 0 && readmusic.assetBundle != null)
		{
			// Asset Bundle 생성
			AssetBundle bundle = readmusic.assetBundle;

			// 번들에서 음악 데이터 검색
			AudioClip temClip = bundle.Load(string.Empty + SoundNumber, typeof(AudioClip)) as AudioClip;

			// 사용이 완료된 www 변수는 메모리 누출을 방지 위해 정리함
			if (readmusic != null)
			{
				// Unload(false) frees the bundle but keeps the loaded clip alive for playback.
				readmusic.assetBundle.Unload(false);
				readmusic.Dispose();
				readmusic = null;
			}

			SoundSource.clip = temClip;
			SoundSource.loop = true;
			SoundSource.Play();
			nowSoundNum = SoundNumber;
		}
		else
		{
			Debug.Log(SoundNumber.ToString() + " = www 소리없는 사운드 출력 ");
			readmusic.Dispose();
		}
		isWWWLoading = false;
		yield break;
	}

	/// <summary>
	/// 사운드 출력을 멈추는 함수
	/// </summary>
	public void Stop()
	{
		if (SoundSource == null)
		{
			return;
		}

		SoundSource.Stop();
		nowSoundNum = -1;
	}

	/// <summary>
	/// 노래가 틀고 있는지 확인하는 함수 (true: 노래중...)
	/// </summary>
	public bool IsPlaying()
	{
		if (AManager.instance.isAssetBundles) {
				// While a bundle download is in flight, report playing so callers do not start the
				// same track again.
				if (SoundSource != null && !SoundSource.isPlaying && isWWWLoading){
					return true;
				}
		 }
		if (SoundSource == null)
		{
			return false;
		}

		return SoundSource.isPlaying;
	}

	/// <summary>
	/// 사운드 출력을 일시정지하는 함수
	/// </summary>
	public void Pause()
	{
		if (SoundSource == null)
		{
			return;
		}
		// Stop rather than Pause is used, so Resume restarts the track from the beginning by
		// reloading it.
		SoundSource.Stop();
	}

	/// <summary>
	/// Pause함수로 일시정제된 노래를 다시 이어서 재생하는 함수
	/// </summary>
	public void Resume()
	{
		if (SoundSource == null)
		{
			return;
		}

		if (SoundSource.volume <= 0)
		{
			return;
		}

		// Stop sets nowSoundNum to -1, so Resume after Stop does nothing.
		if (nowSoundNum > -1)
		{
			Play(nowSoundNum);
		}
	}

	/// <summary>
	/// 사운드 볼륨을 바꾸는 함수
	/// </summary>
	/// <param name="setVolume"> 바꿀 볼륨 설정값 </param>
	public void SetVolume(float setVolume)
	{
        SoundSource.volume = setVolume;
    }

	/// <summary>
	/// 사운드 볼륨을 불러오는 함수
	/// </summary>
	/// <returns> 현재 볼륨 설정값 </returns>
	public float GetVolume()
	{
		return SoundSource.volume;
	}

	/// <summary>
	/// 현재 재생중인 사운드의 위치를 바꾸는 함수
	/// </summary>
	/// <param name="PlayPos"> 바꿀 사운드의 위치 </param>
	public void SetSoundPos(Vector3 PlayPos)
	{
		MyTransform.position = PlayPos;
	}

	/**
	 * Singleton Pattern Section with auto create
	 * */
	public static SoundBGM instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(SoundBGM)) as SoundBGM;
			}

			if (s_Instance == null)
			{
				GameObject obj = new GameObject("Sound_BGM");
				s_Instance = obj.AddComponent(typeof(SoundBGM)) as SoundBGM;
				// Survives scene loads so music continues across scenes.
				DontDestroyOnLoad(obj);
				s_Instance.soundSet();
			}

			return s_Instance;
		}
	}
	void OnApplicationQuit()
	{
		s_Instance = null;
	}
}
