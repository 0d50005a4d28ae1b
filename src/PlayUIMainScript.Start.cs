/*
 * Runs once when the play screen's UI script starts and binds its scene objects: it switches to
 * the GUI camera, sizes the title background by screen width, finds buttons, texts and sprites by
 * name and routes every button's value-changed event to the one handler HeroInfoButton_Delegate.
 * It also sets a shared clipping window for the scrolling card icons, loads two font materials and
 * asks AManager to refresh the player stat. Where AManager reports asset bundles, it starts one
 * image-loading coroutine per costume of the current hero. TempStatPoint keeps its value in a
 * field plus an encrypted buffer through UnityMemoryProtector.
 */
using UnityEngine;
using System;
using SimpleJSON;

public partial class PlayUIMainScript : MonoBehaviour
{
    private int TempStatPoint
    {
        // Decrypt refreshes tem_statPoint from the buffer and index before it is returned, so
        // reads go through the protector rather than straight to the field.
        get {
            UnityMemoryProtector.Decrypt(ref tem_statPoint, tem_statPointBuffer, tem_statPointBufferIndex);
            return tem_statPoint;
        }
        set {
            // The value is encrypted into the buffer first and only then kept in tem_statPoint, so
            // the buffer and the field hold the same number after each set.
            UnityMemoryProtector.Encrypt(value, ref tem_statPointBuffer, ref tem_statPointBufferIndex);
            tem_statPoint = value;
        }
    }
		
	void Start()
	{
		//2013_11_28 통신모듈
		myNetwork = GameObject.Find("Script_Net").GetComponent<Net>();
		
		// The parent's x is captured here because the card clip rectangle further down is built
		// from it.
		MainParentOBPosX = MainParentOB.transform.position.x;
		
		// Start shows only the GUI camera; the background and hero cameras stay off until later
		// code turns them on.
		EZGUI_Camera.enabled = true;
		EZGUIBG_Camera.enabled = false;
		HERO_Camera.enabled = false;
		
		EZGUI_Camera.backgroundColor = Color.black;
		
		// 해상도별로 배경이미지 크기 조절
		if (Screen.width > 1200) {
			// Only height is fixed at 200; width is 380 above 1200 pixels, 340 at exactly 1024,
			// and 400 for every other width, such as 800 or 1100.
			TitleBG.width = 380.0f;
			TitleBG.height = 200.0f;
		} else if (Screen.width == 1024) {
			TitleBG.width = 340.0f;
			TitleBG.height = 200.0f;
		} else {
			TitleBG.width = 400.0f;
			TitleBG.height = 200.0f;
		}
		
		GameObject _goTemp;
		
		_goTemp = GameObject.Find("Pause");
		UIOpen_Button = _goTemp.GetComponent<UIButton>();
		UIOpen_Button.SetValueChangedDelegate(HeroInfoButton_Delegate);
		
		_goTemp = GameObject.Find("11_SCard_Button_1");
		UISCard_Button = _goTemp.GetComponent<UIButton>();
		UISCard_Button.SetValueChangedDelegate(HeroInfoButton_Delegate);
		
		Yes_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		No_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		Android_Yes_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		Android_No_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		//Exit팝업창
		Back_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		//상단 파워포인트의 버튼
		Buy_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		//상단 주인공 정보 카테고리 설정
		for(int i=0; i < TopTextSelect_Button.Length; i++)
		{
			// Every button in this method gets the same handler, so that handler must tell the
			// buttons apart itself.
			TopTextSelect_Button[i].SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		}
		
		//스텟업 항목 버튼 설정 및 필요한 포인트 텍스트 입력
		for(int i=0; i < List_Button.Length; i++)
		{
			List_Button[i].SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
			
			// Each list button's price text comes from AManager by the button's index, so the
			// order of List_Button must match the purchase indices.
			Transform _tTemp = List_Button[i].transform.FindChild("3_PointPrice_Text");
			SpriteText _stTemp = _tTemp.GetComponent<SpriteText>();
			
			_stTemp.Text = AManager.instance.getPurchaseText(i);
		}
		
		//파워포인트 팝업창 확인버튼
		PowerPoint_Exit_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		//파워포인트 적립 확인,취소
		PPConfirm_Yes_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		PPConfirm_No_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		//infoNet의 접속설정 실패 팝업창
		NetPopup_Exit_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		//스텟업 버튼 3개 설정하고 남은포인트 수치 텍스트 가져오기
		for (int i=0; i<StatPlus_Button.Length; i++)
		{
			// Scene names are offset from the index: for i = 0 this finds 8_StatPlus_Button,
			// 11_StatNum_Text and 41_PlusImg. StatNum_Text and PlusImg must be at least as long as
			// StatPlus_Button.
			StatPlus_Button[i] = GameObject.Find((i+8) + "_StatPlus_Button").GetComponent<UIButton>();
			
			StatPlus_Button[i].SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
			
			StatNum_Text[i] = GameObject.Find((i+11) + "_StatNum_Text").GetComponent<SpriteText>();
			
			PlusImg[i] = GameObject.Find((i+41) + "_PlusImg").GetComponent<PackedSprite>();
		}
		
		//infoHero Exit 팝업창에서 확인버튼
		Confirm_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		//코스튬 보기버튼
		Costume_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		//infoHero Exit 팝업창에서 취소버튼
		Cancel_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		// If GameObject.Find gets no object, GetComponent on its null result throws, and Start
		// stops before any later control is wired.
		NowHealth_Text = GameObject.Find("22_DetailInfoNum_Text").GetComponent<SpriteText>();
		NowEnergy_Text = GameObject.Find("23_DetailInfoNum_Text").GetComponent<SpriteText>();
		
		for (int i=0; i<DetailInfoNum_Text.Length; i++)
		{
			// For i = 0 the name is 24_DetailInfoNum_Text, which follows the 22 and 23 objects
			// used for health and energy just above.
			DetailInfoNum_Text[i] = GameObject.Find((i+24) + "_DetailInfoNum_Text").GetComponent<SpriteText>();
		}
		
		//리소스 폴더는 'Resources.Load'인자 값에 "경로/파일명"을 넣어 간단히 사용할 수 있습니다.
		White_Material = Resources.Load("Font/Materials/ImgNum_0 Material") as Material;
		// Resources.Load with "as Material" gives null when the asset is missing or is not a
		// material.
		blue_Material = Resources.Load("Font/Materials/ImgNum_1 Material") as Material;
		
		for (int i=0; i<3; i++)
		{
			// The first three plus images filled in the stat loop start hidden.
			PlusImg[i].renderer.enabled = false;
		}
		
		//코스튬 배경 이미지 설정
		CostumeBG_Img.renderer.enabled = false;
		
		//코스튬 보기 버튼
		CostumeLeft_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		CostumeRight_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		CostumeSelect_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		//주인공 스킬관련
		for (int i=0; i<ActiveIcon_Img.Length; i++)
		{
			// ActiveIcon_Img.Length drives all seven lookups, so the other six arrays need at
			// least that many entries. For i = 2 the names are 2_ActiveIcon_Img,
			// 8_PassiveIcon_Img, 14_ActiveLevel_Text, 20_PassiveLevel_Text, 26_ActiveIcon_Button,
			// 32_PassiveIcon_Button and 42_ActiveBling_Img.
			ActiveIcon_Img[i] = GameObject.Find(i + "_ActiveIcon_Img").GetComponent<PackedSprite>();
			
			PassiveIcon_Img[i] = GameObject.Find((i+6) + "_PassiveIcon_Img").GetComponent<PackedSprite>();
			
			ActiveLevel_Text[i] = GameObject.Find((i+12) + "_ActiveLevel_Text").GetComponent<SpriteText>();
			
			PassiveLevel_Text[i] = GameObject.Find((i+18) + "_PassiveLevel_Text").GetComponent<SpriteText>();
			
			ActiveIcon_Button[i] = GameObject.Find((i+24) + "_ActiveIcon_Button").GetComponent<UIButton>();
			ActiveIcon_Button[i].SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
			
			PassiveIcon_Button[i] = GameObject.Find((i+30) + "_PassiveIcon_Button").GetComponent<UIButton>();
			PassiveIcon_Button[i].SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
			
			ActiveBling_Img[i] = GameObject.Find((i+40) + "_ActiveBling_Img").GetComponent<PackedSprite>();
		}
		
		for (int i=0; i<SlotIcon_Img.Length; i++)
		{
			SlotIcon_Img[i] = GameObject.Find(i + "_SlotIcon_Img").GetComponent<PackedSprite>();
			
			SlotIcon_Button[i] = GameObject.Find((i+5) + "_SlotIcon_Button").GetComponent<UIButton>();
			SlotIcon_Button[i].SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		}
		
		for (int i=0; i<SkillNowInfo_Text.Length; i++)
		{
			// For i = 1 this reads 10_SkillNowInfo_1_Text and 16_SkillNextInfo_1_Text, so the now
			// and next texts pair up by index.
			SkillNowInfo_Text[i] = GameObject.Find("10_SkillNowInfo_"+i+"_Text").GetComponent<SpriteText>();
			SkillNextInfo_Text[i] = GameObject.Find("16_SkillNextInfo_"+i+"_Text").GetComponent<SpriteText>();
		}
		
		//스킬 강화버튼
		Upgrade_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		//카드 클립 초기화
		CardIconClip = new Rect(MainParentOBPosX -107.3f -13.85f, 
								-15.75f,
								138.5f,
								63f);
                                
                                
                                
		// The clip window starts 121.15 units left of the parent's x (107.3 plus 13.85), at y
		// -15.75, and is 138.5 wide and 63 high. With the parent at x 0 it spans -121.15 to 17.35.
		// Each card button, its icon, its level image and the select image get the same window, so
		// they all clip at one edge.
		for (int i=0; i<CardIcon_Button.Length; i++)
		{
		
			CardIcon_Button[i] = GameObject.Find(i + "_CardIcon_Button").GetComponent<UIButton>();
			CardIcon_Button[i].SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
			
			// GetComponentsInChildren also returns the button's own transform, and break keeps the
			// first child with a matching name.
			Transform []pT = CardIcon_Button[i].GetComponentsInChildren<Transform>();
			foreach(Transform pTemp in pT)
			{
				if (pTemp.name.Equals("CardIcon_Img"))
				{
					CardIcon_Img[i] = pTemp.GetComponent<PackedSprite>();
					break;
				}
			}
			foreach(Transform pTemp in pT)
			{
				if (pTemp.name.Equals("CardLevel_Img"))
				{
					CardLevel_Img[i] = pTemp.GetComponent<PackedSprite>();
					break;
				}
			}
			
			// Each control gets its own Rect3D, but all are built from the one CardIconClip
			// rectangle.
			CardIcon_Button[i].ClippingRect = new Rect3D(CardIconClip);
			
			CardIcon_Img[i].ClippingRect = new Rect3D(CardIconClip);	
			CardLevel_Img[i].ClippingRect = new Rect3D(CardIconClip);	
		}
		
		CardIconSelect_Img.ClippingRect = new Rect3D(CardIconClip);
		
		CardIconLeft_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		CardIconRight_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		Assemble_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		MiddleCard_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		MiddleCardPlus_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		for (int i=0; i<SlotCardIcon_Button.Length; i++)
		{
			// For i = 0 this finds 0_SlotCardIcon_Button, and the SlotCardIcon_Img child found
			// below it is stored at the same index.
			SlotCardIcon_Button[i] = GameObject.Find(i + "_SlotCardIcon_Button").GetComponent<UIButton>();
			
			SlotCardIcon_Button[i].SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
			
			Transform []pT = SlotCardIcon_Button[i].GetComponentsInChildren<Transform>();
			foreach(Transform pTemp in pT)
			{
				if (pTemp.name.Equals("SlotCardIcon_Img"))
				{
					SlotCardIcon_Img[i] = pTemp.GetComponent<PackedSprite>();
					break;
				}
			}
		}
		
		SupportPlus_Yes_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		SupportPlus_No_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		//설정화면 관련
		for (int i=0; i<OptionList_Button.Length; i++)
		{
			// Option buttons are named from 0_Option_List_Button up to OptionList_Button.Length
			// minus one.
			OptionList_Button[i] = GameObject.Find(i + "_Option_List_Button").GetComponent<UIButton>();
			OptionList_Button[i].SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		}
		
		//도움말 관련
		Help_Panel = GameObject.Find("6_Help_Panel").GetComponent<UIPanel>();
		
		// The help buttons are found by name here instead of being set up before Start, so the
		// scene must hold these exact names.
		HelpLeft_Button = GameObject.Find("5_HelpLeft_Button").GetComponent<UIButton>();
		HelpRight_Button = GameObject.Find("6_HelpRight_Button").GetComponent<UIButton>();
		Help_Back_Button = GameObject.Find("8_HelpBack_Button").GetComponent<UIButton>();
		Help_Exit_Button = GameObject.Find("9_HelpExit_Button").GetComponent<UIButton>();
		
		HelpLeft_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		HelpRight_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		Help_Back_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		Help_Exit_Button.SetValueChangedDelegate(new EZValueChangedDelegate(HeroInfoButton_Delegate));
		
		// The stat refresh runs only after every control above has been found and wired.
		AManager.instance.RenewalPlayerStat();
		
		//2013_11_15 코스튬 리소스 코루틴으로 로딩
		if(AManager.instance.isAssetBundles)
		{
			// The costume count comes from CostumeMaxNum at the saved hero index; with a count of
			// 3 this starts coroutines for indices 0, 1 and 2, all running at once.
			for(int i = 0;i<AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex];++i)
			{
				StartCoroutine(WWWHeroImageSetting(i));
			}
		}
	}
}
