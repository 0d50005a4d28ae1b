/*
 * Plays the stage-result sequence as a state machine advanced each frame. Start moves the result
 * widgets 500 units right, out of view. Update then prepares the camera, waits, fades the black
 * background in and shows the stage-clear image. It may open the rating popup, and finally slides
 * the widgets back. The button delegate closes the popup or, for Next and Mission, unlocks a card,
 * resets the stage scores, updates progress, saves and loads the next scene.
 */
using UnityEngine;

public class ResultScript : MonoBehaviour
{
	public PackedSprite	NewRecord_Img;
	public PackedSprite Rank_Img;
	public SpriteText[]	Result_Text= new SpriteText[7];
	public UIButton		Next_Button;
	public UIButton Mission_Button;
	public PackedSprite	stageClear;
	public PackedSprite PopupBG;
	public PackedSprite RankBG;

	public PackedSprite BlackBG;
	public PackedSprite SCardOpen_Img;
	public SpriteText SCardOpen_Text;
    public UIPanel commentPanel;
    public SpriteText commentText;
    public UIButton Yes_Button;
    public UIButton No_Button;
	
	/// <summary>
	/// Values 0, 1, 11, 12, 13 and 20 are used. State 20 waits for the rating popup buttons, and 13
	/// has no further work.
	/// </summary>
	int ResultState;
	float ResultStartTime;
	float nowAlpha;

	void Start()
	{
		Next_Button.SetValueChangedDelegate(ResultButton_Delegate);
		Mission_Button.SetValueChangedDelegate(ResultButton_Delegate);
        Yes_Button.SetValueChangedDelegate(ResultButton_Delegate);
        No_Button.SetValueChangedDelegate(ResultButton_Delegate);
		
		// State 12 moves the same widgets back by -500, so both lists must name the same objects.
		Vector3 Move_Vec=new Vector3(500,0,0);
		for(int i=0; i<7; i++) {
			Result_Text[i].transform.position+=Move_Vec;
		}
		NewRecord_Img.transform.position+=Move_Vec;
		Rank_Img.transform.position+=Move_Vec;
		Next_Button.transform.position+=Move_Vec;
		Mission_Button.transform.position+=Move_Vec;
		PopupBG.transform.position+=Move_Vec;
		RankBG.transform.position+=Move_Vec;
		SCardOpen_Img.transform.position+=Move_Vec;
		SCardOpen_Text.transform.position+=Move_Vec;

		nowAlpha=0;
		stageClear.renderer.enabled=false;
		
		ResultStartTime=Time.time;
        ResultState=0;
		
		// With the skip flag set, the screen starts fully black and the camera step is skipped.
		// ResultStartTime is still now, so state 11 waits its 3 s.
		if(GManagerCS.instance.isTalkSkipButton) {
			nowAlpha=1;
			ResultState=11;
		}
		BlackBG.transform.renderer.material.color=new Color(BlackBG.transform.renderer.material.color.r,
															 BlackBG.transform.renderer.material.color.g,
															 BlackBG.transform.renderer.material.color.b,
															 nowAlpha);
        commentPanel.Dismiss();
        if(AManager.instance.KoreaCheck==0) {
            commentText.Text="Rate and write a comment, and get 500 PP for free.\nWould you like to go to the rating page?";
        }else {
            commentText.Text="상품의 별점과 후기를 작성하시면 무료로 500 PP를 드립니다.\nT-store 의 해당 페이지로 이동하시겠습니까?";
        }
	}
	
	void Update()
	{
        // State 0 runs for a single frame. The camera and hero zoom are changed only when no event
        // script is running.
        if(ResultState==0)
        {
            if(!GManagerCS.instance.isEventScript) {
                  GameObject MainCameraObject=GameObject.Find("Main Camera");
                   CameraMoveCS MainCameraClass=MainCameraObject.GetComponent<CameraMoveCS>();
                   MainCameraClass.setCameraClear();
                   GameObject HeroCenterObject=GameObject.Find("HeroCenter");
                   HeroCenterCS HeroCenterClass=HeroCenterObject.GetComponent<HeroCenterCS>();
                   HeroCenterClass.setZoomState(true);
            }
            ResultState=1;
        }
        else if(ResultState==1)
        {
			if(Time.time-ResultStartTime>3) {
				// The timer is reset only here. States 11 and 12 both measure from this moment.
				ResultStartTime=Time.time;
            	ResultState=11;
				}

            }
        else if(ResultState==11)
          {
				// Alpha rises by 0.4 per second, so a fade from 0 takes about 2.5 s. The colour is
				// set before the increment.
				if(nowAlpha<1) {
				BlackBG.transform.renderer.material.color=new Color(BlackBG.transform.renderer.material.color.r,
															 BlackBG.transform.renderer.material.color.g,
															 BlackBG.transform.renderer.material.color.b,
															 nowAlpha);
				nowAlpha+=Time.deltaTime*0.4f;
				}
				
            // Without the popup, stage-clear appears about 6 s after start and the widgets slide
            // in at about 8 s. If the popup stays open longer than 5 s, state 12 triggers at once.
            if(Time.time-ResultStartTime>3) {
				GameObject HeroCenterObject=GameObject.Find("HeroCenter");
				HeroCenterCS HeroCenterClass=HeroCenterObject.GetComponent<HeroCenterCS>();
				HeroCenterClass.setZoomState(false);
				SoundEFF3.instance.Play(6);
				stageClear.renderer.enabled=true;
				
                int tChapterNowIndex=AManager.instance.GameSaveClass.ChapterNowIndex+1;
                int tMissionNowIndex=AManager.instance.GameSaveClass.MissionNowIndex+1;
				
				Debug.Log("isComment = "+AManager.instance.isComment);
				
				// The rating popup appears only when no comment has been given, at chapter 1
				// mission 1 or 3 (1-based), and only for market codes 1 or 5.
				if(!AManager.instance.isComment&& tChapterNowIndex==1 &&(tMissionNowIndex==1 || tMissionNowIndex==3)) {
                    // 별점/리뷰 달기 추가
                    if(AManager.instance.IndicatorMarketCode==1||AManager.instance.IndicatorMarketCode==5) {
                        commentPanel.BringIn();
                        ResultState=20;
                    }else {
                        ResultState=12;
                    }
				}else {
                    ResultState=12;
                }
            }
			}
		else if(ResultState==12)
		{
			if(Time.time-ResultStartTime>5) {
				stageClear.renderer.enabled=false;
				ResultState=13;
				
				Vector3 Move_Vec=new Vector3(-500,0,0);
				for(int i=0; i<7; i++) {
				Result_Text[i].transform.position+=Move_Vec;
				}
				NewRecord_Img.transform.position+=Move_Vec;
				Rank_Img.transform.position+=Move_Vec;
				Next_Button.transform.position+=Move_Vec;
				Mission_Button.transform.position+=Move_Vec;
				PopupBG.transform.position+=Move_Vec;
				RankBG.transform.position+=Move_Vec;
				SCardOpen_Img.transform.position+=Move_Vec;
				SCardOpen_Text.transform.position+=Move_Vec;
				}
			}
        else if(ResultState==20) { 
            // 별점/리뷰 달기 추가 OnClick 반응 State
        }
		}
    /// <summary>
    /// In state 20, any button other than Yes counts as No. Yes marks the comment as done, saves,
    /// adds 500 PP, saves again and opens the rating page.
    /// </summary>
    public void ResultButton_Delegate(IUIObject obj)
    {
		if(ResultState==20) {
            if(obj.gameObject.name.Equals("1_Yes_Button")) {
                AManager.instance.isComment=true;
                AManager.instance.UpgradeFileSave();
                AManager.instance.GameSaveClass.PowerPoint+=500;
                AManager.instance.FileSave();
                Application.OpenURL("http://m.tstore.co.kr/userpoc/mp.jsp?pid=PRODUCT_ID_PLACEHOLDER");
                commentPanel.Dismiss();
				ResultState=12;
            }else {
                commentPanel.Dismiss();
				ResultState=12;
            }

		}else if(obj.gameObject.name.Equals("10_Next_Button")) {
			
			bool GoMainMenu=false;
			// A value of -1 means no card was unlocked.
			int tOpenCard=AManager.instance.setSupportCardOpen();
			if(tOpenCard>-1) {
            	AManager.instance.SupportCardClass.SupportCardUnlock[tOpenCard]=1;
			}
			AManager.instance.GameSaveClass.SaveCheck=false;
            AManager.instance.GameSaveClass.MissionNowIndex++;
            // Each chapter has missions 0 to 4, and chapters run 0 to 3. Chapter 1 mission 4 moves
            // to chapter 2 mission 0 and loads "JLA_3_1". Going past chapter 3 mission 4 clamps
            // there and goes to the main menu.
            if(AManager.instance.GameSaveClass.MissionNowIndex>4) {
                AManager.instance.GameSaveClass.ChapterNowIndex++;
                AManager.instance.GameSaveClass.MissionNowIndex=0;
                if(AManager.instance.GameSaveClass.ChapterNowIndex>3) {
                    AManager.instance.GameSaveClass.ChapterNowIndex=3;
                    AManager.instance.GameSaveClass.MissionNowIndex=4;
					GoMainMenu=true;
                }else {
					GoMainMenu=false;
				}
            }
            AManager.instance.GameSaveClass.BattlePoint=0;
            AManager.instance.GameSaveClass.ComboPoint=0;
			AManager.instance.GameSaveClass.ClearTime=0;
			AManager.instance.GameSaveClass.DamagePoint=0;
            AManager.instance.FileSave();
			
			GManagerCS.instance.resetMap();
			Resources.UnloadUnusedAssets();
			
			// Volume is set back to full before stopping, unless it was muted.
			if(SoundBGM.instance.GetVolume()>0) {
				SoundBGM.instance.SetVolume(1.0f);
			}
			SoundBGM.instance.Stop();
			
			AManager.instance.SceneLoadingImgView();
			
			if(GoMainMenu) {
            	Application.LoadLevel("JLA_0");
				AManager.instance.MainMenuGo=false;
			}else {
			Application.LoadLevel("JLA_"+(AManager.instance.GameSaveClass.ChapterNowIndex+1)+"_"+(AManager.instance.GameSaveClass.MissionNowIndex+1));
			}
		}else if(obj.gameObject.name.Equals("13_Mission_Button")) {
			
			int tOpenCard=AManager.instance.setSupportCardOpen();
			if(tOpenCard>-1) {
            	AManager.instance.SupportCardClass.SupportCardUnlock[tOpenCard]=1;
			}
			AManager.instance.GameSaveClass.SaveCheck=false;
			AManager.instance.GameSaveClass.BattlePoint=0;
			AManager.instance.GameSaveClass.ComboPoint=0;
			AManager.instance.GameSaveClass.ClearTime=0;
			AManager.instance.GameSaveClass.DamagePoint=0;
			AManager.instance.FileSave();
			
			GManagerCS.instance.resetMap();
			Resources.UnloadUnusedAssets();
			
			if(SoundBGM.instance.GetVolume()>0) {
				SoundBGM.instance.SetVolume(1.0f);
			}
			SoundBGM.instance.Stop();
			
			// Unlike a Next button that reaches the end of the game, this sets MainMenuGo to true
			// before loading the menu scene.
			AManager.instance.MainMenuGo=true;
			AManager.instance.SceneLoadingImgView();
			Application.LoadLevel("JLA_0");
		}
    }
}
