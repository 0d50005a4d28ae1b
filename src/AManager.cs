using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The game's persistent manager: the saved progress, the hero tables and the flags every script
/// reads. Found in the scene or created on first use, and kept across level loads; its
/// FileSaveScript is the only writer of the save files.
/// </summary>
public partial class AManager : MonoBehaviour
{
	static private AManager s_Instance = null;
	static public AManager instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof (AManager)) as AManager;
			}
			if(s_Instance == null)
			{
				GameObject obj = new GameObject("AManager");
				s_Instance = obj.AddComponent(typeof (AManager)) as AManager;
				DontDestroyOnLoad(obj);
			}
			return s_Instance;
		}
	}

	// Build flags.
	public bool isFreeVersion = false;
	public bool isBeta = false;
	public bool isCheat = false;
	public bool isInvincible = false;
	public bool isTestReceipt = false;
	/// <summary>
	/// Assets come from bundles at getAssetBundleURL() when the GAME_ASSET_BUNDLES setting is 1.
	/// </summary>
	public bool isAssetBundles = Environment.GetEnvironmentVariable("GAME_ASSET_BUNDLES") == "1";

	public bool PlayUICheck;
	public int SoundCheck;
	public int KoreaCheck;
	public string uID_Device;

	// Save data.
	public _GameSaveClass GameSaveClass = new _GameSaveClass();
	public _HeroClass[] HeroClass = new _HeroClass[5];
	public _ChapterClass[] ChapterClass = new _ChapterClass[4];
	public _SupportCardClass SupportCardClass = new _SupportCardClass();

	// Purchase and review flags kept in the upgrade file.
	public bool isCPI;
	public bool isComment;
	public int googlePurchaseNum;
	public bool isDummy1, isDummy2;
	public int intDummy1, intDummy2;
	public float floatDummy1, floatDummy2;

	/// <summary>
	/// The playing hero's derived stats: 0 health, 1 energy, 2 attack, 3 defense, 4 critical %,
	/// 5 critical damage %, 6 and 7 unused here, 8 to 10 the further stats of the menu.
	/// </summary>
	public float[] PlayerStatArray = new float[11];
	public float[] PlayerResistArry = new float[3];

	/// <summary>
	/// Per hero: the three main stats, then the eleven detail stats in PlayerStatArray's order.
	/// Placeholder values.
	/// </summary>
	public float[,] HeroBasicStatData = new float[,] {
		{ 12, 10,  8, 1200, 300, 100, 60, 5, 150, 5, 0, 20, 20, 5 },
		{ 10, 12,  8, 1000, 320,  90, 50, 7, 160, 5, 0, 20, 20, 5 },
		{ 10, 10, 12, 1100, 340,  95, 55, 6, 150, 5, 0, 20, 20, 5 },
		{  8, 10, 14,  950, 400,  85, 45, 5, 150, 5, 0, 20, 20, 5 },
		{ 10, 14,  8,  900, 300,  90, 45, 8, 170, 5, 0, 20, 20, 5 },
	};
	/// <summary>
	/// What each level above 1 adds to HeroBasicStatData, in the same layout. Placeholder values.
	/// </summary>
	public float[,] HeroLevelUpStatData = new float[,] {
		{ 1, 1, 1, 100, 20, 10, 5, 0.2f, 2, 0.5f, 0, 1, 1, 0.2f },
		{ 1, 1, 1,  90, 22,  9, 5, 0.3f, 2, 0.5f, 0, 1, 1, 0.2f },
		{ 1, 1, 1,  95, 24,  9, 5, 0.2f, 2, 0.5f, 0, 1, 1, 0.2f },
		{ 1, 1, 1,  85, 28,  8, 4, 0.2f, 2, 0.5f, 0, 1, 1, 0.2f },
		{ 1, 1, 1,  80, 20,  9, 4, 0.4f, 2, 0.5f, 0, 1, 1, 0.2f },
	};

	/// <summary>
	/// Resources folder of each hero's models; costume n is "&lt;dir&gt;n" ("&lt;dir&gt;e_n" for the fifth hero).
	/// </summary>
	public string[] HeroDir = { "Hero/Superman/", "Hero/Batman/", "Hero/WonderWoman/", "Hero/GreenLantern/", "Hero/Flash/" };
	public string[] HeroName = { "Superman", "Batman", "Wonder Woman", "Green Lantern", "Flash" };
	/// <summary>
	/// Costumes of each hero, as many as the menu's costume tables name (the fifth hero has four).
	/// </summary>
	public int[] CostumeMaxNum = { 5, 5, 5, 5, 4 };
	/// <summary>
	/// Five rows per hero, one per costume: the names of the model parts the menu tints (up to
	/// seven; part 0 gives the full brightness). Placeholder values.
	/// </summary>
	public string[,] HeroTransformName = new string[25, 7] {
		{ "Body", "Head", "Cape", null, null, null, null }, { "Body", "Head", "Cape", null, null, null, null },
		{ "Body", "Head", "Cape", null, null, null, null }, { "Body", "Head", "Cape", null, null, null, null },
		{ "Body", "Head", "Cape", null, null, null, null },
		{ "Body", "Head", "Cape", "Belt", null, null, null }, { "Body", "Head", "Cape", "Belt", null, null, null },
		{ "Body", "Head", "Cape", "Belt", null, null, null }, { "Body", "Head", "Cape", "Belt", null, null, null },
		{ "Body", "Head", "Cape", "Belt", null, null, null },
		{ "Body", "Head", "Tiara", "Lasso", null, null, null }, { "Body", "Head", "Tiara", "Lasso", null, null, null },
		{ "Body", "Head", "Tiara", "Lasso", null, null, null }, { "Body", "Head", "Tiara", "Lasso", null, null, null },
		{ "Body", "Head", "Tiara", "Lasso", null, null, null },
		{ "Body", "Head", "Ring", null, null, null, null }, { "Body", "Head", "Ring", null, null, null, null },
		{ "Body", "Head", "Ring", null, null, null, null }, { "Body", "Head", "Ring", null, null, null, null },
		{ "Body", "Head", "Ring", null, null, null, null },
		{ "Body", "Head", null, null, null, null, null }, { "Body", "Head", null, null, null, null, null },
		{ "Body", "Head", null, null, null, null, null }, { "Body", "Head", null, null, null, null, null },
		{ null, null, null, null, null, null, null },
	};

	public void OnApplicationStart()
	{
		KoreaCheck = Application.systemLanguage == SystemLanguage.Korean ? 1 : 0;
		if(string.IsNullOrEmpty(uID_Device))
			uID_Device = SystemInfo.deviceUniqueIdentifier;
		for(int i = 0; i < HeroClass.Length; i++)
			if(HeroClass[i] == null) HeroClass[i] = new _HeroClass();
		for(int i = 0; i < ChapterClass.Length; i++)
			if(ChapterClass[i] == null) ChapterClass[i] = new _ChapterClass();
		getFileSave().DBFileCheck();
	}

	FileSaveScript getFileSave()
	{
		FileSaveScript save = GetComponent<FileSaveScript>();
		if(save == null) save = gameObject.AddComponent<FileSaveScript>();
		return save;
	}

	public void FileSave() { getFileSave().FileSave(); }
	public void LocationSave() { getFileSave().LocationSave(); }
	public void UpgradeFileSave() { getFileSave().upgradeFileSave(); }

	/// <summary>
	/// The save folder, ending with a separator.
	/// </summary>
	public string OutPathString()
	{
		return Application.persistentDataPath + "/";
	}

	/// <summary>
	/// True off a phone, where the keyboard and mouse stand in for touches.
	/// </summary>
	public bool getEmulater()
	{
		return Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer;
	}

	public string getAssetBundleURL()
	{
		return Environment.GetEnvironmentVariable("GAME_ASSETBUNDLE_URL") ?? "http://127.0.0.1:8090/";
	}

	/// <summary>
	/// Recomputes PlayerStatArray for the playing hero through the menu's own formulas.
	/// </summary>
	public void RenewalPlayerStat()
	{
		PlayUIMainScript ui = FindObjectOfType(typeof (PlayUIMainScript)) as PlayUIMainScript;
		if(ui != null) ui.initHeroDataSetting();
	}


	void OnApplicationQuit()
	{
		s_Instance = null;
	}
}
