/*
 * Routes every button press in the play scene's hero menu through a single state machine keyed by
 * HeroInfo_State. While AManager.instance.PlayUICheck is false, only the Pause and the
 * "11_SCard_Button_1" buttons act: each pauses play, dims the music and opens the menu on the stat
 * tab (0) or the support card tab (5). Otherwise the press goes to the tab strip and the
 * PowerPoint handler first, then to the case for the current state. Confirm popups move to their
 * own states and come back when dismissed. Changes to hero, card, option and currency data are
 * written at once through AManager.instance.FileSave().
 */
using UnityEngine;

public partial class PlayUIMainScript : MonoBehaviour {
	public void HeroInfoButton_Delegate( IUIObject obj )
	{
		// Opening path: the menu is not yet open here, so only the two opening buttons are
		// recognised and every other name falls through with no effect.
		if(!AManager.instance.PlayUICheck)//주인공의 행동이 불가능할때.. (다른 Scene에 있을때)
		{
			// A running event script blocks the menu from opening at all, so pausing cannot
			// interrupt it.
			if(GManagerCS.instance.isEventScript) return;//Event가 진행중일때는 돌아가지 않음.
			
			if(obj.gameObject.name.Equals("Pause"))//일시 정지...
			{
				GManagerCS.instance.setPlayUI(false);//PlayUI Pop up...//Click시에 다른버튼이 Touch되는걸 방지하기 위해 최초 설정.
				GManagerCS.instance.getUIManager().initKeyButton();
				GManagerCS.instance.setObjectPause(true);//Game안에 Game.
				
				if(!AManager.instance.isAssetBundles) HeroImageSetting();//Hero 구동 Image Setting

				// Music is dimmed only when it is at full volume. A volume of 0 (muted) is left
				// alone, so opening the menu never turns sound back on.
				if(SoundBGM.instance.GetVolume() == 1f)//일정 소리 이하에서만 줄임..
				{
					SoundBGM.instance.SetVolume(0.3f);
				}
				// State 0 selects the stat tab; UIOpenSetting builds the panel for whatever state
				// is set, so the state must be assigned first.
				HeroInfo_State = 0;
				UIOpenSetting();
			}
			else if(obj.gameObject.name.Equals("11_SCard_Button_1"))//팩스 버튼이다..
			{
				GManagerCS.instance.setPlayUI(false);//PlayUI Pop up...//Click시에 다른버튼이 Touch되는걸 방지하기 위해 최초 설정.
				GManagerCS.instance.getUIManager().initKeyButton();
				GManagerCS.instance.setObjectPause(true);//Game안에 Game.
				
				if(!AManager.instance.isAssetBundles) HeroImageSetting();//Hero 구동 Image Setting

				if(SoundBGM.instance.GetVolume() == 1f)//일정 소리 이하에서만 줄임..
				{
					SoundBGM.instance.SetVolume(0.3f);
				}
				// Same opening sequence as Pause, except that UIOpenSetting is reached with state
				// 5 and shows the support card tab directly.
				HeroInfo_State = 5;
				UIOpenSetting();
			}
		}
		else
		{		
			// The tab strip is only live on the four top-level tabs (plus the costume view). Popup
			// states such as 1, 3, 6 or 7 ignore it, so a tab cannot be switched behind an open
			// confirm dialog.
			if(HeroInfo_State == 0 //Stat Panel
			   || HeroInfo_State == 2 //Costume Panel
			   || HeroInfo_State == 4 //Skill Panel
			   || HeroInfo_State == 5 //Supprot Card Panel
			   || HeroInfo_State == 8 //Option Panel
			   )//Top Button Operation...
			{
				for(int x = 0; x < TopTextSelect_Button.Length; x++)
				{
					// Tab buttons are named from 7 upward: x = 0..3 maps to
					// "7_"…"10_TopTextSelect_Button", which open states 0, 4, 5 and 8. Pressing
					// the tab already shown still plays the sound and resets the double-click
					// tracker, but it does not rebuild the panel.
					if(obj.gameObject.name.Equals( (x + 7) + "_TopTextSelect_Button"))
					{
						SoundEFF3.instance.Play(5);
						// Clears the double-click memory shared by the skill-slot and card-slot
						// handlers, so a click on the previous tab cannot pair with one on the new
						// tab.
						initDBClick();
						if(x == 0 && HeroInfo_State != 0)//Stat Info Button
						{
							HeroInfo_State = 0;
							UIOpenSetting();
						}
						else if(x == 1 && HeroInfo_State != 4)//Skill Info Button
						{
							HeroInfo_State = 4;
							UIOpenSetting();
						}
						else if(x == 2 && HeroInfo_State != 5)//SupportCard Info Button
						{
							HeroInfo_State = 5;
							UIOpenSetting();
						}
						else if(x == 3 && HeroInfo_State != 8)//Option Button
						{
							HeroInfo_State = 8;
							UIOpenSetting();
						}
						break;
					}
				}
			}

			// The PowerPoint handler gets first look at every name in every state. When it reports
			// the press as handled, the state switch below is skipped entirely.
			if(PowerPointButtonOperation(obj.gameObject.name))//PowerPoint Operation..
			{
				return;
			}

			switch(HeroInfo_State)
			{
			case 0://기본 Stat 보기..
				// Back closes the whole menu. The music check below restores full volume only when
				// it is above 0: 0.3 set on opening goes back to 1, and a muted 0 stays muted.
				if(obj.gameObject.name.Equals("2_Back_Button"))//일시 정지를 푼다..
				{
					SoundEFF3.instance.Play(5);
					UICloseSetting();
					if(SoundBGM.instance.GetVolume() > 0)//일정 소리 이상에서만 높임..
					{
						SoundBGM.instance.SetVolume(1f);
					}
				}
				// Plus buttons do nothing once no unspent points remain in the temporary pool.
				if(TempStatPoint > 0)//Stat Operation...
				{
					for(int i = 0; i < 3; i++)
					{
						// Plus buttons are named "8_", "9_" and "10_StatPlus_Button" for main
						// stats i = 0 (Strength), 1 (Agility) and 2 (Magic).
						if(obj.gameObject.name.Equals( (i + 8) + "_StatPlus_Button"))
						{
							SoundEFF3.instance.Play(5);
							// Snapshot of all eleven derived-stat texts taken before
							// recalculation. The loop further down compares against it and
							// highlights in blue only the values that actually changed.
							string[] DelDetailInfo = new string[11];				
							for(int x = 0; x < DelDetailInfo.Length; x++)
							{
								DelDetailInfo[x] = DetailInfoNum_Text[x].Text;
							}
							TempStatPoint--;
							StatPoint_Text.Text = "" + TempStatPoint;
							// The Demeter bonus only affects the displayed number; TempMainStat
							// keeps the base value. For example, base 10 with bonus 2 becomes 11
							// and shows 13.
							float DemeterAthena = getAuthrityOfDemeter();
							TempMainStat[i]++;
							StatNum_Text[i].Text = "" + (TempMainStat[i] + DemeterAthena);
							
							StatNum_Text[i].renderer.material = blue_Material;
							
							// Attack is computed first and then passed through
							// PlayerMoveCS.setAthenaPunishAttack on the hero object, which may
							// lower it. That adjusted value is what the Attack text shows.
							float Athena_Temp = HeroStatOperation_2(TempDetailData[2]);
							Athena_Temp = GManagerCS.instance.getHeroTransform().gameObject.GetComponent<PlayerMoveCS>().setAthenaPunishAttack( (int)Athena_Temp);//Athena Punish가 있을때는 Damage 감소.
							
							// Indices 6 and 7 are not recomputed here; only 0–5 and 8–10 are
							// refreshed from TempDetailData.
							DetailInfoNum_Text[0].Text = HeroStatOperation_0(TempDetailData[0]) + "";//Health
							
							DetailInfoNum_Text[1].Text = HeroStatOperation_1(TempDetailData[1]) + "";//Energy

							DetailInfoNum_Text[2].Text = Athena_Temp + "";//Attack
							
							DetailInfoNum_Text[3].Text = HeroStatOperation_3(TempDetailData[3]) + "";//Defense
							
							DetailInfoNum_Text[4].Text = HeroStatOperation_4(TempDetailData[4]) + "%";//CriticalPercent
							
							DetailInfoNum_Text[5].Text = HeroStatOperation_5(TempDetailData[5]) + "%";//CriticalDamage
							
							DetailInfoNum_Text[8].Text = HeroStatOperation_8(TempDetailData[8]) + "";//IceRegistPolicy
							
							DetailInfoNum_Text[9].Text = HeroStatOperation_9(TempDetailData[9]) + "";//LightningRegistPolicy
							
							DetailInfoNum_Text[10].Text = HeroStatOperation_10(TempDetailData[10]) + "%";//TornadoRegistPolicy

							// Derived stats tied to the raised main stat are coloured blue even
							// when their number did not change. The snapshot comparison that
							// follows adds any other entry whose text differs.
							if(i == 0)//Strength
							{
								DetailInfoNum_Text[2].renderer.material = blue_Material;//Attack
							}
							else if(i == 1)//Agility
							{
								DetailInfoNum_Text[4].renderer.material = blue_Material;//Critical
								DetailInfoNum_Text[5].renderer.material = blue_Material;
								
								DetailInfoNum_Text[6].renderer.material = blue_Material;//Speed
							}
							else if(i == 2)//Magic
							{
								DetailInfoNum_Text[1].renderer.material = blue_Material;//Energy
								
								DetailInfoNum_Text[9].renderer.material = blue_Material;//Lightning
							}
							
							for(int x = 0; x < DelDetailInfo.Length; x++)
							{
								if(!DelDetailInfo[x].Equals(DetailInfoNum_Text[x].Text))
								{
									DetailInfoNum_Text[x].renderer.material = blue_Material;
								}
							}

							// All plus buttons switch together. When the last point is spent, each
							// shows its disabled image and its button is deactivated. Otherwise
							// the buttons stay active for further spending.
							for(int x = 0; x < StatPlus_Img.Length; x++)
							{
								if(TempStatPoint == 0)
								{
									StatPlus_Img[x].renderer.enabled = true;
									//새로 입력되면 Button 오작동 가능성 있음. NGUI버그
									StatPlus_Button[x].gameObject.active = false;
								}
								else
								{
									StatPlus_Img[x].renderer.enabled = false;
									//새로 입력되면 Button 오작동 가능성 있음. NGUI버그
									StatPlus_Button[x].gameObject.active = true;
								}
							}
							// Once at least one point is pending, Confirm and Cancel become
							// pressable so the pending allocation can be committed or dropped.
							Confirm_Img.renderer.enabled = false;
							Confirm_Button.gameObject.active = true;
							Cancel_Img.renderer.enabled = false;
							Cancel_Button.gameObject.active = true;
							break;
						}
					}
				}
				// Confirm does not save yet. It moves to state 1 and shows a yes/no popup; the
				// commit happens in case 1.
				if(obj.gameObject.name.Equals("19_Confirm_Button"))
				{
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 1;//Temp MainStat가 저장될 건지에 대한 Giude
					Note_Text.Text = GameMenuText[0,AManager.instance.KoreaCheck];
					CommonPopup_Panel.BringIn();
				}
				else if(obj.gameObject.name.Equals("39_Cancel_Button"))
				{
					SoundEFF3.instance.Play(5);
					// Cancel rebuilds the stat panel with HeroStatDataSetting, the same call the
					// popup's Yes and No paths make after returning to state 0.
					HeroStatDataSetting();
				}
				else if(obj.gameObject.name.Equals("20_Costume_Button"))
				{
					SoundEFF3.instance.Play(5);
					
					HeroInfo_State = 2;//Costume Info
					
					PanelManager.BringIn(InfoStatCostume_Panel);
					CostumeBG_Img.renderer.enabled = true;
					// Viewport rect in screen fractions: the hero camera is narrowed to a central
					// strip of 27% width and 67% height, starting 36.5% in from the left and 12.2%
					// up from the bottom.
					HERO_Camera.rect = new Rect(0.365f, 0.122f, 0.27f, 0.67f);
					int HeroIndex_Temp = AManager.instance.GameSaveClass.PlayHeroIndex;
					int HeroCostume_Temp = AManager.instance.HeroClass[HeroIndex_Temp].NowCostume;
					for(int x = 0; x < AManager.instance.CostumeMaxNum[HeroIndex_Temp]; x++)
					{
						// Costume models are laid out 0.5 apart on x so that the equipped one sits
						// at -1000. For example, with costume 2 equipped, model 2 is at -1000,
						// model 0 at -1001 and model 3 at -999.5.
						CostumeHeroChar[x].transform.localPosition = new Vector3(-1000f + 0.5f * x - 0.5f * HeroCostume_Temp, -0.3f, 0.95f);
					}
					// Now and Next positions both start at the first model's x, so no movement is
					// pending when the panel opens. The arrow buttons then only shift the Next
					// value.
					CostumeHeroNowPos = CostumeHeroChar[0].transform.localPosition.x;
					CostumeHeroNextPos = CostumeHeroChar[0].transform.localPosition.x;
					CostumeNowIndex = HeroCostume_Temp;
					CostumeDataSetting();
					for(int x = 0; x < AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex]; x++)
					{
						// Costumes not yet unlocked have their idle animation stopped. The
						// purchase in case 3 restarts it for the bought one.
						if(AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex].CostumeUnlock[x] == false)
						{
							CostumeHeroChar[x].animation.Stop( "Idle_01");
						}
					}
				}

				break;
			// Stat commit popup: Yes copies the temporary main stats and remaining points into the
			// saved hero and writes the file. No writes nothing. Both paths return to state 0 and
			// rebuild the panel.
			case 1://Stat 저장할 건지에 대한 Guide
				if(obj.gameObject.name.Equals("1_Yes_Button"))//저장...
				{
					SoundEFF3.instance.Play(5);
					// Copies as many stats as there are StatNum_Text entries, so TempMainStat and
					// the hero's MainStat must be at least that long.
					for(int x = 0; x < StatNum_Text.Length; x++)
					{
						AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex].MainStat[x] = TempMainStat[x];
					}
					AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex].StatPoint = TempStatPoint;
					AManager.instance.FileSave();
					HeroInfo_State = 0;//Temp Value Reset
					HeroStatDataSetting();
					CommonPopup_Panel.Dismiss();
				}
				else if(obj.gameObject.name.Equals("2_No_Button"))
				{
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 0;//Temp Value Reset
					HeroStatDataSetting();
					CommonPopup_Panel.Dismiss();
				}
				break;
			case 2://Costume
				if(obj.gameObject.name.Equals("10_CostumeLeft_Button"))//Camera를 움직일 때 Input막기
				{
					// Index is clamped to 0..CostumeMaxNum-1 for the playing hero. Each step moves
					// the target x by 0.5 (one model spacing), in the opposite direction to the
					// index change.
					if(CostumeNowIndex > 0)
					{
						SoundEFF3.instance.Play(5);
						CostumeNowIndex--;
						CostumeHeroNextPos += 0.5f;//이전 Position으로 이동한다..
						CostumeDataSetting();
					}
				}
				else if(obj.gameObject.name.Equals("11_CostumeRight_Button"))//Camera를 움직일 때 Input막기
				{
					if(CostumeNowIndex < AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex] - 1)
					{
						SoundEFF3.instance.Play(5);
						CostumeNowIndex++;
						CostumeHeroNextPos -= 0.5f;//다음 Position으로 이동한다..
						CostumeDataSetting();
					}
				}
				else if(obj.gameObject.name.Equals("12_CostumeSelect_Button"))//Camera를 움직일 때 Input막기
				{
					SoundEFF3.instance.Play(5);
					// An owned costume is equipped, saved and the stat tab reopened. An unowned
					// one opens a price confirmation in state 3, in English when KoreaCheck is 0
					// and in Korean otherwise.
					if(AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex].CostumeUnlock[CostumeNowIndex])//보유중일 때는 그대로 간다.
					{
						AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex].NowCostume = CostumeNowIndex;

						AManager.instance.FileSave();
						HeroInfo_State = 0;
						UIOpenSetting();
					}
					else
					{
						HeroInfo_State = 3;
						if(AManager.instance.KoreaCheck == 0)
						{
							Note_Text.Text = "This costume costs " + HeroCostumePrice[AManager.instance.GameSaveClass.PlayHeroIndex,CostumeNowIndex] + " PP. Are you sure to purchase this?";
						}
						else
						{
							Note_Text.Text = "코스튬을 추가하기 위해서는 " + HeroCostumePrice[AManager.instance.GameSaveClass.PlayHeroIndex,CostumeNowIndex] + " PP가 필요합니다. 구매하시겠습니까?";
						}
						CommonPopup_Panel.BringIn();
					}
				}

				// Back is checked on its own after the left/right/select chain. From the costume
				// view it returns to the stat tab rather than closing the menu.
				if(obj.gameObject.name.Equals("2_Back_Button"))
				{
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 0;
					UIOpenSetting();
				}
				
				
				break;
			case 3://Costume Unlock시 확인사살...
				if(obj.gameObject.name.Equals("1_Yes_Button"))//저장...
				{
					SoundEFF3.instance.Play(5);
					// Purchase requires PowerPoint at least equal to the price from
					// HeroCostumePrice[hero, costume]. The price is deducted before the unlock
					// flag is set and saved together with it.
					if(AManager.instance.GameSaveClass.PowerPoint >= HeroCostumePrice[AManager.instance.GameSaveClass.PlayHeroIndex,CostumeNowIndex])
					{
						AManager.instance.GameSaveClass.PowerPoint -= HeroCostumePrice[AManager.instance.GameSaveClass.PlayHeroIndex,CostumeNowIndex];
						AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex].CostumeUnlock[CostumeNowIndex] = true;
						AManager.instance.FileSave();
						
						PowerPoint_Text.Text = AManager.instance.GameSaveClass.PowerPoint + "";
						CostumeHeroChar[CostumeNowIndex].animation.Play("Idle_01");
						HeroInfo_State = 2;
						CostumeDataSetting();
						CommonPopup_Panel.Dismiss();
						
						// Runs after the local save as a coroutine on AManager; this handler does
						// not wait for it.
						StartCoroutine(AManager.instance.setWWWCostume(AManager.instance.GameSaveClass.PlayHeroIndex,CostumeNowIndex));
					}
					else
					{//Power Point구입창이 Guide로 연결..
						// Not enough PowerPoint: the buy flow is opened through the PowerPoint
						// handler. The state stays 3 and the costume popup is not dismissed here.
						PowerPointButtonOperation("3_Buy_Button");
					}
				}
				else if(obj.gameObject.name.Equals("2_No_Button"))
				{
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 2;
					CommonPopup_Panel.Dismiss();
				}
				break;
			case 4://Skill Info
				if(obj.gameObject.name.Equals("2_Back_Button"))//일시 정지를 푼다..
				{
					SoundEFF3.instance.Play(5);
					
					UICloseSetting();
					if(SoundBGM.instance.GetVolume() > 0)//일정 소리 이상에서만 높임..
					{
						SoundBGM.instance.SetVolume(1f);
					}
				}

				// SelectIconIndex encodes the selection: values below 10 are active skill i,
				// values of 10 and up are passive skill (value − 10), and −1 means nothing
				// selected.
				int HeroIndexSkill = AManager.instance.GameSaveClass.PlayHeroIndex;//Hero Index
				
				if(obj.gameObject.name.Equals("18_Upgrade_Button"))
				{//Skill Upgrade If문 필요..
					SoundEFF3.instance.Play(5);
					// Upgrading needs a selection and at least one skill point. The level must be
					// between 0 and 4, so 5 is the cap and −1 is excluded.
					if(SelectIconIndex > -1 && AManager.instance.HeroClass[HeroIndexSkill].SkillPoint > 0)
					{
						if(SelectIconIndex < 10)//액티브 스킬
						{
							if(AManager.instance.HeroClass[HeroIndexSkill].ActiveSkillLevel[SelectIconIndex] > -1 && AManager.instance.HeroClass[HeroIndexSkill].ActiveSkillLevel[SelectIconIndex] < 5)
							{
								AManager.instance.HeroClass[HeroIndexSkill].SkillPoint--;
								AManager.instance.HeroClass[HeroIndexSkill].ActiveSkillLevel[SelectIconIndex]++;
								AManager.instance.FileSave();
								
								SkillInfoUISetting(SelectIconIndex,0);
								
								// The slot cursor is re-evaluated only while an icon cursor is
								// shown. It appears once the active skill has a level above 0,
								// which is what makes slot assignment possible.
								if(SkillCursor_Img.renderer.enabled)
								{
									if(AManager.instance.HeroClass[HeroIndexSkill].ActiveSkillLevel[SelectIconIndex] > 0)
									{
										SkillSlotCursor_Img.renderer.enabled = true;
										SkillSlotCursorAni_Img.renderer.enabled = true;
									}
									else
									{
										SkillSlotCursor_Img.renderer.enabled = false;
										SkillSlotCursorAni_Img.renderer.enabled = false;
									}
								}
							}
						}
						else//패시브 스킬
						{
							if(AManager.instance.HeroClass[HeroIndexSkill].PassiveSkillLevel[SelectIconIndex - 10] > -1 && AManager.instance.HeroClass[HeroIndexSkill].PassiveSkillLevel[SelectIconIndex - 10] < 5)
							{
								AManager.instance.HeroClass[HeroIndexSkill].SkillPoint--;
								AManager.instance.HeroClass[HeroIndexSkill].PassiveSkillLevel[SelectIconIndex - 10]++;
								AManager.instance.FileSave();
								
								SkillInfoUISetting(SelectIconIndex - 10,1);
							}
						}
						// Refreshes both level columns with one bound taken from ActiveIcon_Img,
						// so the passive arrays must be at least as long. Levels of −1 leave their
						// text untouched.
						for(int i = 0; i < ActiveIcon_Img.Length; i++)
						{
							if(AManager.instance.HeroClass[HeroIndexSkill].ActiveSkillLevel[i] > -1)
							{
								ActiveLevel_Text[i].Text = "" + AManager.instance.HeroClass[HeroIndexSkill].ActiveSkillLevel[i];
							}

							if(AManager.instance.HeroClass[HeroIndexSkill].PassiveSkillLevel[i] > -1)
							{
								PassiveLevel_Text[i].Text = "" + AManager.instance.HeroClass[HeroIndexSkill].PassiveSkillLevel[i];
							}
						}
						SkillPoint_Text.Text = "" + AManager.instance.HeroClass[HeroIndexSkill].SkillPoint;
					}
				}
				for(int i = 0; i < ActiveIcon_Button.Length; i++)
				{
					// Active icon buttons start at "24_"; passive icon buttons start at "30_" and
					// use SkillIconSelectPos rows i + 6, after the active rows.
					if(obj.gameObject.name.Equals( (i + 24) + "_ActiveIcon_Button"))
					{
						SoundEFF3.instance.Play(5);
						SelectIconIndex = i;
						
						SkillCursor_Img.renderer.enabled = true;
						SkillCursor_Img.transform.localPosition = new Vector3(SkillIconSelectPos[i,0], SkillIconSelectPos[i,1], -4f);
						
						SkillInfoUISetting(i,0);
						
						// Only an active skill with a level above 0 can be put into a slot, so
						// only then are the slot cursor images shown.
						if(AManager.instance.HeroClass[HeroIndexSkill].ActiveSkillLevel[i] > 0)
						{
							SkillSlotCursor_Img.renderer.enabled = true;
							SkillSlotCursorAni_Img.renderer.enabled = true;
						}
						else
						{
							SkillSlotCursor_Img.renderer.enabled = false;
							SkillSlotCursorAni_Img.renderer.enabled = false;
						}
						break;
					}
				}
				for(int i = 0; i < PassiveIcon_Button.Length; i++)
				{
					if(obj.gameObject.name.Equals( (i + 30) + "_PassiveIcon_Button"))
					{
						SoundEFF3.instance.Play(5);
						SelectIconIndex = i + 10;
						
						SkillCursor_Img.renderer.enabled = true;
						SkillCursor_Img.transform.localPosition = new Vector3(SkillIconSelectPos[i + 6,0], SkillIconSelectPos[i + 6,1], -4f);

						SkillInfoUISetting(i,1);

						// Passive skills are never slotted, so selecting one always hides the slot
						// cursor.
						SkillSlotCursor_Img.renderer.enabled = false;
						SkillSlotCursorAni_Img.renderer.enabled = false;
						break;
					}
				}
				for(int i = 0; i < SlotIcon_Button.Length; i++)
				{
					if(obj.gameObject.name.Equals( (i + 5) + "_SlotIcon_Button"))
					{
						SoundEFF3.instance.Play(5);
						// Slot buttons start at "5_". A visible slot cursor means an assignable
						// active skill is selected; otherwise the press acts on the skill already
						// in the slot.
						if(SkillSlotCursor_Img.renderer.enabled)//Selected Slot
						{
							// Removes the selected skill from the first slot already holding it
							// before assigning, so a skill occupies at most one slot.
							for(int x = 0; x < SlotIcon_Button.Length; x++)//해당 Slot에 SelectIndex Data Delete
							{
								if(AManager.instance.HeroClass[HeroIndexSkill].SkillSlot[x] == SelectIconIndex)
								{
									SlotIcon_Img[x].renderer.enabled = false;
									AManager.instance.HeroClass[HeroIndexSkill].SkillSlot[x] = -1;
									break;
								}
							}
							SkillCursor_Img.renderer.enabled = false;
							SkillSlotCursor_Img.renderer.enabled = false;
							SkillSlotCursorAni_Img.renderer.enabled = false;
							AManager.instance.HeroClass[HeroIndexSkill].SkillSlot[i] = SelectIconIndex;
							AManager.instance.FileSave();
							SlotIcon_Img[i].renderer.enabled = true;
							// Animation index from hero and skill: for example, hero 1 with skill
							// 3 plays 1·6·4 + 3·2 + 1 = 31.
							SlotIcon_Img[i].PlayAnim(HeroIndexSkill * 6 * 4 + AManager.instance.HeroClass[HeroIndexSkill].SkillSlot[i] * 2 + 1);
						}
						else//Have Slot
						{
							if(AManager.instance.HeroClass[HeroIndexSkill].SkillSlot[i] > -1)
							{
								// getDBClick is keyed by slot index. A second quick press on the
								// same slot empties it (−1) and saves. A single press shows that
								// skill's info and hides the icon cursor.
								if(getDBClick(i))//Double Click
								{
									AManager.instance.HeroClass[HeroIndexSkill].SkillSlot[i] = -1;
									SlotIcon_Img[i].renderer.enabled = false;
									AManager.instance.FileSave();
								}
								else//Cursor Image setting
								{
									SelectIconIndex = AManager.instance.HeroClass[HeroIndexSkill].SkillSlot[i];
									SkillInfoUISetting(SelectIconIndex,0);
									SkillCursor_Img.renderer.enabled = false;
								}
							}
						}
					}
				}
				break;
			case 5://Support Card Info
				// Returns early so the page and slider code below does not re-activate the arrow
				// buttons just hidden.
				if(obj.gameObject.name.Equals("2_Back_Button"))//일시 정지를 푼다..
				{
					SoundEFF3.instance.Play(5);
					initHeroDataSetting();
					UICloseSetting();
					if(SoundBGM.instance.GetVolume() > 0)//일정 소리 이상에서만 높임..
					{
						SoundBGM.instance.SetVolume(1f);
					}
					CardIconLeft_Button.gameObject.active = false;
					CardIconRight_Button.gameObject.active = false;
					return;
				}
			
				
				if(obj.gameObject.name.Equals("3_CardIconLeft_Button"))
				{
					// Pages run 0..2. Each step shifts the icon strip by 138.5, which is five icon
					// columns of 27.7.
					if(SupprotIconPageInex > 0)
					{
						SoundEFF3.instance.Play(5);
						SupprotIconPageInex--;
						SupprotIconNextPos += 138.5f;
					}
				}
				else if(obj.gameObject.name.Equals("4_CardIconRight_Button"))
				{
					if(SupprotIconPageInex < 2)
					{
						SoundEFF3.instance.Play(5);
						SupprotIconPageInex++;
						SupprotIconNextPos -= 138.5f;
					}
				}
				// Slider x follows the page: page 0 gives −58.5, page 1 gives −52, page 2 gives
				// −45.5. The arrow at either end is then hidden.
				SupportSlider_Img.transform.localPosition = new Vector3( -58.5f + SupprotIconPageInex * 6.5f, -18f, -3f);
				CardIconLeft_Button.gameObject.active = true;
				CardIconRight_Button.gameObject.active = true;
				if(SupprotIconPageInex == 0)
				{
					CardIconLeft_Button.gameObject.active = false;
				}
				else if(SupprotIconPageInex == 2)
				{
					CardIconRight_Button.gameObject.active = false;
				}

				for(int i = 0; i < CardIcon_Button.Length; i++)
				{
					if(obj.gameObject.name.Equals(i + "_CardIcon_Button"))
					{
						// A card button responds only if it is on the current page: page p covers
						// indices 10p to 10p + 9. It must also be unlocked (value above 0).
						if((SupprotIconPageInex == 0 && (i >= 0 && i < 10)) || (SupprotIconPageInex == 1 && (i >= 10 && i < 20)) || (SupprotIconPageInex == 2 && (i >= 20 && i < 30)))
						{
							if(AManager.instance.SupportCardClass.SupportCardUnlock[i] > 0)
							{
								SoundEFF3.instance.Play(5);
								SupprotIconNowInex = i;
								CardIconSelect_Img.renderer.enabled = true;
								//Fill Number 계산하는 바보 함수입니다... ㅡㅡa..
								CardIconSelect_Img.transform.localPosition = new Vector3(CardIcon_Button[0].transform.localPosition.x + (SupprotIconNowInex - SupprotIconNowInex/5*5 + SupprotIconNowInex/10 * 5) * 27.7f, (31.5f - 31.5f * ((SupprotIconNowInex / 5) % 2)), -4f);
								// Unlock value 2 is the state set after purchase in case 6. Only
								// then is the slot highlight shown, which enables assignment
								// below.
								if(AManager.instance.SupportCardClass.SupportCardUnlock[SupprotIconNowInex] == 2)//  보유
								{
									CardSlotAni_Img.renderer.enabled = true;
									CardSlotBG_Img.PlayAnim(1);
								}
								else//해금
								{
									CardSlotAni_Img.renderer.enabled = false;
									CardSlotBG_Img.PlayAnim(0);
								}
								SupportCardDataSetting();
							}
						}
						break;
					}
				}
				for(int i = 0; i < SlotCardIcon_Button.Length; i++)
				{
					if(obj.gameObject.name.Equals(i + "_SlotCardIcon_Button"))
					{
						int HeroIndex_Temp = AManager.instance.GameSaveClass.PlayHeroIndex;//Index Temp
						SoundEFF3.instance.Play(5);
						// An enabled slot highlight means an owned card is selected. A slot
						// holding −2 is left alone; any other value is overwritten.
						if(CardSlotAni_Img.renderer.enabled)//Selected Slot
						{
							if(AManager.instance.HeroClass[HeroIndex_Temp].SupportCardSlot[i] > -2)
							{
								// Unlike the skill slots, this loop does not stop at the first
								// match: every other slot holding the same card is cleared.
								for(int x = 0; x < SlotCardIcon_Button.Length; x++)
								{
									if(AManager.instance.HeroClass[HeroIndex_Temp].SupportCardSlot[x] == SupprotIconNowInex)//중복원소를 제거
									{
										SlotCardIcon_Img[x].renderer.enabled = false;
										AManager.instance.HeroClass[HeroIndex_Temp].SupportCardSlot[x] = -1;
									}
								}
								SlotCardIcon_Img[i].renderer.enabled = true;
								AManager.instance.HeroClass[HeroIndex_Temp].SupportCardSlot[i] = SupprotIconNowInex;
								// Card animation frames come in pairs; card n plays frame 2n + 1,
								// which is the same frame the card icon gets once the card is
								// bought.
								SlotCardIcon_Img[i].PlayAnim(AManager.instance.HeroClass[HeroIndex_Temp].SupportCardSlot[i] * 2 + 1);
								AManager.instance.FileSave();

								// Called after every change to the card slots, both assignment and
								// double-click removal.
								ResistArrySetting();
								
								CardIconSelect_Img.renderer.enabled = false;
								CardSlotAni_Img.renderer.enabled = false;
								CardSlotBG_Img.PlayAnim(0);
							}
						}
						else//Have Slot
						{
							// With no card selected, an occupied slot (0 or more) behaves like the
							// skill slots: a double-click empties it, a single click shows that
							// card's data.
							if(AManager.instance.HeroClass[HeroIndex_Temp].SupportCardSlot[i] >= 0)
							{
								if(getDBClick(i))//Double Click
								{
									AManager.instance.HeroClass[HeroIndex_Temp].SupportCardSlot[i] = -1;
									SlotCardIcon_Img[i].renderer.enabled = false;
									AManager.instance.FileSave();

									ResistArrySetting();
								}
								else//Cursor Image setting
								{
									SupprotIconNowInex = AManager.instance.HeroClass[HeroIndex_Temp].SupportCardSlot[i];
									CardIconSelect_Img.renderer.enabled = false;
									SupportCardDataSetting();
								}
							}
						}
						break;
					}
				}

				// Assemble opens the card purchase popup (state 6), showing SupportCardPrice for
				// the selected card.
				if(obj.gameObject.name.Equals("8_Assemble_Button"))//Assemble
				{
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 6;
					if(AManager.instance.KoreaCheck == 0)
					{
						Note_Text.Text = SupportCardPrice[SupprotIconNowInex] + " PP is needed to hire this Hero Card. Do you want to purchase it now?";
					}
					else
					{
						Note_Text.Text = "해당 Hero(Card)를 추가하기 위해서는 " + SupportCardPrice[SupprotIconNowInex] + " PP가 필요합니다. 구매하시겠습니까?";
					}
					CommonPopup_Panel.BringIn();
				}
				else if(obj.gameObject.name.Equals("17_MiddleCardPlus_Button"))//Plus
				{
					SoundEFF3.instance.Play(5);
					// Plus opens the level-up popup (state 7). It shows the price for the current
					// level, then the stats for the current level (data index level − 1) beside
					// the next level (index level), so the card's level must be at least 1.
					HeroInfo_State = 7;

					SupportPlustNote_Text[0].Text = GameMenuText[1,AManager.instance.KoreaCheck];
					
					if(AManager.instance.KoreaCheck == 0)
					{
						//Plus Operation
						SupportPlustNote_Text[1].Text = SupportPlusPrice[SupprotIconNowInex,AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex]] + " PP";
					}
					else
					{
						//Plus Operation
						SupportPlustNote_Text[1].Text = SupportPlusPrice[SupprotIconNowInex,AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex]] + " PP가 필요합니다.";
					}
					
					SupportPlustNote_Text[2].Text = SupportCardStat[SupprotIconNowInex,0];
					SupportPlustNote_Text[3].Text = SupportCardStat[SupprotIconNowInex,1];
					SupportPlustNote_Text[4].Text = "+" + SupportCardStatData[SupprotIconNowInex,0, AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex] - 1];//Plus Stat Data
					// A second stat of 0 shows as blank. A "%" suffix is added unless the stat
					// name is Attack, Defense or empty.
					if(SupportCardStatData[SupprotIconNowInex,1,AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex] - 1] == 0)
					{
						SupportPlustNote_Text[5].Text = "";
					}
					else
					{
						SupportPlustNote_Text[5].Text = "+" + SupportCardStatData[SupprotIconNowInex,1,AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex] - 1];
					}
					if(!SupportPlustNote_Text[2].Text.Equals("Attack") && !SupportPlustNote_Text[2].Text.Equals("Defense") && !SupportPlustNote_Text[2].Text.Equals(""))
					{
						SupportPlustNote_Text[4].Text += "%";
					}
					if(!SupportPlustNote_Text[3].Text.Equals("Attack") && !SupportPlustNote_Text[3].Text.Equals("Defense") && !SupportPlustNote_Text[3].Text.Equals(""))
					{
						SupportPlustNote_Text[5].Text += "%";
					}

					SupportPlustNote_Text[6].Text = SupportCardStat[SupprotIconNowInex,0];
					SupportPlustNote_Text[7].Text = SupportCardStat[SupprotIconNowInex,1];
					SupportPlustNote_Text[8].Text = "+" + SupportCardStatData[SupprotIconNowInex,0, AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex]];//Plus Stat Data
					if(SupportCardStatData[SupprotIconNowInex,1, AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex]] == 0)
					{
						SupportPlustNote_Text[9].Text = "";
					}
					else
					{
						SupportPlustNote_Text[9].Text = "+" + SupportCardStatData[SupprotIconNowInex,1, AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex]];
					}
					if(!SupportPlustNote_Text[6].Text.Equals("Attack") && !SupportPlustNote_Text[6].Text.Equals("Defense") && !SupportPlustNote_Text[6].Text.Equals(""))
					{
						SupportPlustNote_Text[8].Text += "%";
					}
					if(!SupportPlustNote_Text[7].Text.Equals("Attack") && !SupportPlustNote_Text[7].Text.Equals("Defense") && !SupportPlustNote_Text[7].Text.Equals(""))
					{
						SupportPlustNote_Text[9].Text += "%";
					}

					InfoSupportPlus_Panel.BringIn();
				}
				else if(obj.gameObject.name.Equals("12_MiddleCard_Button"))//왼쪽 Card 크게보기
				{
					SoundEFF3.instance.Play(5);
					// x equal to 0 is the large view's position, so a press while large loads the
					// medium image (M_Card, 200 + index); otherwise it loads the large rotated one
					// (L_Card, 300 + index). For example, card 4 toggles between Support_204 and
					// Support_304.
					if(MiddleCard_SimpleImg.transform.localPosition.x == 0)
					{
						if(!AManager.instance.isAssetBundles)
						{
							Texture DelTexture = Resources.Load("Zero_UI/M_Card/Support_" + (200 + SupprotIconNowInex)) as Texture;
							MiddleCard_SimpleImg.renderer.material.mainTexture = DelTexture;
							MiddleCard_SimpleImg.Setup(62f, 77f, new Vector2(0, DelTexture.height - 1), new Vector2(DelTexture.width, DelTexture.height));
							MiddleCard_SimpleImg.transform.localPosition = new Vector3(77.5f, 12.9f, -3);
							MiddleCard_SimpleImg.transform.rotation = Quaternion.Euler(0,0,0);
							Resources.UnloadUnusedAssets();
						}
						else
						{
							// With asset bundles the texture is fetched by coroutine, while the
							// button is resized immediately below.
							StartCoroutine(WWWsetMidCardImage());
						}
						
						MiddleCard_Button.transform.localPosition = new Vector3(79f, 11.5f, -2);
						MiddleCard_Button.SetSize(80f,85f);
						Debug.Log("DEL");
					}
					else
					{
						if(!AManager.instance.isAssetBundles)
						{
							Texture DelTexture = Resources.Load("Zero_UI/L_Card/Support_" + (300 + SupprotIconNowInex)) as Texture;
							MiddleCard_SimpleImg.renderer.material.mainTexture = DelTexture;
							MiddleCard_SimpleImg.Setup(201f, 320f, new Vector2(0, DelTexture.height - 1), new Vector2(DelTexture.width, DelTexture.height));
							MiddleCard_SimpleImg.transform.localPosition = new Vector3(0f, 0f, -10);
							MiddleCard_SimpleImg.transform.rotation = Quaternion.Euler(0,0,90);
						}
						else
						{
							StartCoroutine(WWWsetLargeCardImage());
						}
						
						MiddleCard_Button.transform.localPosition = new Vector3(0f, 0f, -10);
						MiddleCard_Button.SetSize(320f,201f);
					}
				}
				break;
			case 6://Support Unlock 확인
				if(obj.gameObject.name.Equals("1_Yes_Button"))//저장...
				{
					SoundEFF3.instance.Play(5);
					// Price check against SupportCardPrice. On success the card is marked 2
					// (owned), its icon and level badge (frame 0) update, and it stays selected
					// with the slot highlight on for assignment.
					if(AManager.instance.GameSaveClass.PowerPoint >= SupportCardPrice[SupprotIconNowInex])
					{
						AManager.instance.GameSaveClass.PowerPoint -= SupportCardPrice[SupprotIconNowInex];
						AManager.instance.SupportCardClass.SupportCardUnlock[SupprotIconNowInex] = 2;
						AManager.instance.FileSave();
						
						PowerPoint_Text.Text = AManager.instance.GameSaveClass.PowerPoint + "";
						CardIcon_Img[SupprotIconNowInex].PlayAnim(SupprotIconNowInex * 2 + 1);//해금
						CardLevel_Img[SupprotIconNowInex].renderer.enabled = true;
						CardLevel_Img[SupprotIconNowInex].PlayAnim(0);
						CardSlotAni_Img.renderer.enabled = true;
						CardSlotBG_Img.PlayAnim(1);
						SupportCardDataSetting();
						HeroInfo_State = 5;
						CommonPopup_Panel.Dismiss();

						// Level 0 is sent here, matching the badge frame just played.
						StartCoroutine(AManager.instance.setWWWSCard(SupprotIconNowInex,0));
					}
					else
					{//Power Point구입창이 Guide로 연결..
						PowerPointButtonOperation("3_Buy_Button");
					}
				}
				else if(obj.gameObject.name.Equals("2_No_Button"))
				{
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 5;
					CommonPopup_Panel.Dismiss();
				}
				break;
			case 7://Support level Up 확인
				if(obj.gameObject.name.Equals("1_Yes_Button"))//저장...
				{
					SoundEFF3.instance.Play(5);
					// The level-up price is read for the level before the increment, and the same
					// level is used to deduct it.
					if(AManager.instance.GameSaveClass.PowerPoint >= SupportPlusPrice[SupprotIconNowInex,AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex]])
					{
						AManager.instance.GameSaveClass.PowerPoint -= SupportPlusPrice[SupprotIconNowInex,AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex]];//Point Down
						
						AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex]++; //Lv Up
						// Badge frames start at 0, so level L shows frame L − 1. For example,
						// going from level 1 to 2 plays frame 1.
						CardLevel_Img[SupprotIconNowInex].PlayAnim(AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex] - 1);//Image번호가 0부터 시작
						
						AManager.instance.FileSave();
						
						PowerPoint_Text.Text = AManager.instance.GameSaveClass.PowerPoint + "";
						SupportCardDataSetting();
						HeroInfo_State = 5;
						InfoSupportPlus_Panel.Dismiss();

						StartCoroutine(AManager.instance.setWWWSCard(SupprotIconNowInex,AManager.instance.SupportCardClass.SupportCardLevel[SupprotIconNowInex] - 1));//Card을 Down하면 참조할 Texture번호.
					}
					else
					{//Power Point구입창이 Guide로 연결..
						PowerPointButtonOperation("3_Buy_Button");
					}
				}
				else if(obj.gameObject.name.Equals("2_No_Button"))
				{
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 5;
					InfoSupportPlus_Panel.Dismiss();
				}
				break;
			case 8://Option PopUp
				if(obj.gameObject.name.Equals("2_Back_Button"))//일시 정지를 푼다..
				{
					SoundEFF3.instance.Play(5);

					UICloseSetting();
					if(SoundBGM.instance.GetVolume() > 0)//일정 소리 이상에서만 높임..
					{
						SoundBGM.instance.SetVolume(1f);
					}
				}

				if(obj.gameObject.name.Equals("0_Option_List_Button"))//Sound On/Off
				{
					// Toggles SoundCheck between 0 and 1. The on/off image plays frame 0 or 2 to
					// match.
					AManager.instance.SoundCheck ^= 1;
					AManager.instance.FileSave();
					
					ONOFF_Img.PlayAnim(AManager.instance.SoundCheck * 2);//Sound OnOff...

					GManagerCS.instance.setVolume();
					
					// A value of 0 is the one that sets the menu's dimmed 0.3 volume and restarts
					// background music if it is not playing.
					if(AManager.instance.SoundCheck == 0)
					{
						SoundBGM.instance.SetVolume(0.3f);
					}
					SoundEFF3.instance.Play(5);
					
					if (!SoundBGM.instance.IsPlaying() && AManager.instance.SoundCheck == 0) 
					{
				        GManagerCS.instance.setBGMPlay();
				    }
				}
				else if(obj.gameObject.name.Equals("1_Option_List_Button"))
				{//초기화
					SoundEFF3.instance.Play(5);
					
					// Restart-mission confirmation; the reset itself runs in case 9.
					HeroInfo_State = 9;
					Note_Text.Text = GameMenuText[2,AManager.instance.KoreaCheck];
					CommonPopup_Panel.BringIn();
				}
				else if(obj.gameObject.name.Equals("2_Option_List_Button"))
				{//Help
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 10;
					Help_Panel.BringIn();
					// Help opens on page 0 of 5. English pages use images 50–54 and Korean pages
					// use 55–59.
					Help_Pos = 0;
					Help_Index = 0;
					Help_MaxPage = 0;
					
					Help_MaxPage = 5;

					Resources.UnloadUnusedAssets();
					
					if(!AManager.instance.isAssetBundles)
					{
						Texture HelpImg;
						
						if(AManager.instance.KoreaCheck == 0)
						{
							HelpImg = Resources.Load("Zero_UI/Help_Img/MainMenu_50") as Texture;
						}
						else
						{
							HelpImg = Resources.Load("Zero_UI/Help_Img/MainMenu_55") as Texture;
						}
						Help_Image.renderer.material.mainTexture = HelpImg;
						Help_Image.Setup(262.5f, 175f, new Vector2(0, HelpImg.height - 1), new Vector2(HelpImg.width, HelpImg.height));//정사각형에 가까운 (262.5f, 175f) : 3:2 비율로 수정
					}
					else
					{
						Help_Image.renderer.material.mainTexture = null;
						if(AManager.instance.KoreaCheck == 0)
						{
							StartCoroutine(WWWsetHelpImage(50));
						}
						else
						{
							StartCoroutine(WWWsetHelpImage(55));
						}
					}
					
					// The left arrow starts hidden because the first page has no predecessor.
					HelpLeft_Button.renderer.enabled = false;
					HelpRight_Button.renderer.enabled = true;
					Help_Back_Button.gameObject.active = false;
				}
				else if(obj.gameObject.name.Equals("3_Option_List_Button"))
				{
					SoundEFF3.instance.Play(5);
					
					HeroInfo_State = 11;//게임종료...
					Note_Text.Text = GameMenuText[3,AManager.instance.KoreaCheck];
					CommonPopup_Panel.BringIn();
				}
				else if(obj.gameObject.name.Equals("4_Option_List_Button"))
				{//Hero Reset
					SoundEFF3.instance.Play(5);
					
					HeroInfo_State = 12;
					
					string DelName = AManager.instance.HeroName[AManager.instance.GameSaveClass.PlayHeroIndex];
					if(AManager.instance.KoreaCheck == 0)
					{
						Note_Text.Text = "Reset " + DelName + GameMenuText[4,AManager.instance.KoreaCheck];
					}
					else
					{
						Note_Text.Text = DelName + GameMenuText[4,AManager.instance.KoreaCheck];
					}
					CommonPopup_Panel.BringIn();
				}
				break;
			case 9://UPgrade PopUp
				// Yes restarts the current mission: skill cooldowns are refilled from their
				// maxima, health and energy are reset from PlayerStatArray, and the run's score
				// counters are zeroed. The data is saved, then the mission scene is reloaded.
				if(obj.gameObject.name.Equals("1_Yes_Button"))//초기화..
				{
					SoundEFF3.instance.Play(5);

					UICloseSetting();
					CommonPopup_Panel.Dismiss();
					int HeroIndex_Temp1 = AManager.instance.GameSaveClass.PlayHeroIndex;
					initHeroDataSetting();

					_HeroClass HeroTemp1 = AManager.instance.HeroClass[HeroIndex_Temp1];
					// Only the first six active skills have their cooldowns refilled.
					for(int i = 0; i < 6; i++)
					{
						AManager.instance.HeroClass[HeroIndex_Temp1].ActiveSkillCoolTime[i] = HeroTemp1.ActiveSkillMaxTime[i];
					}
					AManager.instance.HeroClass[HeroIndex_Temp1].Health = AManager.instance.PlayerStatArray[0];
					AManager.instance.HeroClass[HeroIndex_Temp1].Energy = AManager.instance.PlayerStatArray[1];

					//Game Data초기화
					AManager.instance.GameSaveClass.SaveCheck = false;
					AManager.instance.GameSaveClass.BattlePoint = 0;
					AManager.instance.GameSaveClass.ComboPoint = 0;
					AManager.instance.GameSaveClass.ClearTime = 0;
					AManager.instance.GameSaveClass.DamagePoint = 0;

					AManager.instance.FileSave();
					GManagerCS.instance.resetMap();
					Resources.UnloadUnusedAssets();
					if(SoundBGM.instance.GetVolume() > 0)//일정 소리 이상에서만 높임..
					{
						SoundBGM.instance.SetVolume(1f);
					}
					SoundBGM.instance.Stop();
					AManager.instance.SceneLoadingImgView();

					// Scene names are 1-based: for example, chapter index 0 and mission index 2
					// load "JLA_1_3".
					Application.LoadLevel("JLA_" + (AManager.instance.GameSaveClass.ChapterNowIndex + 1) + "_" + (AManager.instance.GameSaveClass.MissionNowIndex + 1) );
				}
				else if(obj.gameObject.name.Equals("2_No_Button"))
				{
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 8;//Setting OpTion Popup으로 이동...
					CommonPopup_Panel.Dismiss();
				}
				break;
			case 10://Help PopUp
				if(obj.gameObject.name.Equals("9_HelpExit_Button"))
				{
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 8;//Setting OpTion Popup으로 이동...
					Help_Panel.Dismiss();
				}
				else if(obj.gameObject.name.Equals("5_HelpLeft_Button"))
				{
					// Each page step moves Help_Pos by 1/(Help_MaxPage − 1); with 5 pages that is
					// 0.25, so positions run 0 to 1.
					if(Help_Index > 0)
					{
						SoundEFF3.instance.Play(5);
						Help_Index--;
						Help_Pos -= (1f/ (Help_MaxPage-1));
						Resources.UnloadUnusedAssets();
						if(!AManager.instance.isAssetBundles)
						{
							Texture HelpImg;
							
							if(AManager.instance.KoreaCheck == 0)
							{
								HelpImg = Resources.Load("Zero_UI/Help_Img/MainMenu_" + (50 + Help_Index)) as Texture;
							}
							else
							{
								HelpImg = Resources.Load("Zero_UI/Help_Img/MainMenu_" + (55 + Help_Index)) as Texture;
							}
							Help_Image.renderer.material.mainTexture = HelpImg;
							Help_Image.Setup(262.5f, 175f, new Vector2(0, HelpImg.height - 1), new Vector2(HelpImg.width, HelpImg.height));//정사각형에 가까운 (262.5f, 175f) : 3:2 비율로 수정
						}
						else
						{
							if(AManager.instance.KoreaCheck == 0)
							{
								StartCoroutine(WWWsetHelpImage(50 + Help_Index));
							}
							else
							{
								StartCoroutine(WWWsetHelpImage(55 + Help_Index));
							}
						}
					}
					
				}
				else if(obj.gameObject.name.Equals("6_HelpRight_Button"))
				{
					// The upper bound is Help_MaxPage − 1, which is 4 with five pages.
					if(Help_Index < Help_MaxPage - 1)
					{
						SoundEFF3.instance.Play(5);
						Help_Index++;
						Help_Pos += (1f/ (Help_MaxPage-1));
						Resources.UnloadUnusedAssets();
						
						if(!AManager.instance.isAssetBundles)
						{
							Texture HelpImg;
							if(AManager.instance.KoreaCheck == 0)
							{
								HelpImg = Resources.Load("Zero_UI/Help_Img/MainMenu_" + (50 + Help_Index)) as Texture;
							}
							else
							{
								HelpImg = Resources.Load("Zero_UI/Help_Img/MainMenu_" + (55 + Help_Index)) as Texture;
							}
							Help_Image.renderer.material.mainTexture = HelpImg;
							Help_Image.Setup(262.5f, 175f, new Vector2(0, HelpImg.height - 1), new Vector2(HelpImg.width, HelpImg.height));//정사각형에 가까운 (262.5f, 175f) : 3:2 비율로 수정
						}
						else
						{
							if(AManager.instance.KoreaCheck == 0)
							{
								StartCoroutine(WWWsetHelpImage(50 + Help_Index));
							}
							else
							{
								StartCoroutine(WWWsetHelpImage(55 + Help_Index));
							}
						}
					}
				}
				break;
			case 11://Game Exit PopUp
				// Exit to the main menu: progress is saved, the map reset and music stopped before
				// "JLA_0" is loaded with MainMenuGo cleared.
				if(obj.gameObject.name.Equals("1_Yes_Button"))//초기화..
				{
					SoundEFF3.instance.Play(5);
					
					UICloseSetting();
					AManager.instance.FileSave();
					
					GManagerCS.instance.resetMap();
					Resources.UnloadUnusedAssets();
					if(SoundBGM.instance.GetVolume() > 0)//일정 소리 이상에서만 높임..
					{
						SoundBGM.instance.SetVolume(1f);
					}
					SoundBGM.instance.Stop();
					AManager.instance.MainMenuGo = false;
					AManager.instance.SceneLoadingImgView();
					Application.LoadLevel("JLA_0");
				}
				else if(obj.gameObject.name.Equals("2_No_Button"))
				{
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 8; ////Setting OpTion Popup으로 이동...
					CommonPopup_Panel.Dismiss();
				}
				break;
			case 12://Hero Reset
				if(obj.gameObject.name.Equals("1_Yes_Button"))
				{
					SoundEFF3.instance.Play(5);
					// Hero reset costs a fixed 1000 PowerPoint. Without enough, the buy flow opens
					// and the popup stays up in state 12.
					if(AManager.instance.GameSaveClass.PowerPoint >= 1000)
					{
						AManager.instance.GameSaveClass.PowerPoint -= 1000;
						setPlayerReset();
						PowerPoint_Text.Text = AManager.instance.GameSaveClass.PowerPoint + "";
						HeroInfo_State = 8; //Option으로 이동...
						CommonPopup_Panel.Dismiss();
					}
					else
					{
						PowerPointButtonOperation("3_Buy_Button");//PowerPoint... 충전..
					}
				}
				else if(obj.gameObject.name.Equals("2_No_Button"))
				{
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 8; //Option으로 이동...
					CommonPopup_Panel.Dismiss();
				}
				break;
			// States 13, 14 and 100 take no button input in this handler.
			case 13://Hero Reset OK..
				break;
			case 14://FPS Open
				break;
			case 100://PowerPoint Popup...
				break;
			case 105://Google Play O .. Power Point Popup Yes Button...
				if(obj.gameObject.name.Equals("1_PP_Yes_Button"))//일시 정지를 푼다..
				{
					PPConfirm_Popup_Panel.Dismiss();
					
					// With the cheat or invincible flag set, the pack is credited straight from
					// PowerPointBuy[PurchaceNumber] and saved. No store call is made, and state
					// 103 shows the result popup.
					if(AManager.instance.isCheat || AManager.instance.isInvincible)//Iphone App Do Not Use!! ( Google Play Code ) or Only AndroidManifest.xml - Cheat Mode!!
					{
						AManager.instance.GameSaveClass.PowerPoint += AManager.instance.PowerPointBuy[AManager.instance.PurchaceNumber];
						AManager.instance.FileSave();
						PowerPoint_Text.Text = AManager.instance.GameSaveClass.PowerPoint + "";
						PowerPointPopup_Panel.Dismiss();
						if(AManager.instance.KoreaCheck == 0)
						{
							NetPopup_Text.Text = "Purchase Success. (Test Code)";
						}
						else
						{
							NetPopup_Text.Text = "구매 성공. (테스트 코드)";
						}
						NetPopup_Panel.BringIn();
						HeroInfo_State = 103;
					}
					else
					{
						try//인터넷 문제에 대한 Exception 처리..
						{
							// Only an exception thrown synchronously by this call is caught here.
							// Afterwards market code 4 records ReceiptStartTime and waits in state
							// 106; other markets go to state 101.
							AManager.instance.Anidroid_setPurchase(AManager.instance.PurchaceNumber);
							
							// Markey Type Indicator
							if(AManager.instance.IndicatorMarketCode == 4)
							{
								// ReceiptStartTime 정의
								AManager.instance.ReceiptStartTime = Time.time;
								HeroInfo_State = 106;// Receipt Update...
							}
							else
							{
								HeroInfo_State = 101;
							}
						}
						catch(System.Exception e)
						{
							Debug.Log("purchase error=" + e);
							// Any exception during the store call drops back to state 100.
							HeroInfo_State = 100;
						}
					}
				}
				else if(obj.gameObject.name.Equals("2_PP_No_Button"))
				{
					SoundEFF3.instance.Play(5);
					HeroInfo_State = 100;
					PPConfirm_Popup_Panel.Dismiss();
				}
				break;
			case 150://Android Popup...
				if(obj.gameObject.name.Equals("1_Yes_Button"))//일시 정지를 푼다..
				{
					// Yes ends the process outright; Application.Quit follows only if the kill
					// does not end it first.
					System.Diagnostics.Process.GetCurrentProcess().Kill();
					Application.Quit();
				}
				else if(obj.gameObject.name.Equals("2_No_Button"))
				{
					SoundEFF3.instance.Play(5);
					// No returns to whatever state was stored in HeroInfo_SaveState before this
					// popup opened.
					HeroInfo_State = HeroInfo_SaveState;
					Android_Popup_Panel.Dismiss();
				}
				break;
			}			
		}
	}
}
