/*
 * Runs one play session: it spawns the hero, map and UI, spawns enemy waves for up to two area
 * triggers, and plays scripted event sequences read from text resources. When the enemies of an
 * area wave are all dead, the next wave spawns. When an area runs out of waves, its end event
 * plays, or the result popup opens. An event hides the hero and the first area's monsters, pauses
 * the actors and walks the script line by line in eventPlayParse. Parsing stops at waits, talk
 * lines and asset downloads and resumes through setEventWait, coroutines or outside calls to
 * eventPlayParse. resetEvent restores play or ends the game.
 */
using UnityEngine;
using System.Collections;

public class GManagerCS : MonoBehaviour
{
	/// <summary>
	/// Set while the current wave holds a monster whose type is 70 or more; getBossMode reads it.
	/// </summary>
	bool isBossMode;
	public bool isEventEnd;
	public bool isEventScript;
	public bool isEventSkip;
	public bool isEventWait;
	public bool isGameLoad;
	public bool isTalkSkipButton;
	public bool isNoCount;
	public bool isBGMChange;

	public bool isManOfSteel;
	public bool isThunderboltON;
	public bool isPad;

	public bool isSetHeroCostume;
	/// <summary>
	/// Grows by 10 for every spawned wave, and each monster's ID is AreaID plus its slot, so IDs of
	/// different waves do not collide as long as a wave has fewer than 10 monsters.
	/// </summary>
	int AreaID;
	int nowHeroCostume;
	/// <summary>
	/// Index into stringData of the next script line that eventPlayParse will run.
	/// </summary>
	int nowEventNum;
	float eventWaitTime;
	float eventWaitStartTime;
	public float GameStartTime;
	public float noConutStartTime;

	/// <summary>
	/// Script lines of the current event; each line is a command code and its arguments joined by
	/// '_'.
	/// </summary>
	string[] stringData;

	/// <summary>
	/// Dialogue lines from the event text: the shared list, followed by one list for each playable
	/// hero, filled in setEvent and read by the TA command.
	/// </summary>
	string[] normalText;
	string[] supermanText;
	string[] batmanText;
	string[] wonderText;
	string[] greenText;
	string[] flashText;

	GameObject PlayUIprefab;
	GameObject SJUIprefab;
	GameObject nowMap;
	GameObject heroObject;
	GameObject MainCamera;
	GameObject EventTalk;
	GameObject EventScreen;
	/// <summary>
	/// Live monsters, one row per area slot in areaClearArray and up to five per wave; a slot is
	/// null when it was never filled in the current wave.
	/// </summary>
	GameObject[,] monsterObject;
	/// <summary>
	/// Event actors indexed by script char index; slot 0 is the target object, slots 2 to 6 are the
	/// heroes, and script index 1 is remapped to the playing hero's slot.
	/// </summary>
	public GameObject[] EventChar;
	/// <summary>
	/// Effects spawned by EI commands; EO frees a slot by matching the instance name.
	/// </summary>
	GameObject[] EventEffect;
	UIManagerCS uimanage;
	EventLocationCS ELCS;
	/// <summary>
	/// At most two active area triggers at once; a slot is nulled when that area has no waves left.
	/// </summary>
	AreaClearCS[] areaClearArray;

	static private GManagerCS s_Instance = null;
	/// <summary>
	/// Lazily returns the scene's component, creating a new GameObject with it attached if none
	/// exists, so callers never get null.
	/// </summary>
	static public GManagerCS instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof (GManagerCS)) as GManagerCS;
			}
			if(s_Instance == null)
			{
				GameObject obj = new GameObject("GManagerCS");
				s_Instance = obj.AddComponent(typeof (GManagerCS)) as GManagerCS;
			}
			return s_Instance;
		}
	}

	void Awake()
	{
		if(AManager.instance.getEmulater())
		{
		}

		isBossMode = false;
		isEventEnd = false;
		isEventScript = false;
		isEventSkip = false;
		isEventWait = false;
		isGameLoad = false;
		isTalkSkipButton = false;
		isNoCount = false;
		isBGMChange = false;
		isManOfSteel = false;
		isThunderboltON = false;

		AreaID = 0;
		nowHeroCostume = 0;
		nowEventNum = 0;
		eventWaitTime = 0.0f;
		eventWaitStartTime = 0.0f;
		GameStartTime = 0.0f;
		noConutStartTime = 0.0f;

		PlayUIprefab = null;
		SJUIprefab = null;
		nowMap = null;
		heroObject = null;
		MainCamera = null;
		EventTalk = null;
		EventScreen = null;
		uimanage = null;
		ELCS = null;

		monsterObject = new GameObject[2, 5];
		areaClearArray = new AreaClearCS[2];
	}

	/// <summary>
	/// Clears the cached reference so the next access to instance searches for the component or
	/// creates it again.
	/// </summary>
	void OnApplicationQuit()
	{
		s_Instance = null;
	}

	public void initManager() 
	{
	}

	/// <summary>
	/// Replaces any existing hero with a fresh instance of the saved hero at the given pose, and
	/// records its costume so setHeroCostume can detect a later change.
	/// </summary>
	public void initHero(Vector3 startVector, Quaternion startQuaternion)
	{
		if(heroObject != null)
		{
			Destroy(heroObject);
			heroObject = null;
		}

		string[] heroName = {"Superman","Batman","Wonder Woman","Greenlantern","Flash"}; 

		int playIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
		nowHeroCostume = AManager.instance.HeroClass[playIndex].NowCostume;

		// The prefab path is the hero's directory from AManager followed by the hero's name,
		// indexed by PlayHeroIndex (0 to 4).
		Object temres = Resources.Load(AManager.instance.HeroDir[playIndex] + heroName[playIndex]);
		heroObject = Instantiate(temres, startVector, startQuaternion) as GameObject;
		heroObject.name = heroName[playIndex];
	}
	
	public Transform getHeroTransform()
	{
		if(heroObject == null)
			return null;
		return heroObject.transform;
	}

	/// <summary>
	/// Applies the saved costume to the live hero only when it differs from the last costume
	/// applied; with asset bundles the change happens in a coroutine, but nowHeroCostume is updated
	/// at once.
	/// </summary>
	public void setHeroCostume()
	{
		int playIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
		int nowPlayCostume = AManager.instance.HeroClass[playIndex].NowCostume;

		if(nowHeroCostume != nowPlayCostume)
		{
			PlayerMoveCS playerMove = heroObject.GetComponent<PlayerMoveCS>();
			if(!AManager.instance.isAssetBundles)
			{
				playerMove.setCostume(playIndex, nowPlayCostume);
			}
			else 
			{
				StartCoroutine(playerMove.WWWsetCostume(playIndex, nowPlayCostume));
			}
			nowHeroCostume = nowPlayCostume;
		}
	}

	/// <summary>
	/// The first area registered goes into slot 0 and later ones into slot 1, so a third
	/// registration replaces slot 1 while slot 0 is occupied. Registering spawns the area's first
	/// wave at once.
	/// </summary>
	public void initAreaClear(AreaClearCS tem)
	{
		if(areaClearArray[0] == null)
		{
			areaClearArray[0] = tem;
			setAreaClear(0);
		}
		else 
		{
			areaClearArray[1] = tem;
			setAreaClear(1);
		}
	}

	/// <summary>
	/// A boss death plays both areas' end events as final events. Any other death checks whether
	/// every monster of a slot's current wave is dead and, if so, moves that slot to its next wave.
	/// </summary>
	public void setAreaMonsterDie(bool isBoss)
	{
		if(isBoss)
		{
			bool check0 = false;
			if(areaClearArray[0] != null)
			{
				check0 = setEvent(areaClearArray[0].EndEventName, true);
			}
			bool check1 = false;
			if(areaClearArray[1] != null)
			{
				check1 = setEvent(areaClearArray[1].EndEventName, true);
			}
			// Neither area has a playable end event (slot empty, name empty or script missing), so
			// the result screen opens directly.
			if(!check0 && !check1)
			{
				setGameEnd();
			}
		}
		else 
		{
			if(areaClearArray[0] != null)
			{
				int aliveCnt = 0;
				// Empty slots are skipped, so a wave of three monsters is cleared once those three
				// report isDie.
				for(int i = 0; i < 5; i++)
				{
					if(monsterObject[0,i] == null)
						continue;
					MonsterMoveCS monsterMove = monsterObject[0,i].GetComponent<MonsterMoveCS>();
					if(!monsterMove.isDie)
					{
						aliveCnt++;
					}
				}
				if(aliveCnt == 0)
				{
					setAreaClear(0);
				}
			}
			if(areaClearArray[1] != null)
			{
				int aliveCnt = 0;
				for(int i = 0; i < 5; i++)
				{
					if(monsterObject[1,i] == null)
						continue;
					MonsterMoveCS monsterMove = monsterObject[1,i].GetComponent<MonsterMoveCS>();
					if(!monsterMove.isDie)
					{
						aliveCnt++;
					}
				}
				if(aliveCnt == 0)
				{
					setAreaClear(1);
				}
			}
		}
	}

	/// <summary>
	/// clearNumber 0, 1 and 2 spawn Mon1, Mon2 and Mon3 with their matching transform, costume,
	/// level and type arrays. An empty wave or a clearNumber of 3 or more runs setNextAreaClear.
	/// Each spawned wave raises clearNumber, so every call moves one step forward.
	/// </summary>
	void setAreaClear(int monArrayCnt)
	{
		AreaClearCS temArea = areaClearArray[monArrayCnt];
		if(temArea.clearNumber == 0)
		{
			int length = temArea.Mon1.Length;
			if(length > 0)
			{
				// Boss mode is recomputed for each wave: cleared here and set again only if a
				// spawned monster's type is 70 or more.
				isBossMode = false;
				// Worked example: the first wave ever spawned raises AreaID from 0 to 10 and gives
				// its monsters IDs 10, 11, 12 and so on; the next wave starts at 20.
				AreaID += 10;
				for(int i = 0; i < 5; i++)
				{
					monsterObject[monArrayCnt, i] = null;
				}
				for(int i = 0; i < length; i++)
				{
					// The hero's position in the spawn point's local frame; Atan2(x, z) turns it
					// into a yaw angle in degrees, which is applied as a world Y rotation.
					Vector3 targetDir = temArea.MonTrans1[i].InverseTransformPoint(heroObject.transform.position);
					float angle = Mathf.Atan2(targetDir.x, targetDir.z) * Mathf.Rad2Deg;
					monsterObject[monArrayCnt, i] = Instantiate(temArea.Mon1[i], temArea.MonTrans1[i].position, Quaternion.Euler(0.0f, angle, 0.0f)) as GameObject;
					// Strips the "(Clone)" suffix that Instantiate adds, so initAnimation receives
					// the base prefab name.
					monsterObject[monArrayCnt, i].name = getMonsterName(monsterObject[monArrayCnt, i].name);
					MonsterMoveCS monsterMoveScript = monsterObject[monArrayCnt, i].GetComponent<MonsterMoveCS>(); 
					monsterMoveScript.initMonsterID(AreaID + i);
					monsterMoveScript.initAnimation(monsterObject[monArrayCnt, i].name, temArea.MonCostume1[i]);
					monsterMoveScript.initMonsterStat(temArea.MonLevel_1[i], temArea.MonType_1[i]);
					// Spawning a boss type also stamps bossStartTime.
					if(temArea.MonType_1[i] >= 70)
					{
						isBossMode = true;
						bossStartTime = Time.time;
					}
				}
				// Only a wave that actually spawned advances the counter; an empty wave leaves it
				// unchanged and closes the area instead.
				temArea.clearNumber++;
			}
			else 
			{
				// Empty first wave: the area has nothing to fight and closes at once.
				setNextAreaClear(monArrayCnt);
			}
		}
		else if(temArea.clearNumber == 1)
		{
			// Second wave: the same steps as above, using the "2" arrays.
			int length = temArea.Mon2.Length;
			if(length > 0)
			{
				isBossMode = false;
				AreaID += 10;
				for(int i = 0; i < 5; i++)
				{
					monsterObject[monArrayCnt, i] = null;
				}
				for(int i = 0; i < length; i++)
				{
					Vector3 targetDir = temArea.MonTrans2[i].InverseTransformPoint(heroObject.transform.position);
					float angle = Mathf.Atan2(targetDir.x, targetDir.z) * Mathf.Rad2Deg;
					monsterObject[monArrayCnt, i] = Instantiate(temArea.Mon2[i], temArea.MonTrans2[i].position, Quaternion.Euler(0.0f, angle, 0.0f)) as GameObject;
					monsterObject[monArrayCnt, i].name = getMonsterName(monsterObject[monArrayCnt, i].name);
					MonsterMoveCS monsterMoveScript = monsterObject[monArrayCnt, i].GetComponent<MonsterMoveCS>(); 
					monsterMoveScript.initMonsterID(AreaID + i);
					monsterMoveScript.initAnimation(monsterObject[monArrayCnt, i].name, temArea.MonCostume2[i]);
					monsterMoveScript.initMonsterStat(temArea.MonLevel_2[i], temArea.MonType_2[i]);
					if(temArea.MonType_2[i] >= 70)
					{
						isBossMode = true;
						bossStartTime = Time.time;
					}
				}
				temArea.clearNumber++;
			}
			else 
			{
				setNextAreaClear(monArrayCnt);
			}
		}
		else if(temArea.clearNumber == 2)
		{
			// Third and last wave: the same steps, using the "3" arrays.
			int length = temArea.Mon3.Length;
			if(length > 0)
			{
				isBossMode = false;
				AreaID += 10;
				for(int i = 0; i < 5; i++)
				{
					monsterObject[monArrayCnt, i] = null;
				}
				for(int i = 0; i < length; i++)
				{
					Vector3 targetDir = temArea.MonTrans3[i].InverseTransformPoint(heroObject.transform.position);
					float angle = Mathf.Atan2(targetDir.x, targetDir.z) * Mathf.Rad2Deg;
					monsterObject[monArrayCnt, i] = Instantiate(temArea.Mon3[i], temArea.MonTrans3[i].position, Quaternion.Euler(0.0f, angle, 0.0f)) as GameObject;
					monsterObject[monArrayCnt, i].name = getMonsterName(monsterObject[monArrayCnt, i].name);
					MonsterMoveCS monsterMoveScript = monsterObject[monArrayCnt, i].GetComponent<MonsterMoveCS>(); 
					monsterMoveScript.initMonsterID(AreaID + i);
					monsterMoveScript.initAnimation(monsterObject[monArrayCnt, i].name, temArea.MonCostume3[i]);
					monsterMoveScript.initMonsterStat(temArea.MonLevel_3[i], temArea.MonType_3[i]);
					if(temArea.MonType_3[i] >= 70)
					{
						isBossMode = true;
						bossStartTime = Time.time;
					}
				}
				temArea.clearNumber++;
			}
			else 
			{
				setNextAreaClear(monArrayCnt);
			}
		}
		else 
		{
			// All three waves are done.
			setNextAreaClear(monArrayCnt);
		}
	}

	/// <summary>
	/// Closes an area. The A_OpenArea colliders become triggers, each listed door is shown or
	/// hidden, and the end event plays. The slot is then freed. The end event is marked final only
	/// when the area lists no objects to open.
	/// </summary>
	void setNextAreaClear(int monArrayCnt) 
	{
		AreaClearCS temArea = areaClearArray[monArrayCnt];

		bool isAreaOpen = false;
		int length = temArea.A_OpenArea.Length;
		if(length > 0)
		{
			// Turning these colliders into triggers stops them blocking movement while still
			// reporting contacts.
			for(int i = 0; i < length; i++)
				temArea.A_OpenArea[i].transform.collider.isTrigger = true;
		}
		else 
		{
			// With no objects to open, the area ends the stage, so its event (if any) is run as a
			// final one.
			isAreaOpen = true;
		}

		if(temArea.openDoor != null)
		{
			for(int i = 0; i < temArea.openDoor.Length; i++)
			{
				DoorMoveCS tem = temArea.openDoor[i].DoorLocation.GetComponent<DoorMoveCS>();
				if(tem != null)
				{
					if(temArea.openDoor[i].isView)
					{
						tem.setView();
					}
					else 
					{
						tem.setHide();
					}
				}
			}
		}

		// The event runs before the slot is nulled, and setEvent reads the monster array rather
		// than this slot, so the order does not affect the event.
		bool checkEvent = setEvent(temArea.EndEventName, isAreaOpen);
		areaClearArray[monArrayCnt] = null;
		// A final area without a playable event opens the result screen directly; a non-final area
		// with no event simply ends.
		if(isAreaOpen && !checkEvent)
		{
			setGameEnd();
		}
	}

	/// <summary>
	/// Flattens both rows into one 10-slot array: row 0 fills indices 0 to 4 and row 1 fills 5 to
	/// 9, so for example monsterObject[1,2] appears at index 7.
	/// </summary>
	public GameObject[] getMonsterObject()
	{
		GameObject[] tem = new GameObject[10];
		for(int i = 0; i < 5; i++)
		{
			tem[i] = monsterObject[0, i];
			tem[5+i] = monsterObject[1, i];
		}

		return tem;
	}

	public void monsterRegen()
	{

	}

	/// <summary>
	/// Returns parent itself when it matches, otherwise the first matching descendant in
	/// GetComponentsInChildren order, which leaves out inactive objects; null when nothing matches.
	/// </summary>
	public Transform FindTransform(Transform parent, string name)
	{
		if (parent.name == name)
			return parent;

		Transform[] allChildren = parent.GetComponentsInChildren<Transform>();
		foreach (Transform child in allChildren)
		{
			if (child.name == name)
			{
				return child;
			}
		}
		return null;
	}

	/// <summary>
	/// Uses a "Map_Prefab" already in the scene if there is one; otherwise loads the map prefab
	/// that matches the loaded scene's name. A scene not in the list leaves nowMap unchanged.
	/// </summary>
	public void setMap()
	{
		string[] sceneName = { "JLA_1_1", "JLA_1_2", "JLA_1_3", "JLA_1_4", "JLA_1_5",
							   "JLA_2_1", "JLA_2_2", "JLA_2_3", "JLA_2_4", "JLA_2_5", 
							   "JLA_3_1", "JLA_3_2", "JLA_3_3", "JLA_3_4", "JLA_3_5", 
							   "JLA_4_1", "JLA_4_2", "JLA_4_3", "JLA_4_4", "JLA_4_5" };

		GameObject temMap = GameObject.Find("Map_Prefab");
		if(temMap == null)
		{
			for(int i = 0; i < sceneName.Length; i++)
			{
				if(Application.loadedLevelName.Equals(sceneName[i]))
				{
					string tem = null;
					// Scene index i maps to chapter i/5+1 and mission i%5+1, so index 7 loads
					// "Map/2-3/Map_Prefab". Indices 17 to 19 all share the "4-345" prefab.
					if(i < 17)
					{
						tem = "Map/" + (i/5 + 1) + "-" + (i%5 + 1) + "/Map_Prefab";
					}
					else
					{
						tem = "Map/4-345/Map_Prefab";
					}
					Object temres = Resources.Load(tem) as GameObject;
					nowMap = Instantiate(temres) as GameObject;
					nowMap.name = "Map_Prefab";
					break;
				}
			}
		}
		else 
		{
			nowMap = temMap;
		}
	}

	/// <summary>
	/// The asset-bundle version of setMap, with the same reuse of an existing "Map_Prefab".
	/// </summary>
	public IEnumerator WWWsetMap()
	{
		string[] sceneName = { "JLA_1_1", "JLA_1_2", "JLA_1_3", "JLA_1_4", "JLA_1_5",
							   "JLA_2_1", "JLA_2_2", "JLA_2_3", "JLA_2_4", "JLA_2_5", 
							   "JLA_3_1", "JLA_3_2", "JLA_3_3", "JLA_3_4", "JLA_3_5", 
							   "JLA_4_1", "JLA_4_2", "JLA_4_3", "JLA_4_4", "JLA_4_5" };

		GameObject temMap = GameObject.Find("Map_Prefab");
		if(temMap == null)
		{
			Object temres = null;
			string tem = null;
			// Stays 0 when the loaded scene is not in the list, so an unknown scene downloads the
			// 1-1 bundle.
			int nowScene = 0;
			for(int i = 0; i < sceneName.Length; i++)
			{
				if(Application.loadedLevelName.Equals(sceneName[i]))
				{
					nowScene = i;
					break;
				}
			}
			// The bundle file is "<chapter>-<mission>_Map_Prefab.unity3d" below the AManager
			// bundle URL; indices 17 and up share the 4-3 bundle.
			if(nowScene < 17)
			{
				tem = AManager.instance.getAssetBundleURL() + 
					  "Map/" + (nowScene/5 + 1) + "-" + (nowScene%5 + 1) + "_Map_Prefab.unity3d";
			}
			else
			{
				tem = AManager.instance.getAssetBundleURL() + "Map/4-3_Map_Prefab.unity3d";
			}
			WWW readMap = new WWW(tem);
			yield return readMap;
			AssetBundle bundle = readMap.assetBundle;
			if(bundle == null)
			{
				// A failed download: the map from Resources, as without bundles.
				readMap.Dispose();
				setMap();
				yield break;
			}
			// The asset inside the bundle has the bundle's file name without the extension.
			if(nowScene < 17)
			{
				temres = bundle.Load((nowScene/5 + 1) + "-" + (nowScene%5 + 1) + "_Map_Prefab");
			}
			else 
			{
				temres = bundle.Load("4-3_Map_Prefab");
			}
			// Unload(false) releases the bundle's data but keeps the prefab already loaded, which
			// is still needed by the Instantiate call that follows.
			if(readMap != null)
			{
				readMap.assetBundle.Unload(false);
				readMap.Dispose();
				readMap = null;
			}
			nowMap = Instantiate(temres) as GameObject;
			nowMap.name = "Map_Prefab";
		}
		else 
		{
			nowMap = temMap;
		}
	}

	/// <summary>
	/// Tears down the hero, map, monsters and SJUI while keeping PlayUIprefab. uimanage is cleared
	/// so getUIManager searches the scene again next time.
	/// </summary>
	public void resetMap()
	{
		if(nowMap != null)
		{
			Destroy(nowMap);
			nowMap = null;
		}
		if(SJUIprefab != null)
		{
			Destroy(SJUIprefab);
			SJUIprefab = null;
		}

		uimanage = null;
		Destroy(heroObject);
		heroObject = null;

		for(int i = 0; i < 5; i++)
		{
			if(monsterObject[0,i] != null)
			{
				Destroy(monsterObject[0,i]);
				monsterObject[0,i] = null;
			}
			if(monsterObject[1,i] != null)
			{
				Destroy(monsterObject[1,i]);
				monsterObject[1,i] = null;
			}
		}
	}

	/// <summary>
	/// Hiding moves "SJUI" 1000 units along x relative to where it is, so repeated hides add up.
	/// Showing puts it back at the fixed point (500, 0, 0), the same point set2DCameraOn(false)
	/// uses for the 2D camera. Throws if "SJUI" is missing.
	/// </summary>
	public void setPlayUI(bool isSet)
	{
		GameObject temo = GameObject.Find("SJUI");
		if(!isSet)
		{
			temo.transform.position = new Vector3(temo.transform.position.x+1000.0f, temo.transform.position.y, temo.transform.position.z);
		}
		else 
		{
			temo.transform.position = new Vector3(500.0f, 0.0f, 0.0f);
		}
	}

	/// <summary>
	/// Creates each UI root only once; later calls keep the existing instances.
	/// </summary>
	public void setGameUI()
	{
		if(SJUIprefab == null)
		{
			Object temo = Resources.Load("SJ_UI/SJUI");
			SJUIprefab = Instantiate(temo) as GameObject;
			SJUIprefab.name = "SJUI";
		}
		if(PlayUIprefab == null)
		{
			Object temp = Resources.Load("Zero_UI/98_Prefab/PlayUI_Files");
			PlayUIprefab = Instantiate(temp) as GameObject; 
			PlayUIprefab.name = "PlayUI_Files";
		}
	}

	/// <summary>
	/// The music track is the current chapter index plus 2 (chapter 2 gives track 4), except
	/// chapter 0, mission 3, which uses track 8.
	/// </summary>
	int getBGMNumber()
	{
		int bgmNum = AManager.instance.GameSaveClass.ChapterNowIndex + 2;
		if(AManager.instance.GameSaveClass.ChapterNowIndex == 0)
		{
			if(AManager.instance.GameSaveClass.MissionNowIndex == 3)
				bgmNum = 8;
		}
		return bgmNum;
	}

	public void setBGMPlay()
	{
		SoundBGM.instance.Play(getBGMNumber());
	}

	/// <summary>
	/// A SoundCheck of 0 means full volume (1.0) on the music and all three effect channels; any
	/// other value mutes them (0.0).
	/// </summary>
	public void setVolume()
	{
		float temVolume = 0.0f;
		if(AManager.instance.SoundCheck == 0)
			temVolume = 1.0f;

		SoundBGM.instance.SetVolume(temVolume);
		SoundEFF1.instance.SetVolume(temVolume);
		SoundEFF2.instance.SetVolume(temVolume);
		SoundEFF3.instance.SetVolume(temVolume);
	}

	/// <summary>
	/// Maps a known "(Clone)" instance name to its base prefab name by matching positions in the
	/// two parallel arrays; any other name comes back unchanged.
	/// </summary>
	public string getMonsterName(string MonName)
	{
		string[] MonstersName = { "Bos_Ar(Clone)", "Bos_Go(Clone)", "Bos_Jo(Clone)",
								  "Bos_Kc(Clone)", "Bos_Lx(Clone)", "Bos_Mg(Clone)", "Bos_Sn(Clone)",
								  "Mon_Ar_A(Clone)",
								  "Mon_Go_BM(Clone)", "Mon_Go_BR(Clone)",
								  "Mon_Jo_AM(Clone)", "Mon_Jo_AR(Clone)", "Mon_Jo_B(Clone)",
								  "Mon_Lx_AM(Clone)", "Mon_Lx_AR(Clone)", "Mon_Lx_B(Clone)",
								  "Mon_Mg_AM(Clone)", "Mon_Mg_AR(Clone)", 
								  "Mon_Mg_BM(Clone)", "Mon_Mg_BR(Clone)", 
								  "Mon_Qw_A(Clone)",
								  "Mon_Sn_A(Clone)", "Mon_Sn_B(Clone)"
								};
		string[] newMonstersName = { "Bos_Ar", "Bos_Go", "Bos_Jo",
									 "Bos_Kc", "Bos_Lx", "Bos_Mg", "Bos_Sn", 
									 "Mon_Ar_A",
									 "Mon_Go_BM", "Mon_Go_BR", 
									 "Mon_Jo_AM", "Mon_Jo_AR", "Mon_Jo_B", 
									 "Mon_Lx_AM", "Mon_Lx_AR", "Mon_Lx_B", 
									 "Mon_Mg_AM", "Mon_Mg_AR", 
									 "Mon_Mg_BM", "Mon_Mg_BR", 
									 "Mon_Qw_A", 
									 "Mon_Sn_A", "Mon_Sn_B" };

		for(int i = 0; i < MonstersName.Length; i++)
		{
			if(MonName.Equals(MonstersName[i]))
			{
				return newMonstersName[i];
			}
		}
		return MonName;
	}

	/// <summary>
	/// Caches the UIManagerCS found on "UIScript"; returns null and caches nothing while that
	/// object is absent.
	/// </summary>
	public UIManagerCS getUIManager()
	{
		if(uimanage == null)
		{
			GameObject g = GameObject.Find("UIScript");
			if(g == null)
			{
				return null;
			}
			uimanage = g.GetComponent<UIManagerCS>();
		}
		return uimanage;
	}

	#region EVENT SCRIPT

	/// <summary>
	/// Starts the event script named EventName and returns whether it started. Null, empty or
	/// missing scripts return false with nothing changed. isEnd decides whether resetEvent ends the
	/// game afterwards or resumes play.
	/// </summary>
	public bool setEvent(string EventName, bool isEnd)
	{
		if(EventName == null)
			return false;
		if(EventName == string.Empty)
			return false;
		// The "s33" event also marks the save as cleared and, alone among events, sets
		// isTalkSkipButton.
		if(EventName.Equals("s33"))
		{
			AManager.instance.GameSaveClass.ClearCheck = true;
			Resources.UnloadUnusedAssets();
			isTalkSkipButton = true;
		}
		else 
		{
			isTalkSkipButton = false;
		}
		// The event's commands come from "EventData/<name>"; the result is false when that asset
		// cannot be loaded.
		Object temres = Resources.Load("EventData/" + EventName);
		TextAsset temtext = temres == null ? null : Instantiate(temres) as TextAsset;
		if(temtext == null)
		{
			return false;
		}
		temres = null;
		string EventScript = temtext.ToString();
		temtext = null;		

		stringData = EventScript.Split("\r"[0]); 
		stringData = EventScript.Split("\n"[0]);
		
		TextAsset temText;
		// A KoreaCheck of 1 picks the "_k" dialogue file; anything else picks "_e".
		if(AManager.instance.KoreaCheck == 1)
		{
			temText = Instantiate(Resources.Load("EventText/" + EventName + "_k")) as TextAsset; 
		}
		else
		{
			temText = Instantiate(Resources.Load("EventText/" + EventName + "_e")) as TextAsset; 
		}
		EventScript = temText.ToString();
		// The dialogue file holds six '|'-separated sections: the shared lines, then one block for
		// each of the five heroes in PlayHeroIndex order; each section is split into lines.
		string[] textData = EventScript.Split("|"[0]);
		normalText = textData[0].Split("\n"[0]);
		supermanText = textData[1].Split("\n"[0]);
		batmanText = textData[2].Split("\n"[0]);
		wonderText = textData[3].Split("\n"[0]);
		greenText = textData[4].Split("\n"[0]);
		flashText = textData[5].Split("\n"[0]);

		// The hero is deactivated and moved 200 units down, and each row-0 monster 200 units up;
		// resetEvent moves both back by the same amounts. Row-1 monsters stay in place.
		heroObject.active = false;
		heroObject.transform.position = new Vector3(heroObject.transform.position.x, heroObject.transform.position.y - 200.0f, heroObject.transform.position.z);
		for(int i = 0; i < 5; i++)
		{
			GameObject monster = monsterObject[0,i];
			if(monster == null)
				continue;
			monster.active = false;
			monster.transform.position = new Vector3(monster.transform.position.x, monster.transform.position.y + 200.0f, monster.transform.position.z);

			MonsterMoveCS monMove = monster.GetComponent<MonsterMoveCS>();
			monMove.setMonsterDieEffectEnd();
		}
		// The 2D camera is turned off for the event's start; talk and screen commands switch it on
		// again.
		set2DCameraOff();

		if(MainCamera == null)
		{
			MainCamera = GameObject.Find("Main Camera");
		}

		// Each event scene needs an "Event_Location" object; its EventLocationCS supplies the
		// camera, actor, effect and end transforms that script arguments index into.
		GameObject lo = GameObject.Find("Event_Location");
		ELCS = lo.GetComponent<EventLocationCS>();

		nowEventNum = 0;
		EventChar = new GameObject[17];
		EventEffect = new GameObject[10];
		EventTalk = null;
		EventScreen = null;
		
		// isEventEnd is kept until resetEvent, where it chooses between the result screen and
		// returning to play.
		isEventEnd = isEnd;
		isEventWait = false;
		isEventSkip = false;
		isEventScript = true; 
		isBGMChange = false;

		for(int i = 0; i < EventChar.Length; i++)
		{
			EventChar[i] = null;
		}
		for(int i = 0; i < EventEffect.Length; i++)
		{
			EventEffect[i] = null;
		}
		// Parsing runs up to the first blocking command before the actors are paused.
		eventPlayParse();

		setObjectPause(true);

		Debug.Log("--EVENT START--");

		return true;
	}

	/// <summary>
	/// Finishes an event: it destroys the talk and screen UI, drops the script text, optionally
	/// switches music (bgmNum must be above 0), restores the 2D camera and unpauses the actors. It
	/// then either ends the game or puts the hero at the given pose and restores the monsters and
	/// gameplay camera.
	/// </summary>
	public void resetEvent(Vector3 temloc, Quaternion temRoc, int bgmNum)
	{
		if(EventTalk != null)
		{
			Destroy(EventTalk);
			EventTalk = null;
		}
		if(EventScreen != null)
		{
			Destroy(EventScreen);
			EventScreen = null;
		}
		stringData = null;
		normalText = null;
		supermanText = null;
		batmanText = null;
		wonderText = null;
		greenText = null;
		flashText = null;
		// Stops any WWWsetHero coroutine still running, which would otherwise spawn an actor and
		// resume parsing after the event ended; it also stops every other coroutine on this
		// component.
		if(AManager.instance.isAssetBundles)
		{
			StopAllCoroutines();
		}
		if(bgmNum > 0)
		{
			SoundBGM.instance.Play(bgmNum);
		}
		
		set2DCameraOn(false);
		setObjectPause(false);

		// A final event opens the result screen and leaves the hero hidden and the event actors in
		// place.
		if(isEventEnd)
		{ 
			setGameEnd();
		}
		else 
		{
			isEventScript = false;
			heroObject.transform.position = temloc;
			heroObject.transform.rotation = temRoc;
			PlayerMoveCS playerMove = heroObject.GetComponent<PlayerMoveCS>();
			playerMove.setAnimation(17, false);
			playerMove.setRecoverState();
			playerMove.initAniLocation();
			heroObject.active = true;

			// Undoes the 200-unit lift applied in setEvent for the row-0 monsters.
			for(int i = 0; i < 5; i++)
			{
				GameObject monster = monsterObject[0,i];
				if(monster == null)
					continue;
				monster.active = true;
				monster.transform.position = new Vector3(monster.transform.position.x, monster.transform.position.y - 200.0f, monster.transform.position.z);
			}
			// The gameplay camera is handed back to follow the hero.
			CameraMoveCS cameramove = MainCamera.GetComponent<CameraMoveCS>();
			cameramove.setEventEnd(heroObject.transform);

			ELCS = null;
			for(int i = 0; i < EventChar.Length; i++)
			{
				if(EventChar[i] != null)
				{
					Destroy(EventChar[i]);
					EventChar[i] = null;
				}
			}
			for(int i = 0; i < EventEffect.Length; i++)
			{
				if(EventEffect[i] != null)
				{
					Destroy(EventEffect[i]);
					EventEffect[i] = null;
				}
			}
		}

		// Both branches reset the key buttons and release assets no longer referenced.
		UIManagerCS temUIManager = getUIManager();
		temUIManager.initKeyButton();
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Runs script lines from nowEventNum until a blocking command returns or the script ends. A
	/// blocking command either advances nowEventNum itself before returning, or returns through
	/// resetEvent. Non-blocking commands fall through to the shared increment at the bottom.
	/// </summary>
	public void eventPlayParse()
	{
		while(stringData.Length > nowEventNum)
		{
			// Fields are separated by '_'; only the command code is trimmed, so the last argument
			// may carry the line's trailing whitespace.
			string[] temData = stringData[nowEventNum].Split("_"[0]);
			temData[0] = temData[0].Trim();
			// In skip mode every line up to the next WE is passed over, so the event ends at once
			// with that WE's end pose and music.
			if(isEventSkip)
			{
				if(temData[0].Equals("WE"))
				{
					int EndID = System.Convert.ToInt32(temData[1]);
					int bgmNum = System.Convert.ToInt32(temData[2]);
					resetEvent(ELCS.EventEnd[EndID].position, ELCS.EventEnd[EndID].rotation, bgmNum);
					return;
				}
				else 
				{
					nowEventNum++;
					continue;
				}
			}
			else 
			{
				// CC jumps the camera to an event camera point (speed 0), and CM glides it there
				// at the given speed.
				if(temData[0] == "CC")
				{
					int camID = System.Convert.ToInt32(temData[1]);
					MainCamera.transform.position = ELCS.EventCamera[camID].position;
					Event3CameraCS ecs = MainCamera.GetComponent<Event3CameraCS>();
					ecs.setMoveLocation(ELCS.EventCamera[camID].position, 0.0f);
				}
				else if(temData[0].Equals("CM"))
				{
					Event3CameraCS ecs = MainCamera.GetComponent<Event3CameraCS>();
					int camID = System.Convert.ToInt32(temData[1]);
					float temsp = System.Convert.ToSingle(temData[2]);
					ecs.setMoveLocation(ELCS.EventCamera[camID].position, temsp);
				}
				else if(temData[0].Equals("CT"))
				{
					// A camera target index of 1 means the playing hero, remapped like actor
					// indices to PlayHeroIndex + 2; for example PlayHeroIndex 3 gives index 5.
					Event3CameraCS ecs = MainCamera.GetComponent<Event3CameraCS>();
					int camID = System.Convert.ToInt32(temData[1]);
					if(camID == 1)
					{
						camID = AManager.instance.GameSaveClass.PlayHeroIndex + 2;
					}
					ecs.setIndex(camID);
				}
				else if(temData[0].Equals("PC"))
				{
					// PC spawns actor charIndex at event object heroTrIndex: index 0 is the
					// target, 1 is the playing hero in its current costume, and 2 or more are
					// fixed actors whose prefabs come from temData0[charIndex - 2].
					int charIndex = System.Convert.ToInt32(temData[1]);
					int heroTrIndex = System.Convert.ToInt32(temData[2]);
					Transform heroTr = ELCS.EventObject[heroTrIndex].transform;

					if(charIndex == 0)
					{
						EventChar[charIndex] = Instantiate(Resources.Load("EventObject/0_Target")) as GameObject;
					}
					else if(charIndex == 1)
					{
						string[] temData0 = {"EventObject/2_Player/","EventObject/3_Player/","EventObject/4_Player/","EventObject/5_Player/","EventObject/6_Player/"}; 
						int cindex = AManager.instance.GameSaveClass.PlayHeroIndex;
						int costumeIndex = AManager.instance.HeroClass[cindex].NowCostume;

						// The hero is stored in its own slot 2 to 6, the slot that later PM, PA,
						// PD and TA commands reach through index 1.
						charIndex = cindex + 2;
						if(!AManager.instance.isAssetBundles)
						{
							GameObject temres = Resources.Load(temData0[cindex] + costumeIndex) as GameObject;
							EventChar[charIndex] = Instantiate(temres) as GameObject;
						}
						else
						{
							// The download is asynchronous, so parsing advances past this line and
							// stops here; WWWsetHero spawns the actor and calls eventPlayParse
							// again.
							StartCoroutine(WWWsetHero(charIndex, cindex, costumeIndex, heroTr));
							nowEventNum++;
							return;
						}
					}
					else 
					{
						string[] temData0 = {"EventObject/2_Player/0","EventObject/3_Player/0","EventObject/4_Player/0","EventObject/5_Player/0","EventObject/6_Player/0",
							                 "EventObject/7_Boss", "EventObject/8_Boss", "EventObject/9_Boss", "EventObject/10_Boss", "EventObject/11_Boss",
											 "EventObject/12_Boss", "EventObject/13_Boss", "EventObject/14_Mon", "EventObject/15_Mon", "EventObject/14_Mon"}; 
						if(!AManager.instance.isAssetBundles)
						{
							GameObject temo = Resources.Load(temData0[charIndex-2]) as GameObject;
							EventChar[charIndex] = Instantiate(temo) as GameObject;
						}
						else 
						{
							// With asset bundles, only hero actors (charIndex 2 to 6) are
							// downloaded, always in costume 0; other actors still load from
							// Resources.
							if(charIndex - 2 > 4)
							{
								GameObject temo = Resources.Load(temData0[charIndex-2]) as GameObject;
								EventChar[charIndex] = Instantiate(temo) as GameObject;
							}
							else 
							{
								StartCoroutine(WWWsetHero(charIndex, charIndex - 2, 0, heroTr));
								nowEventNum++;
								return;
							}
						}
					}
					// Places the new actor at the event object's position and yaw.
					EventObjectCS eventObjectScript = EventChar[charIndex].GetComponent<EventObjectCS>();
					eventObjectScript.setAnimation(charIndex, heroTr.position, heroTr.eulerAngles.y);

				}
				else if(temData[0].Equals("PM"))
				{
					int charIndex = System.Convert.ToInt32(temData[1]);
					int moveIndex = System.Convert.ToInt32(temData[2]);
					float temSpeed = System.Convert.ToSingle(temData[3]);
					int aniIndex = System.Convert.ToInt32(temData[4]);
					// PM moves an actor toward an event object at temSpeed with animation
					// aniIndex; like PA, PD and TA, it remaps index 1 to the hero's slot.
					if(charIndex == 1)
					{
						charIndex = AManager.instance.GameSaveClass.PlayHeroIndex + 2;
					}
					EventObjectCS eventObjectScript = EventChar[charIndex].GetComponent<EventObjectCS>();
					eventObjectScript.setMove(ELCS.EventObject[moveIndex].position, temSpeed, aniIndex);
				}
				else if(temData[0].Equals("PA"))
				{
					int charIndex = System.Convert.ToInt32(temData[1]);
					int aniIndex = System.Convert.ToInt32(temData[2]);
					if(charIndex == 1)
					{
						charIndex = AManager.instance.GameSaveClass.PlayHeroIndex + 2;
					}
					EventObjectCS eventObjectScript = EventChar[charIndex].GetComponent<EventObjectCS>();
					eventObjectScript.setMotion(aniIndex);
				}
				else if(temData[0].Equals("PD"))
				{
					int charIndex = System.Convert.ToInt32(temData[1]);
					if(charIndex == 1)
					{
						charIndex = AManager.instance.GameSaveClass.PlayHeroIndex + 2;
					}
					// PD destroys the actor and empties its slot so it can be spawned again.
					Destroy(EventChar[charIndex]);
					EventChar[charIndex] = null;
				}
				else if(temData[0].Equals("TA"))
				{
					int charIndex = System.Convert.ToInt32(temData[1]);
					int lrIndex = System.Convert.ToInt32(temData[2]);
					int imgIndex = System.Convert.ToInt32(temData[3]);
					int talkIndex = System.Convert.ToInt32(temData[4]);

					// TA shows one dialogue line and blocks; parsing continues only when
					// eventPlayParse is called again from outside this class.
					set2DCameraOn(true);
					if(EventTalk == null)
					{
						EventTalk = Instantiate(Resources.Load("SJ_UI/Talk")) as GameObject; 
					}
					// The talk panel is placed at y = -1000, where set2DCameraOn(true) puts the 2D
					// camera.
					EventTalk.transform.position = new Vector3(0.0f, -1000.0f, 0.0f);
					TalkManagerCS temTalkScript = EventTalk.GetComponentInChildren<TalkManagerCS>();

					// A side index of 0 means the left side; an image index other than 0 shows the
					// image.
					bool temL = false;
					if(lrIndex == 0)
						temL = true;

					bool temImg = false;
					if(imgIndex == 0)
						temImg = false;
					else 
						temImg = true;

					// Hero lines are read at talkIndex + 1 from the hero's own list, while other
					// speakers use talkIndex directly in normalText; for example TA_1_0_1_4 from
					// the hero reads that hero's list at index 5.
					if(charIndex == 1)
					{
						charIndex = AManager.instance.GameSaveClass.PlayHeroIndex + 2;
						switch(AManager.instance.GameSaveClass.PlayHeroIndex)
						{
						case 0:
							temTalkScript.setTalk(temL, temImg, charIndex, supermanText[talkIndex+1]);
							break;
						case 1:
							temTalkScript.setTalk(temL, temImg, charIndex, batmanText[talkIndex+1]);
							break;
						case 2:
							temTalkScript.setTalk(temL, temImg, charIndex, wonderText[talkIndex+1]);
							break;
						case 3:
							temTalkScript.setTalk(temL, temImg, charIndex, greenText[talkIndex+1]);
							break;
						case 4:
							temTalkScript.setTalk(temL, temImg, charIndex, flashText[talkIndex+1]);
							break;
						}
					}
					else
					{
						// Any other speaker reads the shared list.
						temTalkScript.setTalk(temL, temImg, charIndex, normalText[talkIndex]);
					}

					nowEventNum++;

					return;
				}
				else if(temData[0].Equals("TE"))
				{
					// TE hides dialogue by switching the 2D camera off and moving the panel to y =
					// -1500.
					set2DCameraOff();
					if(EventTalk != null)
					{
						// MF, MB and WR move the talk panel to this same point before showing the
						// screen.
						EventTalk.transform.position = new Vector3(0.0f, -1500.0f, -100.0f);
					}
				}
				else if(temData[0].Equals("MF"))
				{
					set2DCameraOn(true);
					if(EventTalk != null)
					{
						EventTalk.transform.position = new Vector3(0.0f, -1500.0f, -100.0f);
					}
					if(EventScreen == null)
					{
						EventScreen = Instantiate(Resources.Load("SJ_UI/Screen")) as GameObject; 
					}

					EventScreenCS temESC = EventScreen.GetComponent<EventScreenCS>();
					int screenType = System.Convert.ToInt32(temData[1]);
					temESC.setType(screenType);
				}
				else if(temData[0].Equals("MB"))
				{
					set2DCameraOn(true);
					if(EventTalk != null)
					{
						EventTalk.transform.position = new Vector3(0.0f, -1500.0f, -100.0f);
					}
					if(EventScreen == null)
					{
						EventScreen = Instantiate(Resources.Load("SJ_UI/Screen")) as GameObject; 
					}

					EventScreenCS temESC = EventScreen.GetComponent<EventScreenCS>();
					int screenType = System.Convert.ToInt32(temData[1]);
					temESC.setType(screenType);

				}
				else if(temData[0].Equals("SB"))
				{
					int temnum = System.Convert.ToInt32(temData[1]);
					SoundBGM.instance.Play(temnum);
					isBGMChange = true;
				}
				else if(temData[0].Equals("SE"))
				{
					int temnum = System.Convert.ToInt32(temData[1]);
					SoundEFF1.instance.Play(temnum);
				}
				else if(temData[0].Equals("EI"))
				{
					// EI fills the first free effect slot with the resource named in field 1,
					// placed at event effect point field 2; when all 10 slots are taken it only
					// logs.
					int temEIs = 0;
					for(temEIs = 0; temEIs < EventEffect.Length; temEIs++)
					{
						if(EventEffect[temEIs] == null)
						{
							break;
						}
					}

					if(temEIs == EventEffect.Length)
					{
						Debug.Log("EI Error !!!");
					}
					else 
					{
						EventEffect[temEIs] = Instantiate(Resources.Load(temData[1])) as GameObject;
						int tindex = System.Convert.ToInt32(temData[2]);
						EventEffect[temEIs].transform.position = ELCS.EventEffect[tindex].position;
					}
				}
				else if(temData[0].Equals("EO"))
				{
					// EO matches effects by the instance name Instantiate gives, the resource name
					// plus "(Clone)", so field 1 must be the final path segment of the name EI
					// loaded.
					string temname = temData[1].Trim() + "(Clone)";

					for(int find = 0; find < EventEffect.Length; find++)
					{
						if(EventEffect[find] != null)
						{
							if(EventEffect[find].name.Equals(temname))
							{
								// With both particle components, emission stops and the animator
								// destroys the object once its particles are gone; if either
								// component is missing, the object is destroyed at once.
								ParticleEmitter tempe = EventEffect[find].GetComponent<ParticleEmitter>();
								if(tempe != null)
								{
									tempe.emit = false;
								}
								ParticleAnimator tempa = EventEffect[find].GetComponent<ParticleAnimator>();
								if(tempa != null)
								{
									tempa.autodestruct = true;
								}
								if(tempe == null || tempa == null)
								{
									Destroy(EventEffect[find]);
								}
								// The slot is freed in every case, even while a fading effect
								// still exists.
								EventEffect[find] = null;
							}
						}
					}
				}
				else if(temData[0].Equals("WW"))
				{
					// WW blocks for field 1 seconds; setEventWait resumes parsing once that much
					// time has passed.
					eventWaitTime = System.Convert.ToSingle(temData[1]);
					eventWaitStartTime = Time.time;
					isEventWait = true;

					nowEventNum++;
					return;
				}
				else if(temData[0].Equals("WE"))
				{
					// WE ends the event, restoring the hero at EventEnd[field 1] and playing music
					// field 2 when it is above 0.
					int EndID = System.Convert.ToInt32(temData[1]);
					int bgmNum = System.Convert.ToInt32(temData[2]);
					resetEvent(ELCS.EventEnd[EndID].position, ELCS.EventEnd[EndID].rotation, bgmNum);
					return;
				}
				else if(temData[0].Equals("WR"))
				{
					// WR starts the screen's step roll and blocks, like TA.
					set2DCameraOn(true);
					if(EventTalk != null)
					{
						EventTalk.transform.position = new Vector3(0.0f, -1500.0f, -100.0f);
					}
					if(EventScreen == null)
					{
						EventScreen = Instantiate(Resources.Load("SJ_UI/Screen")) as GameObject; 
					}

					EventScreenCS temESC = EventScreen.GetComponent<EventScreenCS>();
					temESC.setStepRoll();

					nowEventNum++;
					return;
				}
			}
			nowEventNum++;
		}
	}

	/// <summary>
	/// Shows the result popup: it clears the hero's HP alert, hides the play UI, resets the key
	/// buttons and lowers music from full volume to 0.3. Music that was already muted or lowered is
	/// left alone.
	/// </summary>
	void setGameEnd()
	{
		PlayerMoveCS playerMove = heroObject.GetComponent<PlayerMoveCS>();
		playerMove.resetHPAlert();
		playerMove.setAnimation(17, false);

		AManager.instance.ResultPopupOpen();
		AManager.instance.PlayUICheck = true;
		setPlayUI(false);
		UIManagerCS temUIManager = getUIManager();
		temUIManager.initKeyButton();
		if(SoundBGM.instance.GetVolume() == 1.0f)
		{
			SoundBGM.instance.SetVolume(0.3f);
		}
	}

	/// <summary>
	/// Resumes a WW wait after more than eventWaitTime seconds; for example WW_2 issued at time 10
	/// resumes on the first call after time 12. Calls while no wait is pending do nothing.
	/// </summary>
	public void setEventWait()
	{
		if(isEventWait && Time.time - eventWaitStartTime > eventWaitTime)
		{
			isEventWait = false;
			eventPlayParse();
		}
	}

	/// <summary>
	/// Enables the 2D camera, placing it at y = -1000 for event talk and screens, or at (500, 0)
	/// where setPlayUI(true) puts "SJUI".
	/// </summary>
	void set2DCameraOn(bool isEvent)
	{
		PlayUIMainScript temPMScript = PlayUIprefab.GetComponentInChildren<PlayUIMainScript>();
		temPMScript.EZGUI_Camera.enabled = true;
		if(isEvent)
		{
			temPMScript.EZGUI_Camera.transform.position = new Vector3(0.0f, -1000.0f, -100.0f);
		}
		else
		{
			temPMScript.EZGUI_Camera.transform.position = new Vector3(500.0f, 0.0f, -100.0f);
		}
	}

	void set2DCameraOff()
	{
		PlayUIMainScript temPMScript = PlayUIprefab.GetComponentInChildren<PlayUIMainScript>();
		temPMScript.EZGUI_Camera.enabled = false;
	}
	
	#endregion

	#region PLAYER STATE DATA

	/// <summary>
	/// The experience needed to level up is 3L² + 12L + 10 for hero level L; for example, level 5
	/// needs 75 + 60 + 10 = 145.
	/// </summary>
	public int getPlayerMaxExp()
	{
		int playIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
		int playLevel = AManager.instance.HeroClass[playIndex].Level;
		int levelstep = playLevel * playLevel * 3 + playLevel * 12 + 10;
		return levelstep;
	}

	/// <summary>
	/// Adds experience and raises the level at most once per call. Leftover experience beyond the
	/// threshold is dropped because Exp is reset to 0. The level-up grants 2 stat points and 1
	/// skill point, refills health and energy from the recomputed stats, and shows the level-up UI,
	/// effect and sound.
	/// </summary>
	public void setPlayerLevelUp(int exp)
	{
		bool isLevelUp = false;
		int playIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
		int levelstep = getPlayerMaxExp();
		// From level 30 onward no experience is added, but a stored Exp already at the threshold
		// can still trigger a level-up.
		if(AManager.instance.HeroClass[playIndex].Level < 30)
		{
			AManager.instance.HeroClass[playIndex].Exp += exp;
		}
		if(AManager.instance.HeroClass[playIndex].Exp >= levelstep)
		{
			isLevelUp = true;
		}
		if(isLevelUp)
		{
			AManager.instance.HeroClass[playIndex].Level++;
			AManager.instance.HeroClass[playIndex].StatPoint += 2;
			AManager.instance.HeroClass[playIndex].SkillPoint++;
			AManager.instance.HeroClass[playIndex].Exp = 0;
			AManager.instance.RenewalPlayerStat();
			AManager.instance.HeroClass[playIndex].Health = AManager.instance.PlayerStatArray[0];
			AManager.instance.HeroClass[playIndex].Energy = AManager.instance.PlayerStatArray[1];

			UIManagerCS temUm = getUIManager();
			temUm.setLevel(AManager.instance.HeroClass[playIndex].Level);
			temUm.setLevelUp();
			PlayerMoveCS playerMove = heroObject.GetComponent<PlayerMoveCS>();
			GameObject temlevp = Instantiate(Resources.Load("Effect0/level_up"), playerMove.getPlaneLocation() + (Vector3.up * 0.05f), heroObject.transform.rotation) as GameObject;
			temlevp.transform.parent = heroObject.transform;

			SoundEFF3.instance.Play(7);

			// Reaching level 10 or 20 sets support card slot 1 or 2 to -1, replacing the -2 that
			// setCheatData(false) gives new heroes.
			if(AManager.instance.HeroClass[playIndex].Level == 10)
			{
				AManager.instance.HeroClass[playIndex].SupportCardSlot[1] = -1;
			}
			else if(AManager.instance.HeroClass[playIndex].Level == 20)
			{
				AManager.instance.HeroClass[playIndex].SupportCardSlot[2] = -1;
			}
		}
	}

	/// <summary>
	/// Cached on first use from the "Script_Main" object and shared by both skill lookups below.
	/// </summary>
	private PlayUIMainScript _PlayUIMainScript;

	public float getActiveSkillData(int index, int skillnum, int type)
	{
		if(_PlayUIMainScript == null)
		{
			_PlayUIMainScript = GameObject.Find("Script_Main").GetComponent<PlayUIMainScript>();
		}
		
		return _PlayUIMainScript.getActiveSkillStat(index, skillnum, type);
	}
	
	public float getPassiveSkillData(int index, int skillnum, int type)
	{
		if(_PlayUIMainScript == null)
		{
			_PlayUIMainScript = GameObject.Find("Script_Main").GetComponent<PlayUIMainScript>();
		}
		
		return _PlayUIMainScript.getPassiveSkillStat(index, skillnum, type); 
	}

	#endregion 

	/// <summary>
	/// Pauses or resumes the hero and every spawned monster. Paused time is added to GameStartTime
	/// on resume, so time measured from it leaves pauses out; for example, a pause from 30 s to 45
	/// s moves GameStartTime forward by 15.
	/// </summary>
	public void setObjectPause(bool isPause)
	{
		if(isPause)
		{
			isNoCount = true;
			noConutStartTime = Time.time;
		}
		else 
		{
			isNoCount = false;
			GameStartTime += Time.time - noConutStartTime;
		}
		PlayerMoveCS playerMove = heroObject.GetComponent<PlayerMoveCS>();
		playerMove.setPause(isPause);
		for(int i = 0; i < 5; i++)
		{
			if(monsterObject[0,i] != null)
			{
				MonsterMoveCS monsterMove = monsterObject[0,i].GetComponent<MonsterMoveCS>();
				monsterMove.setPause(isPause);
			}
			if(monsterObject[1,i] != null)
			{
				MonsterMoveCS monsterMove = monsterObject[1,i].GetComponent<MonsterMoveCS>();
				monsterMove.setPause(isPause);
			}
		}
	}

	/// <summary>
	/// While paused, it tells each actor to record its pause time and restarts the pause clock. A
	/// later resume then adds only the time since this call to GameStartTime.
	/// </summary>
	public void setSaveResetTime()
	{
		if(isNoCount)
		{
			PlayerMoveCS playerMove = heroObject.GetComponent<PlayerMoveCS>();
			playerMove.setPauseTime();
			for(int i = 0; i < 5; i++)
			{
				if(monsterObject[0,i] != null)
				{
					MonsterMoveCS monsterMove = monsterObject[0,i].GetComponent<MonsterMoveCS>();
					monsterMove.setPauseTime();
				}
				if(monsterObject[1,i] != null)
				{
					MonsterMoveCS monsterMove = monsterObject[1,i].GetComponent<MonsterMoveCS>();
					monsterMove.setPauseTime();
				}
			}
			noConutStartTime = Time.time;
		}
	}

	#region ETC 

	/// <summary>
	/// Start of the 7-second countdown in setBossModeReset; spawning a boss also sets it.
	/// </summary>
	float bossStartTime;
	bool isRezenTime;

	public bool getBossMode()
	{
		return isBossMode;
	}

	/// <summary>
	/// Meant to be called repeatedly. In the first phase it waits until every spawned monster in
	/// both rows reports dead, then starts a countdown; an empty array counts as all dead. In the
	/// second phase, once 7 seconds have passed, every monster gets initMonsterReset and the cycle
	/// starts over.
	/// </summary>
	public void setBossModeReset()
	{
		// Any living monster returns at once, so the countdown starts only on a call that finds
		// all of them dead.
		if(!isRezenTime)
		{
			bool checkDie = false;
			for(int i = 0; i < 5; i++)
			{
				if(monsterObject[0,i] != null)
				{
					MonsterMoveCS monsterMove = monsterObject[0,i].GetComponent<MonsterMoveCS>();
					checkDie = monsterMove.getMonsterDie();
					if(!checkDie)
					{
						return;
					}
				}
				if(monsterObject[1,i] != null)
				{
					MonsterMoveCS monsterMove = monsterObject[1,i].GetComponent<MonsterMoveCS>();
					checkDie = monsterMove.getMonsterDie();
					if(!checkDie)
					{
						return;
					}
				}
			}
			isRezenTime = true;
			bossStartTime = Time.time;
		}
		else 
		{
			// Calls within 7 seconds of the countdown start do nothing.
			if(Time.time - bossStartTime < 7.0f)
				return;

			for(int i = 0; i < 5; i++)
			{
				if(monsterObject[0,i] != null)
				{
					MonsterMoveCS monsterMove = monsterObject[0,i].GetComponent<MonsterMoveCS>();
					monsterMove.initMonsterReset();
				}
				if(monsterObject[1,i] != null)
				{
					MonsterMoveCS monsterMove = monsterObject[1,i].GetComponent<MonsterMoveCS>();
					monsterMove.initMonsterReset();
				}
			}
			isRezenTime = false;
		}
	}

	/// <summary>
	/// Puts every spawned monster on layer 13 when isSet is true, or back on layer 0.
	/// </summary>
	public void setMonsterLayer(bool isSet)
	{
		for(int i = 0; i < 5; i++)
		{
			if(monsterObject[0,i] != null)
			{
				if(isSet)
				{
					monsterObject[0,i].layer = 13;
				}
				else 
				{
					monsterObject[0,i].layer = 0;
				}
			}
			if(monsterObject[1,i] != null)
			{
				if(isSet)
				{
					monsterObject[1,i].layer = 13;
				}
				else 
				{
					monsterObject[1,i].layer = 0;
				}
			}
		}
	}

	/// <summary>
	/// Puts the hero on layer 12 when isSet is true, or back on layer 0.
	/// </summary>
	public void setPlayerLayer(bool isSet)
	{
		if(isSet)
		{
			heroObject.layer = 12;
		}
		else 
		{
			heroObject.layer = 0;
		}
	}

	/// <summary>
	/// Rewrites all save progress according to AManager.isCheat. When set, it unlocks heroes 3 and
	/// 4, every support card, chapter and mission, and gives level 30 with 59 stat and skill
	/// points. When not set, it restores starting values: level 1, basic stats, only the first two
	/// skills and cards, and only chapter 0 mission 0.
	/// </summary>
	public void setCheatData()
	{
		if(AManager.instance.isCheat)
		{
			AManager.instance.HeroClass[3].Unlock = true;
			AManager.instance.HeroClass[4].Unlock = true;
			for(int i = 0; i < 5; i++)
			{
				AManager.instance.HeroClass[i].Level = 30;
				AManager.instance.HeroClass[i].StatPoint = 59;
				AManager.instance.HeroClass[i].SkillPoint = 59;
				AManager.instance.HeroClass[i].Exp = 0;
				for(int j = 0; j < 6; j++)
				{
					AManager.instance.HeroClass[i].ActiveSkillLevel[j] = 0;
					AManager.instance.HeroClass[i].PassiveSkillLevel[j] = 0;
				}
				AManager.instance.HeroClass[i].ActiveSkillLevel[0] = 1;
				AManager.instance.HeroClass[i].ActiveSkillLevel[1] = 1;
				for(int j = 0; j < 5; j++)
				{
					AManager.instance.HeroClass[i].SkillSlot[j] = -1;
				}
				AManager.instance.HeroClass[i].SkillSlot[0] = 0;
				AManager.instance.HeroClass[i].SkillSlot[1] = 1;
				AManager.instance.HeroClass[i].SupportCardSlot[0] = 0;
				AManager.instance.HeroClass[i].SupportCardSlot[1] = -1;
				AManager.instance.HeroClass[i].SupportCardSlot[2] = -1;
			}
			for(int i = 0; i < 30; i++)
			{
				AManager.instance.SupportCardClass.SupportCardUnlock[i] = 2;	
				AManager.instance.SupportCardClass.SupportCardLevel[i] = 1;
			}
			for(int i = 0; i < 4; i++)
			{
				AManager.instance.ChapterClass[i].ChapterUnlock = true;
				for(int j = 0; j < 5; j++)
				{
					AManager.instance.ChapterClass[i].MissionUnlock[j] = 1;
				}
			}
			AManager.instance.GameSaveClass.ClearCheck = true;
		}
		else 
		{
			// Starting state for every hero: level 1, the base stats from HeroBasicStatData, all
			// skills locked (-1) except the first two, and card slots 1 and 2 at -2.
			AManager.instance.HeroClass[3].Unlock = false;
			AManager.instance.HeroClass[4].Unlock = false;
			for(int i = 0; i < 5; i++)
			{
				AManager.instance.HeroClass[i].Level = 1;
				AManager.instance.HeroClass[i].StatPoint = 1;
				AManager.instance.HeroClass[i].SkillPoint = 1;
				AManager.instance.HeroClass[i].Exp = 0;
				AManager.instance.HeroClass[i].MainStat[0] = (int)AManager.instance.HeroBasicStatData[i,0];
				AManager.instance.HeroClass[i].MainStat[1] = (int)AManager.instance.HeroBasicStatData[i,1];
				AManager.instance.HeroClass[i].MainStat[2] = (int)AManager.instance.HeroBasicStatData[i,2];
				for(int j = 0; j < 6; j++)
				{
					AManager.instance.HeroClass[i].ActiveSkillLevel[j] = -1;
					AManager.instance.HeroClass[i].PassiveSkillLevel[j] = -1;
				}
				for(int j = 0; j < 5; j++)
				{
					AManager.instance.HeroClass[i].SkillSlot[j] = -1;
				}
				AManager.instance.HeroClass[i].CostumeUnlock[0] = true;
				AManager.instance.HeroClass[i].SupportCardSlot[0] = 0;
				AManager.instance.HeroClass[i].SupportCardSlot[1] = -2;
				AManager.instance.HeroClass[i].SupportCardSlot[2] = -2;
				AManager.instance.HeroClass[i].ActiveSkillLevel[0] = 1;
				AManager.instance.HeroClass[i].ActiveSkillLevel[1] = 1;
				AManager.instance.HeroClass[i].SkillSlot[0] = 0;
				AManager.instance.HeroClass[i].SkillSlot[1] = 1;
			}
			for(int i = 0; i < 30; i++)
			{
				AManager.instance.SupportCardClass.SupportCardUnlock[i] = 0;	
				AManager.instance.SupportCardClass.SupportCardLevel[i] = 1;
			}
			AManager.instance.SupportCardClass.SupportCardUnlock[0] = 2;	
			AManager.instance.SupportCardClass.SupportCardUnlock[1] = 2;	
			for(int i = 0; i < 4; i++)
			{
				AManager.instance.ChapterClass[i].ChapterUnlock = false;
				for(int j = 0; j < 5; j++)
				{
					AManager.instance.ChapterClass[i].MissionUnlock[j] = 0;
				}
			}
			AManager.instance.ChapterClass[0].ChapterUnlock = true;
			AManager.instance.ChapterClass[0].MissionUnlock[0] = 1;
			AManager.instance.GameSaveClass.ClearCheck = false;
		}
			// Both branches finish by recomputing the player's stats from the data just written.
			AManager.instance.RenewalPlayerStat();
	}

	public void setProgressBar(bool isSetOn)
	{
	}

	#endregion


    #region WWW POINT

	/// <summary>
	/// Downloads one hero's event model from asset bundles and spawns it in EventChar[charIndex].
	/// It falls back to Resources at the same path when no bundle arrives. It then places the actor
	/// and resumes the script that the PC command paused.
	/// </summary>
	IEnumerator WWWsetHero(int charIndex, int heroIndex, int heroCostume, Transform heroTr)
	{
		Object temobj = null;
		string[] temData0 = {"EventObject/2_Player/","EventObject/3_Player/","EventObject/4_Player/","EventObject/5_Player/","EventObject/6_Player/"};
		// The URL is the bundle base, the hero's folder and the costume number plus ".unity3d";
		// inside the bundle, the asset's name is just the costume number.
		string HeroURL = AManager.instance.getAssetBundleURL() + temData0[heroIndex] + heroCostume + ".unity3d"; 
		
		WWW download = new WWW(HeroURL);
		yield return download;
		AssetBundle bundle = download.assetBundle;
		if(bundle == null)
		{
			temobj = Resources.Load(temData0[heroIndex] + heroCostume);
		}
		else
		{
			temobj = bundle.Load(string.Empty+heroCostume);
		}
		
		if(download != null)
		{
			// The bundle is unloaded without destroying the already loaded model, so Instantiate
			// below can still use it.
			if(bundle != null) download.assetBundle.Unload(false);
			download.Dispose();
			download = null;
		}
		
		EventChar[charIndex] = Instantiate(temobj) as GameObject;
		EventObjectCS eventObjectScript = EventChar[charIndex].GetComponent<EventObjectCS>();
		eventObjectScript.setAnimation(charIndex, heroTr.position, heroTr.eulerAngles.y);

		// nowEventNum was advanced before PC returned, so parsing resumes at the line after it.
		eventPlayParse();
	}

	/// <summary>
	/// Loads an actor from Resources, waits one frame by yielding the loaded object, spawns and
	/// places the actor, then resumes script parsing.
	/// </summary>
	IEnumerator WWWsetEventObject(string temData, int charIndex, Transform heroTr)
	{		
		GameObject temres = Resources.Load(temData) as GameObject;
		yield return temres;
		EventChar[charIndex] = Instantiate(temres) as GameObject;
		EventObjectCS eventObjectScript = EventChar[charIndex].GetComponent<EventObjectCS>();
		eventObjectScript.setAnimation(charIndex, heroTr.position, heroTr.eulerAngles.y);
		
		eventPlayParse();
	}

	#endregion
}
