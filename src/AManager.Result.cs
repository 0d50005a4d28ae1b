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
	/// The scores a stage's result must reach for ranks 2, 3 and 4 (rank 1 below them all), shown as
	/// Rank_Img frames 0 to 3. Placeholder values.
	/// </summary>
	public int[] RankScoreData = { 1000, 2000, 3000 };

	/// <summary>
	/// Opens the result screen of a cleared stage: the "SJ_UI/Result" prefab with its ResultScript,
	/// where the 2D camera looks in play. Its texts show the stage's battle, combo, time and damage
	/// points, the score (placeholder: battle + combo x 10 - damage, not below 0), and the mission's
	/// best score and time. MissionResult keeps per mission its best score, that score's rank and
	/// its shortest clear time; the clear unlocks the next mission (or chapter). Nothing is saved
	/// here: the Next and Mission buttons save it once the stage's points are cleared.
	/// </summary>
	public void ResultPopupOpen()
	{
		GameObject popup = Instantiate(Resources.Load("SJ_UI/Result")) as GameObject;
		popup.name = "Result";
		ResultScript result = popup.GetComponent<ResultScript>();
		_GameSaveClass save = GameSaveClass;
		int c = save.ChapterNowIndex;
		int m = save.MissionNowIndex;
		// The last stretch since the last in-area save; event pauses are already taken out of it.
		save.ClearTime += (int)(Time.time - GManagerCS.instance.GameStartTime);
		int score = Mathf.Max(0, save.BattlePoint + save.ComboPoint * 10 - save.DamagePoint);
		int rank = 1;
		for(int i = 0; i < RankScoreData.Length; i++)
			if(score >= RankScoreData[i]) rank++;
		bool newRecord = score > ChapterClass[c].MissionResult[m, 0];
		if(newRecord) {
			ChapterClass[c].MissionResult[m, 0] = score;
			ChapterClass[c].MissionResult[m, 1] = rank;
		}
		if(ChapterClass[c].MissionResult[m, 2] == 0 || save.ClearTime < ChapterClass[c].MissionResult[m, 2])
			ChapterClass[c].MissionResult[m, 2] = save.ClearTime;
		int[] texts = { save.BattlePoint, save.ComboPoint, save.ClearTime, save.DamagePoint, score,
			ChapterClass[c].MissionResult[m, 0], ChapterClass[c].MissionResult[m, 2] };
		for(int i = 0; i < 7; i++)
			result.Result_Text[i].Text = (i == 2 || i == 6) ? texts[i] / 60 + ":" + (texts[i] % 60).ToString("00") : texts[i].ToString();
		result.Rank_Img.PlayAnim(rank - 1);
		result.NewRecord_Img.renderer.enabled = newRecord;
		int card = setSupportCardOpen();
		result.SCardOpen_Img.renderer.enabled = card > -1;
		result.SCardOpen_Text.renderer.enabled = card > -1;
		if(card > -1) {
			result.SCardOpen_Img.PlayAnim(card * 2 + 2);
			result.SCardOpen_Text.Text = (KoreaCheck == 0 ? "Hero Card " + (card + 1) + " open!" : "Hero 카드 " + (card + 1) + " 오픈!");
		}
		if(m < 4)
			ChapterClass[c].MissionUnlock[m + 1] = 1;
		else if(c < 3) {
			ChapterClass[c + 1].ChapterUnlock = true;
			ChapterClass[c + 1].MissionUnlock[0] = 1;
		}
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
