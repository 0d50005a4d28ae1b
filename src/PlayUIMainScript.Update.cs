/*
 * Runs the hero menu each frame as a state machine on HeroInfo_State, reading and writing game
 * data through AManager.instance and GManagerCS.instance. While PlayUICheck is false, only Escape
 * is watched, and it opens the menu in state 0. Once PlayUICheck is true, Escape parks the current
 * state and raises the quit popup, a pending purchase counted in googlePurchaseNum is credited,
 * and the switch runs the current state's work. The states animate arrows and cursors, drive two
 * swipe carousels by mouse or touch, poll purchase and receipt flags, and compare saved power
 * points with the server. CostumeArrowDir is a single bounce direction shared by every state that
 * animates arrows.
 */
using UnityEngine;

public partial class PlayUIMainScript : MonoBehaviour 
{
	// Update is called once per frame
	void Update () {

      // Until PlayUICheck is true this branch returns every frame, so no state below runs; this
      // method never sets PlayUICheck itself. While an event script is in progress, Escape does
      // not open the menu.
      if (AManager.instance.PlayUICheck == false) 
      { 
		  if (!GManagerCS.instance.isEventScript)
		  {
			if (Input.GetKeyDown("escape")) 
			{ 
			  // Opening order: play UI off, key buttons reset, objects paused, then the hero image
			  // is set up only when assets are not loaded from bundles.
			  GManagerCS.instance.setPlayUI(false);
			  GManagerCS.instance.getUIManager().initKeyButton();
			  GManagerCS.instance.setObjectPause(true);
			  
			  if (!AManager.instance.isAssetBundles) 
			  {
				  HeroImageSetting();
			  }
			  
			  // Music drops to 0.3 only when it is at exactly 1, so a volume changed elsewhere is
			  // left alone.
			  if (SoundBGM.instance.GetVolume() == 1)
			  {
				  SoundBGM.instance.SetVolume(0.3f);
			  }
			  // State 0 is set before UIOpenSetting runs, so that call already sees the first menu
			  // state.
			  HeroInfo_State = 0;
			  UIOpenSetting();
			} 
		  }
		  
		  return;
	  }
		
	  bool IsEmulator = true;
		
      // The state test stops a second Escape from overwriting HeroInfo_SaveState with 150, so the
      // state in force before the popup is kept. State 150 does no per-frame work, so the menu
      // underneath stops animating while the popup is up. KoreaCheck 0 picks the English prompt
      // and any other value the Korean one.
      if (Input.GetKeyDown("escape")  && HeroInfo_State !=150)  
	  { 
		  HeroInfo_SaveState = HeroInfo_State;
		  HeroInfo_State = 150;
		  if (AManager.instance.KoreaCheck == 0)
		  {
		    Android_Note_Text.Text = "Do you want to quit the game?";
		  }
		  else
		  {
		    Android_Note_Text.Text = "게임을 종료하시겠습니까?";
		  }
		  Android_Popup_Panel.BringIn();
      } 
		
	  // googlePurchaseNum is one more than the PowerPointBuy index, so a value of 2 credits
	  // PowerPointBuy[1]. It is zeroed after crediting so a purchase is added once. This runs in
	  // every state before the switch, with the save done before the server coroutine starts.
	  if (AManager.instance.IndicatorMarketCode == 4 && AManager.instance.googlePurchaseNum >0) 
	  {
		  AManager.instance.PurchaceNumber = AManager.instance.googlePurchaseNum -1;
		  AManager.instance.GameSaveClass.PowerPoint += AManager.instance.PowerPointBuy[AManager.instance.PurchaceNumber]; 
		  AManager.instance.FileSave();
		  StartCoroutine(AManager.instance.setWWWPPPoint (AManager.instance.PurchaceNumber));
		  AManager.instance.googlePurchaseNum = 0;
		  PowerPoint_Text.Text = "" + AManager.instance.GameSaveClass.PowerPoint;
	  }
		
      // A state with an empty case, or with no case at all, does nothing per frame here.
      switch (HeroInfo_State) {
	    case 0 : 
		  // Costume_Button rises at 4 units per second until its local y reaches 52, then sinks
		  // until 50.
		  Costume_Button.transform.Translate(0, Time.deltaTime * CostumeArrowDir *4, 0);
		  if (CostumeArrowDir == 1) { if (Costume_Button.transform.localPosition.y >= 52) { CostumeArrowDir = -1;   } }
		  if (CostumeArrowDir == -1) { if (Costume_Button.transform.localPosition.y <= 50) { CostumeArrowDir = 1;   } }
		  
		  // Only plus images that are shown animate: clip 0 while the arrow rises and clip 1 while
		  // it sinks.
		  for (int i=0; i < PlusImg.Length; i++)
		  {
			  if (PlusImg[i].renderer.enabled)
			  {
			      if (CostumeArrowDir == 1) { PlusImg[i].PlayAnim(0);  }
			      else if (CostumeArrowDir == -1) { PlusImg[i].PlayAnim(1); }
			  }
		  }
		  break;
		 
	    case 1 : 
		 
		   break;
		
	    case 2 : 
		 
		    // The emulator path reads mouse button 0 and the other path reads touch 0. Both repeat
		    // the same zone, drag and snap code, so they need to change together.
		    IsEmulator = true; 
		    if (AManager.instance.getEmulater() == true) { IsEmulator = true; }
			else { IsEmulator = false; }
		  
		    if (IsEmulator) {
			  if (Input.GetMouseButton(0))
			  {
				  // Drags count only in the middle half of the width and the middle four fifths of
				  // the height, using integer division. On an 800 by 480 screen that is x from 200
				  // to 600 and y from 48 to 432.
				  if (Input.mousePosition.x > Screen.width / 2 / 2)
			      {
				      if (Input.mousePosition.x < Screen.width / 2 + (Screen.width / 2 / 2))
			          {
				 
				         if (Input.mousePosition.y > Screen.height / 10) 
					     {
			                if (Input.mousePosition.y < Screen.height - (Screen.height / 10) )  
			                {
								
								// A start of 0 means no drag is under way. The zone requires x
								// above a quarter of the width, so a real press never stores 0.
								if (CostumeTouchStartPos == 0) 
								{
								    CostumeTouchStartPos = Input.mousePosition.x; 
								}
								else
								{
								if (CostumeTouchStartPos != Input.mousePosition.x)
								{
								// Half the screen width maps to one costume spacing of 0.5. On a
								// width of 800, moving from 400 to 360 gives Dist = 0.5 * 40 / 400
								// = 0.05. That shifts the row left by 0.05 and adds 0.05 to
								// CostumeTouchDir.
								float Dist = (0.5f * ((CostumeTouchStartPos -  Input.mousePosition.x)/ (Screen.width/2)));
					            CostumeHeroChar[0].transform.localPosition = new Vector3 (CostumeHeroChar[0].transform.localPosition.x -  Dist, -0.3f,0.95f);
					            // Each costume is placed 0.5 right of the one before, counted from
					            // costume 0, so CostumeHeroChar must hold at least CostumeMaxNum
					            // entries for the current hero.
					            for (int i=0; i < AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex]; i++) {
						        CostumeHeroChar[i].transform.localPosition = new Vector3 (CostumeHeroChar[0].transform.localPosition.x + 0.5f * i, -0.3f,0.95f);}
								
								CostumeTouchDir += Dist;
							    CostumeHeroNowPos = CostumeHeroChar[0].transform.localPosition.x;
								CostumeTouchStartPos = Input.mousePosition.x;
								}
								}
				  
				             }
					     }
				  
				  
			         }
				  }
			  }
			  else 
			  {
				// Clearing the start ends the drag, so the next press begins a fresh one.
				CostumeTouchStartPos = 0;
				  
				// On release, a drag totalling at least 0.05 moves to the next costume and one of
				// at most -0.05 to the previous, never past the first or last. A smaller drag only
				// resets the total.
				if (CostumeTouchDir != 0)
				{
				 if (CostumeNowIndex < (AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex]-1)  && CostumeTouchDir >= 0.05f ) 
				 {
					 // Each step moves the target one spacing of 0.5 opposite to the index change,
					 // and CostumeDataSetting runs after the index is updated.
					 CostumeHeroNextPos -= 0.5f;
			         CostumeNowIndex++;
					 CostumeDataSetting();
				 }
				 else if (CostumeNowIndex > 0  && CostumeTouchDir <= -0.05f ) 
				 {
					 CostumeHeroNextPos += 0.5f;
			         CostumeNowIndex--;
					 CostumeDataSetting();
				 }
					CostumeTouchDir = 0;
			
				}
				  
				// While nothing is held, the row eases 20% of the remaining gap per frame, not per
				// second. Going from 0 toward -0.5 it passes -0.1, -0.18 and -0.244.
				CostumeHeroNowPos = Mathf.Lerp(CostumeHeroNowPos, CostumeHeroNextPos, 0.2f);
				CostumeHeroChar[0].transform.localPosition = new Vector3 (CostumeHeroNowPos, -0.3f, 0.95f);
			    for (int i=0; i < AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex]; i++) 
				{
					CostumeHeroChar[i].transform.localPosition = new Vector3 (CostumeHeroChar[0].transform.localPosition.x + 0.5f * i, -0.3f, 0.95f);
				}
				
			  }
		    }
		    else // 모바일 환경 
		    {
			  if (Input.touchCount > 0) 
			  {
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					// A finger is claimed only in its Began phase and only when none is held; -1
					// means no finger is claimed.
					if (CostumeHeroTouchFingerId == -1) 
					{
						CostumeHeroTouchFingerId = Input.GetTouch(0).fingerId;
					}
				}
			  }
			
			  // Only touch 0 is examined, and only while it is the claimed finger and not Ended;
			  // every other case is handled as a release.
			  if (Input.touchCount > 0 && CostumeHeroTouchFingerId == Input.GetTouch(0).fingerId && Input.GetTouch(0).phase != TouchPhase.Ended) 
			  {
				    if (Input.GetTouch(0).position.x > Screen.width / 2 / 2)
			        {
				      if (Input.GetTouch(0).position.x < Screen.width / 2 + (Screen.width / 2 / 2))
			          {
				         if (Input.GetTouch(0).position.y > Screen.height / 10) 
					      {
						   if (Input.GetTouch(0).position.y < Screen.height - (Screen.height / 10) )  
			                {
								
								if (CostumeTouchStartPos == 0) 
								{
								    CostumeTouchStartPos = Input.GetTouch(0).position.x; 
								}
								else
								{
								if (CostumeTouchStartPos != Input.GetTouch(0).position.x)
								{
								float Dist = (0.5f * ((CostumeTouchStartPos -  Input.GetTouch(0).position.x)/ (Screen.width/2)));
					            CostumeHeroChar[0].transform.localPosition = new Vector3 (CostumeHeroChar[0].transform.localPosition.x -  Dist, -0.3f,0.95f);
					            for (int i=0; i < AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex]; i++) {
						        CostumeHeroChar[i].transform.localPosition = new Vector3 (CostumeHeroChar[0].transform.localPosition.x + 0.5f * i, -0.3f,0.95f);}
								
								CostumeTouchDir += Dist;
							    CostumeHeroNowPos = CostumeHeroChar[0].transform.localPosition.x;
								CostumeTouchStartPos = Input.GetTouch(0).position.x;
								}
								}
						    } 
					      }
				        } 
			         }	
			  } 
			  else 
			  {
				CostumeTouchStartPos = 0;
				// Both release paths clear the claimed finger, so the next Began can claim one
				// again.
				CostumeHeroTouchFingerId = -1;
				  
				if (CostumeTouchDir != 0)
				{
				 if (CostumeNowIndex < (AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex]-1)  && CostumeTouchDir >= 0.05f ) 
				 {
					 CostumeHeroNextPos -= 0.5f;
			         CostumeNowIndex++;
					 CostumeDataSetting();
				 }
				 else if (CostumeNowIndex > 0  && CostumeTouchDir <= -0.05f ) 
				 {
					 CostumeHeroNextPos += 0.5f;
			         CostumeNowIndex--;
					 CostumeDataSetting();
				 }
					CostumeTouchDir = 0;
					CostumeHeroTouchFingerId = -1;
				  
				}
				  
				CostumeHeroNowPos = Mathf.Lerp(CostumeHeroNowPos, CostumeHeroNextPos, 0.2f);
				CostumeHeroChar[0].transform.localPosition = new Vector3 (CostumeHeroNowPos, -0.3f, 0.95f);
			    for (int i=0; i < AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex]; i++) 
				{
					CostumeHeroChar[i].transform.localPosition = new Vector3 (CostumeHeroChar[0].transform.localPosition.x + 0.5f * i, -0.3f, 0.95f);
				}  
			  }
				
				
			  
			}
		    
			 // Both arrows slide together at 8 units per second. The left arrow's local x decides
			 // the turn: rightward until -59, leftward until -62.
			 CostumeLeft_Button.transform.Translate(Time.deltaTime * CostumeArrowDir * 8, 0, 0);
		     CostumeRight_Button.transform.Translate(Time.deltaTime * CostumeArrowDir * 8, 0, 0);
		     if (CostumeArrowDir == 1) { if (CostumeLeft_Button.transform.localPosition.x >= -59) { CostumeArrowDir = -1;  }}
		     if (CostumeArrowDir == -1) { if (CostumeLeft_Button.transform.localPosition.x <= -62) { CostumeArrowDir = 1;   }}
		     break;
		 
	     case 3 : 
		 
		    break;
		
	    case 4 :
		 
		    // The cursor count rises 20 per second and wraps at 25, about 1.25 s per cycle. Alpha
		    // is reset to 0 only when the count is exactly 0, which happens at the start and after
		    // each wrap.
		    if (SkillSlotAniCount == 0) { SkillSlotCursorAni_Img.SetColor(new Color (1, 1, 1, 0));}
			SkillSlotAniCount += Time.deltaTime * 20f;
		
		
		    if (SkillSlotAniCount >= 25) { SkillSlotAniCount = 0;   }
		
		    // Over one cycle the cursor slides down from local y 9.5 to about -15.5.
		    SkillSlotCursorAni_Img.transform.localPosition = new Vector3 (0, 9.5f - SkillSlotAniCount, 0);
		
		    // Alpha rises over counts 0 to 12, about 0.6 s, and falls over 12 to 24. Between 24
		    // and the wrap neither branch runs, so the last alpha stays.
		    if (SkillSlotAniCount <= 12) 
		    {
			  SkillSlotCursorAni_Img.SetColor(new Color (1, 1, 1, SkillSlotAniCount / 12));
		    }
		    else if ((SkillSlotAniCount -12) <= 12) 
		    {
			  SkillSlotCursorAni_Img.SetColor(new Color (1, 1, 1, 1 - ((SkillSlotAniCount-12) / 12)));
		    }
		
		    // The upgrade sparkle plays clip 0 in the first half of the cycle and clip 1 in the
		    // second.
		    if (Upgrade_Bling_Img.renderer.enabled) 
		    {
				if (SkillSlotAniCount <= 12) 
				{
				  Upgrade_Bling_Img.PlayAnim(0);
				} 
				else 
				{
					Upgrade_Bling_Img.PlayAnim(1);
				} 
			}
		    // Sparkles show only while the hero has skill points, and only for active skills at
		    // levels 1 to 4. They are hidden in the first half of each cycle, so they blink. With
		    // no skill points the sparkles keep whatever state they had. ActiveBling_Img and
		    // ActiveSkillLevel need at least as many entries as ActiveIcon_Img.
		    int Inex = AManager.instance.GameSaveClass.PlayHeroIndex;
			//액티브 별무늬 표시
		    if (AManager.instance.HeroClass[Inex].SkillPoint > 0) 
		    {
				for (int i=0; i < ActiveIcon_Img.Length; i++) 
				{ 
					if (AManager.instance.HeroClass[Inex].ActiveSkillLevel[i] > 0 && AManager.instance.HeroClass[Inex].ActiveSkillLevel[i] < 5) 
					{
						ActiveBling_Img[i].renderer.enabled = true;
					} 
					else 
					{
						ActiveBling_Img[i].renderer.enabled = false;
					}
				
				 if (ActiveBling_Img[i].renderer.enabled) 
				 {
				  if (SkillSlotAniCount <= 12) 
				  {
					 ActiveBling_Img[i].renderer.enabled = false;
				  } 
				  else 
				  {
					 ActiveBling_Img[i].PlayAnim(1);
				  } 
			     }
				} 
			}
			
            break;
		
	    case 5 :
		 
		   
			IsEmulator = true; 
		    if (AManager.instance.getEmulater() == true) { IsEmulator = true; }
			else { IsEmulator = false; }
		  
		    if (IsEmulator) {
			  if (Input.GetMouseButton(0))
			  {
				  // The screen point goes into world space through the menu camera at depth 10,
				  // and the drag zone is tested there. The zone is x between MainParentOBPosX -
				  // 121.15 and MainParentOBPosX + 17.35, a width of 138.5, and y between -15.75
				  // and 47.25.
				  Vector3 Touchpos = EZGUI_Camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			
				  if (Touchpos.x > MainParentOBPosX - 107.3f - 13.85f && Touchpos.x < MainParentOBPosX - 107.3f - 13.85f + 138.5f 
				   && Touchpos.y > -15.75f  && Touchpos.y < 47.25f) 
				   {
								
						if (SupprotTouchStartPos == 0) 
						{
							SupprotTouchStartPos = Touchpos.x;
						}
						else
						{
							if (SupprotTouchStartPos != Touchpos.x)
							{
								// Unlike the costume drag, Dist here is in world units and applied
								// unscaled.
								float Dist = SupprotTouchStartPos - Touchpos.x;
					
					            CardIcon_Button[0].transform.localPosition = new Vector3 (CardIcon_Button[0].transform.localPosition.x -  Dist, 31.5f, -1);
					            for (int i=0; i < CardIcon_Button.Length; i++) 
					            {
						            // With integer division, the column is i - i/5*5 + i/10*5 and
						            // the row is i%10/5. Icons 0-4 fill the top row, 5-9 the
						            // bottom row, and 10-14 continue the top row in columns 5-9.
						            // So icon 12 sits 7 * 27.7 right of icon 0 at y 31.5, and five
						            // columns of 27.7 make one page of 138.5.
						            CardIcon_Button[i].transform.localPosition = new Vector3 (CardIcon_Button[0].transform.localPosition.x + 
							        (i - (i/5*5) + (i/10*5)) * 27.7f, 31.5f - (31.5f * (i%10/5)), -1);
					            }
					            // The selection frame uses the same formula for
					            // SupprotIconNowInex, at z -4 so it lies in front of the icons at
					            // -1.
					            CardIconSelect_Img.transform.localPosition = new Vector3 (CardIcon_Button[0].transform.localPosition.x + 
							        (SupprotIconNowInex - (SupprotIconNowInex/5*5) + (SupprotIconNowInex/10*5)) * 27.7f,
							         31.5f - (31.5f * (SupprotIconNowInex%10/5)), -4);
			                     SupprotTouchDir += Dist;
							     SupprotIconNowPos = CardIcon_Button[0].transform.localPosition.x;
								 SupprotTouchStartPos = Touchpos.x;
							}
						}
				  }
			  }
			  else 
			  {
				SupprotTouchStartPos = 0;
				  
				if (SupprotTouchDir != 0)
				{
				 // A released drag of at least 40 units turns to the next page and one of at most
				 // -40 to the previous, within pages 0 to 2. Each turn moves the target by one
				 // page width, 138.5.
				 if (SupprotIconPageInex < 2  && SupprotTouchDir >= 40 ) 
				 {
					 SupprotIconPageInex += 1;
					 SupprotIconNextPos -= 138.5f;
				 }
				 else if (SupprotIconPageInex > 0  && SupprotTouchDir <= -40 ) 
				 {
					 SupprotIconPageInex += -1;
					 SupprotIconNextPos += 138.5f;
				 }
					// The slider moves 6.5 per page from -58.5, and the arrow pointing toward a
					// missing page is hidden. This runs only when a drag total exists, so a press
					// with no movement changes neither.
					SupportSlider_Img.transform.localPosition = new Vector3 (-58.5f + SupprotIconPageInex * 6.5f, -18, -3);
				    CardIconLeft_Button.gameObject.active = true; 
					CardIconRight_Button.gameObject.active = true; 
					if (SupprotIconPageInex == 0) { CardIconLeft_Button.gameObject.active = false; }
					else if(SupprotIconPageInex == 2) { CardIconRight_Button.gameObject.active = false; }
					SupprotTouchDir = 0;
			
				}
				  
				// Easing is 20% of the gap per frame, the same as the costume row.
				SupprotIconNowPos = Mathf.Lerp(SupprotIconNowPos, SupprotIconNextPos, 0.2f);
				CardIcon_Button[0].transform.localPosition = new Vector3 (SupprotIconNowPos, 31.5f, -1);
			    for (int i=0; i < CardIcon_Button.Length; i++) 
				{
					CardIcon_Button[i].transform.localPosition = new Vector3 (CardIcon_Button[0].transform.localPosition.x + 
						(i - (i/5*5) + (i/10*5)) * 27.7f, 31.5f - (31.5f * (i%10/5)), -1);
				}
				CardIconSelect_Img.transform.localPosition = new Vector3 (CardIcon_Button[0].transform.localPosition.x + 
						(SupprotIconNowInex - (SupprotIconNowInex/5*5) + (SupprotIconNowInex/10*5)) * 27.7f,
						 31.5f - (31.5f * (SupprotIconNowInex%10/5)), -4);
			  }
		    }
		    else // 모바일 환경 
		    {
			  if (Input.touchCount > 0) 
			  {
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (SupprotTouchFingerId == -1) 
					{
						SupprotTouchFingerId = Input.GetTouch(0).fingerId;
					}
				}
			  }
			
			  if (Input.touchCount > 0 && SupprotTouchFingerId == Input.GetTouch(0).fingerId && Input.GetTouch(0).phase != TouchPhase.Ended) 
			  {
				    Vector3 Touchpos = EZGUI_Camera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 10));
			
				    if (Touchpos.x > MainParentOBPosX - 107.3f - 13.85f && Touchpos.x < MainParentOBPosX - 107.3f - 13.85f + 138.5f 
				     && Touchpos.y > -15.75f  && Touchpos.y < 47.25f) 
				     {
								
						if (SupprotTouchStartPos == 0) 
						{
							SupprotTouchStartPos = Touchpos.x;
						}
						else
						{
							if (SupprotTouchStartPos != Touchpos.x)
							{
								float Dist = SupprotTouchStartPos - Touchpos.x;
					
					            CardIcon_Button[0].transform.localPosition = new Vector3 (CardIcon_Button[0].transform.localPosition.x -  Dist, 31.5f, -1);
					            for (int i=0; i < CardIcon_Button.Length; i++) 
					            {
						            CardIcon_Button[i].transform.localPosition = new Vector3 (CardIcon_Button[0].transform.localPosition.x + 
							        (i - (i/5*5) + (i/10*5)) * 27.7f, 31.5f - (31.5f * (i%10/5)), -1);
					            }
					            CardIconSelect_Img.transform.localPosition = new Vector3 (CardIcon_Button[0].transform.localPosition.x + 
							        (SupprotIconNowInex - (SupprotIconNowInex/5*5) + (SupprotIconNowInex/10*5)) * 27.7f,
							         31.5f - (31.5f * (SupprotIconNowInex%10/5)), -4);
			                     SupprotTouchDir += Dist;
							     SupprotIconNowPos = CardIcon_Button[0].transform.localPosition.x;
								 SupprotTouchStartPos = Touchpos.x;
							}
						}
						              
				      } 
			  }
			  else 
			  {
				SupprotTouchStartPos = 0;
				SupprotTouchFingerId = -1;
				  
				if (SupprotTouchDir != 0)
				{
				 if (SupprotIconPageInex < 2  && SupprotTouchDir >= 40 ) 
				 {
					 SupprotIconPageInex += 1;
					 SupprotIconNextPos -= 138.5f;
				 }
				 else if (SupprotIconPageInex > 0  && SupprotTouchDir <= -40 ) 
				 {
					 SupprotIconPageInex += -1;
					 SupprotIconNextPos += 138.5f;
				 }
					SupportSlider_Img.transform.localPosition = new Vector3 (-58.5f + SupprotIconPageInex * 6.5f, -18, -3);
				    CardIconLeft_Button.gameObject.active = true; 
					CardIconRight_Button.gameObject.active = true; 
					if (SupprotIconPageInex == 0) { CardIconLeft_Button.gameObject.active = false; }
					else if(SupprotIconPageInex == 2) { CardIconRight_Button.gameObject.active = false; }
					SupprotTouchDir = 0;
					SupprotTouchFingerId = -1;
			
				}
				  
				SupprotIconNowPos = Mathf.Lerp(SupprotIconNowPos, SupprotIconNextPos, 0.2f);
				CardIcon_Button[0].transform.localPosition = new Vector3 (SupprotIconNowPos, 31.5f, -1);
			    for (int i=0; i < CardIcon_Button.Length; i++) 
				{
					CardIcon_Button[i].transform.localPosition = new Vector3 (CardIcon_Button[0].transform.localPosition.x + 
						(i - (i/5*5) + (i/10*5)) * 27.7f, 31.5f - (31.5f * (i%10/5)), -1);
				}
				CardIconSelect_Img.transform.localPosition = new Vector3 (CardIcon_Button[0].transform.localPosition.x + 
						(SupprotIconNowInex - (SupprotIconNowInex/5*5) + (SupprotIconNowInex/10*5)) * 27.7f,
						 31.5f - (31.5f * (SupprotIconNowInex%10/5)), -4);
			  }
			}
			
			  
			// Main 선택 클립핑
			for (int i=0; i < CardIcon_Button.Length; i++) 
			{
				// Every card button, its icon and level images, and the selection frame are
				// clipped to CardIconClip each frame after being moved.
				CardIcon_Button[i].ClippingRect = new Rect3D(CardIconClip);
			  CardIcon_Img[i].ClippingRect = new Rect3D(CardIconClip);
			  CardLevel_Img[i].ClippingRect = new Rect3D(CardIconClip);
			}
			CardIconSelect_Img.ClippingRect = new Rect3D(CardIconClip);
			
		    CardIconLeft_Button.transform.Translate(Time.deltaTime * CostumeArrowDir * 5, 0, 0);
		    CardIconRight_Button.transform.Translate(Time.deltaTime * CostumeArrowDir * 5, 0, 0);
		    // These arrows also bounce on CostumeArrowDir, between local x -128.5 and -127.5, and
		    // the middle plus image switches clip at each turn.
		    if (CostumeArrowDir == 1) { if (CardIconLeft_Button.transform.localPosition.x >= -127.5f) { CostumeArrowDir = -1; MiddleCardPlus_Img.PlayAnim(0); }}
		    if (CostumeArrowDir == -1) { if (CardIconLeft_Button.transform.localPosition.x <= -128.5f) { CostumeArrowDir = 1;  MiddleCardPlus_Img.PlayAnim(1);}}
			
			if (CardSlotAniCount == 0) { CardSlotAni_Img.SetColor(new Color (1, 1, 1, 0));}
			// Uses the same fade pattern as the skill cursor, but wraps at 34, about 1.7 s. It
			// fades in over 0 to 17, out over 17 to 34, and slides down from y -36.
			CardSlotAniCount += Time.deltaTime * 20f;
		
		
		    if (CardSlotAniCount >= 34) { CardSlotAniCount = 0;   }
		
		    CardSlotAni_Img.transform.localPosition = new Vector3 (-52, -36 - CardSlotAniCount, 0);
		
		    if (CardSlotAniCount <= 17) 
		    {
			  CardSlotAni_Img.SetColor(new Color (1, 1, 1, CardSlotAniCount / 17));
		    }
		    else if ((CardSlotAniCount -17) <= 17) 
		    {
			  CardSlotAni_Img.SetColor(new Color (1, 1, 1, 1 - ((CardSlotAniCount-17) / 17)));
		    } 
			
			// The magnifier has no bounds of its own; it turns only when the arrows above flip
			// CostumeArrowDir.
			if (Magnifier_Img.renderer.enabled) 
			{ Magnifier_Img.transform.Translate(Time.deltaTime * CostumeArrowDir * 3, 0, 0);}
		    
		    break;
		
		
		case 6:  
		  
		    break;
		
		case 7:
			
		  // Arrow_Img bobs at 7 units per second between local y -0.5 and 1.5.
		  Arrow_Img.transform.Translate(0, Time.deltaTime * CostumeArrowDir *7, 0);
		  if (CostumeArrowDir == 1) { if (Arrow_Img.transform.localPosition.y >= 1.5f) { CostumeArrowDir = -1;   } }
		  if (CostumeArrowDir == -1) { if (Arrow_Img.transform.localPosition.y <= -0.5f) { CostumeArrowDir = 1;   } }
		  break;
		
		
		case 8: 
		
		  break;
	    
		case 9:
		
		  break;
		
		case 10:
		     // The left help arrow hides on the first page, and the right one from page
		     // Help_MaxPage - 1 on. Both bounce between local x -133 and -127.
		     HelpLeft_Button.transform.Translate(Time.deltaTime * CostumeArrowDir * 6, 0, 0);
             HelpRight_Button.transform.Translate(Time.deltaTime * CostumeArrowDir * 6, 0, 0);
			 if (Help_Index == 0) { HelpLeft_Button.renderer.enabled = false;}
             else { HelpLeft_Button.renderer.enabled = true; }
			 if (Help_Index < Help_MaxPage-1) { HelpRight_Button.renderer.enabled = true;}
			 else { HelpRight_Button.renderer.enabled = false; }
			 
		     if (CostumeArrowDir == 1) { if (HelpLeft_Button.transform.localPosition.x >= -127) { CostumeArrowDir = -1;  }}
		     if (CostumeArrowDir == -1) { if (HelpLeft_Button.transform.localPosition.x <= -133) { CostumeArrowDir = 1;   }}
		     break;
		
		
		case 11: 
		 
		  break;
		
		case 12:
		  break;
		
		
		case 13:
		  break;
		case 14:
		  break;
		
		case 100:
		  
		  break;
		case 101:
		  // With market code 1 the receipt result comes from SolvilorInApp. A test receipt or any
		  // other market code counts as success, result 2, and a result of 3 marks an error.
		  if (AManager.instance.isPurchace)
		  {
			  int Result = 0;
			  if (AManager.instance.isTestReceipt) { Result = 2; }
			  else if (AManager.instance.IndicatorMarketCode == 1)
			  { Result = SolvilorInApp.GetResultReceipt(); }
			  else { Result = 2; }
			  if (Result == 2) //구매 성공 
			  {
				  // Success credits the pack at PurchaceNumber, saves, shows the new total and
				  // reports it to the server. It then swaps the price popup for the message popup
				  // and ends in state 103, which does no per-frame work.
				  AManager.instance.GameSaveClass.PowerPoint += AManager.instance.PowerPointBuy[AManager.instance.PurchaceNumber];
			      AManager.instance.FileSave();
				  PowerPoint_Text.Text = "" + AManager.instance.GameSaveClass.PowerPoint;
				  StartCoroutine(AManager.instance.setWWWPPPoint (AManager.instance.PurchaceNumber));
				  PowerPointPopup_Panel.Dismiss();
				  NetPopup_Panel.BringIn();
			      if (AManager.instance.KoreaCheck == 0) {NetPopup_Text.Text = "Purchase Success";  }
			      else {NetPopup_Text.Text = "구매 성공";}
				  
				  HeroInfo_State = 103;
				  AManager.instance.googlePurchaseNum = 0;
				
			  } 
			  else if (Result == 3) //구매 실패
			  {
				  AManager.instance.isPurchaceError = true;
			  }
			
			  // This timeout and the two checks after it run every frame in this state, whether or
			  // not isPurchace is set.
			  if (Time.time - AManager.instance.ReceiptStartTime > 5.0f) 
			  {
			    AManager.instance.isPurchaceError = true;
			  }
			  
		  }
		
		  if (AManager.instance.isPurchaceError)
		  {
			  PowerPointPopup_Panel.Dismiss();
				  NetPopup_Panel.BringIn();
			      if (AManager.instance.KoreaCheck == 0) {NetPopup_Text.Text = "Purchase Failure";  }
			      else {NetPopup_Text.Text = "구매 실패 하였습니다";}
				  
				  HeroInfo_State = 103;
				  GManagerCS.instance.setProgressBar(false);
		  }
		  
		  // A cancel returns to state 100 rather than 103 and hides the progress bar.
		  if (AManager.instance.isPurchaceCancel) 
		  {
			  HeroInfo_State = 100;
			  GManagerCS.instance.setProgressBar(false);
		  }
		  
		  
		  break;
	  
	     case 102:
		
		
		 // State 102 has no time limit and stays until isReceipt or isReceiptError is set. Unlike
		 // 101, success here leaves googlePurchaseNum and the popups as they are.
		 if (AManager.instance.isReceipt) //구매 성공
		 {
			  AManager.instance.GameSaveClass.PowerPoint += AManager.instance.PowerPointBuy[AManager.instance.PurchaceNumber];
			  AManager.instance.FileSave();
			  PowerPoint_Text.Text = "" + AManager.instance.GameSaveClass.PowerPoint;
			  StartCoroutine(AManager.instance.setWWWPPPoint (AManager.instance.PurchaceNumber));
		      if (AManager.instance.KoreaCheck == 0) {NetPopup_Text.Text = "Purchase Success";  }
		      else {NetPopup_Text.Text = "구매 성공";}
			  GManagerCS.instance.setProgressBar(false);
			  HeroInfo_State = 103;
		 }
		
		 if (AManager.instance.isReceiptError) //구매 실패
		 {
			  GManagerCS.instance.setProgressBar(false);
		      if (AManager.instance.KoreaCheck == 0) {NetPopup_Text.Text = "Purchase Failure";  }
		      else {NetPopup_Text.Text = "구매 실패 하였습니다";}
			  HeroInfo_State = 103;
		 }
		
		  break;
		
		case 103:
		  
		  break;
		
		case 105:
		 
		  break;
		
		case 106:
		  // When IndicatorMarketCode is 4, the block above the switch has already credited and
		  // zeroed googlePurchaseNum earlier in this frame. In that case this branch adds nothing
		  // and only shows success.
		  if (AManager.instance.isPurchace)
		  {
			  if (AManager.instance.googlePurchaseNum > 0) 
			  {
				  AManager.instance.GameSaveClass.PowerPoint += AManager.instance.PowerPointBuy[AManager.instance.PurchaceNumber];
				  AManager.instance.FileSave();
				  PowerPoint_Text.Text = "" + AManager.instance.GameSaveClass.PowerPoint;
				  StartCoroutine(AManager.instance.setWWWPPPoint (AManager.instance.PurchaceNumber));
			  }
			  
			  PowerPointPopup_Panel.Dismiss();
				  NetPopup_Panel.BringIn();
			      if (AManager.instance.KoreaCheck == 0) {NetPopup_Text.Text = "Purchase Success";  }
			      else {NetPopup_Text.Text = "구매 성공";}
				  
				  HeroInfo_State = 103;
				  AManager.instance.googlePurchaseNum = 0;
				
			  
			  
		  }
		
		  // The limit here is 2 s after ReceiptStartTime, against the 5 s of state 101.
		  if (Time.time - AManager.instance.ReceiptStartTime > 2.0f) 
		  {
			  AManager.instance.isPurchaceError = true;
		  }
		
		  if (AManager.instance.isPurchaceError)
		  {
			  PowerPointPopup_Panel.Dismiss();
				  NetPopup_Panel.BringIn();
			      if (AManager.instance.KoreaCheck == 0) {NetPopup_Text.Text = "Purchase Failure";  }
			      else {NetPopup_Text.Text = "구매 실패 하였습니다";}
				  
				  HeroInfo_State = 103;
				  GManagerCS.instance.setProgressBar(false);
		  }
		  
		  if (AManager.instance.isPurchaceCancel) 
		  {
			  HeroInfo_State = 100;
			  GManagerCS.instance.setProgressBar(false);
		  }
		  
		  
		  break;
		
	    case 110:
		
		 // Polled every frame; until data arrives, only the 8 s limit from NetStartTime is
		 // checked.
		 byte[] data = myNetwork.get_ReceiveData();
		       
		{   if (data != null)
		    {
              int totalPP = Net.readInt(data, 0);		  // 유저가 가지고 있는 총 파워포인트는? 
			  Debug.Log("유저 보유 잔고=" + totalPP);
			  
			  NetPopup_Panel.Dismiss();
			  
			  // A non-negative server total that differs from the local one replaces it and is
			  // saved. The message shows local minus server, so 500 locally and 450 on the server
			  // shows 50 and leaves 450. A matching or negative total goes to state 100 with no
			  // change.
			  if (totalPP >= 0 && (totalPP != AManager.instance.GameSaveClass.PowerPoint))  // 서버에 가지고있는 값과 다르면 정상적이지 않은 행위 파워포인트를 차감한다. 
			  {
				  int Dist = AManager.instance.GameSaveClass.PowerPoint   - totalPP;
				  AManager.instance.GameSaveClass.PowerPoint = totalPP;
				  AManager.instance.FileSave();
				  PowerPoint_Text.Text = "" + AManager.instance.GameSaveClass.PowerPoint;
				  NetPopup_Text.Text =  Dist + "PP 차감 하였습니다";
			      NetPopup_Panel.BringIn();
				  HeroInfo_State = 105;
			  }
			  else { HeroInfo_State = 100; }
			  
			  // The connection is closed on this path and on the timeout path whenever isConnect
			  // reports 1.
			  if (myNetwork.isConnect() == 1) { myNetwork.Shutdown("end"); } // 서버 접속 해제 
		    } 
			else if( Time.time - NetStartTime > 8.0f )
	        { 
			  // After 8 s without data the popup is dismissed and the state set to 100, and the
			  // local total is left as it is.
			  if (myNetwork.isConnect() == 1) { myNetwork.Shutdown("end"); } // 서버 접속 해제 
			  
			  HeroInfo_State = 100;
			  
			  NetPopup_Panel.Dismiss();
			  Debug.Log("게임중 유저 보유 잔고 시간 초과");
	        }
		}
		  
		    break;
		
		case 150:
		
		  break;
	  
	  
	  }
	}
}
