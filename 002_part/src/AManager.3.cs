using UnityEngine;

/// <summary>
/// The result screen, scene loading and the texts the event scenes show.
/// </summary>
public partial class AManager : MonoBehaviour
{
	/// <summary>
	/// Read by the main menu scene: true when a stage was left for the mission list, false when
	/// the game was left or the last mission was cleared.
	/// </summary>
	public bool MainMenuGo;

	/// <summary>
	/// The credits the last event rolls (WR), English at 0 and Korean at 1, indexed by KoreaCheck.
	/// </summary>
	public string[] AboutUsText = {
		"CREDITS\n\nProducer\nDirector\n\nGame Design\n\nProgramming\n\nArt\n\nSound\n\nQuality Assurance\n\nThank you for playing!",
		"만든 사람들\n\n프로듀서\n디렉터\n\n게임 기획\n\n프로그래밍\n\n그래픽\n\n사운드\n\n품질 관리\n\n플레이해 주셔서 감사합니다!"
	};

	/// <summary>
	/// The support card each mission gives when it is cleared, by chapter * 5 + mission; -1 for
	/// none. Placeholder values: cards 2 to 21, and the last mission gives none.
	/// </summary>
	public int[] SupportCardOpenData = {
		 2,  3,  4,  5,  6,
		 7,  8,  9, 10, 11,
		12, 13, 14, 15, 16,
		17, 18, 19, 20, -1
	};

	/// <summary>
	/// Opens the result screen of a cleared stage: the "SJ_UI/Result" prefab with its ResultScript,
	/// where the 2D camera looks in play.
	/// </summary>
	public void ResultPopupOpen()
	{
		GameObject popup = Instantiate(Resources.Load("SJ_UI/Result")) as GameObject;
		popup.name = "Result";
	}

	/// <summary>
	/// The support card the mission now played opens when cleared, or -1 when it gives none or
	/// that card is open already (a replay does not take an owned card back to merely open).
	/// </summary>
	public int setSupportCardOpen()
	{
		int card = SupportCardOpenData[GameSaveClass.ChapterNowIndex * 5 + GameSaveClass.MissionNowIndex];
		if(card < 0 || SupportCardClass.SupportCardUnlock[card] > 0)
			return -1;
		return card;
	}

	/// <summary>
	/// Covers the screen with the loading image until the scene being loaded replaces this one.
	/// </summary>
	public void SceneLoadingImgView()
	{
		GameObject loading = new GameObject("SceneLoadingImg");
		GUITexture img = loading.AddComponent<GUITexture>();
		img.texture = Resources.Load("Zero_UI/Loading") as Texture;
		img.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
		loading.transform.position = new Vector3(0.5f, 0.5f, 10.0f);
		loading.transform.localScale = Vector3.zero;
	}
}
