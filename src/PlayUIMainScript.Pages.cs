/*
 * Handles the hero-information screen that opens over gameplay, with its stat, skill,
 * support-card, option and costume views, and closes it again. UIOpenSetting sets cameras and
 * shared widgets, then fills the panel chosen by HeroInfo_State (0, 4, 5 or 8) from the save data
 * held by AManager. Opening the skill or support-card view can unlock skills and card slots by
 * hero level, saving each change at once. Stat figures come from base data plus per-level growth
 * through the HeroStatOperation_ methods; HeroStatDataSetting also shows them, while
 * initHeroDataSetting only stores them. Costume models are created by HeroImageSetting or the
 * WWWHeroImageSetting coroutine, shown and tinted by the open and costume code, and destroyed by
 * HeroImageReset when the screen closes, unless asset bundles are in use.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public partial class PlayUIMainScript : MonoBehaviour {

    /*---------------------------------------------------------------------------------------------------
    	UIOpenSetting() : UI 가 열역할 때 세팅하여 준다
     * ------------------------------------------------------------------------------------------------*/
    private void UIOpenSetting() {
        // Marks the play UI as open in the shared manager and hides the open button so the screen
        // cannot be opened twice; UICloseSetting reverses both.
        AManager.instance.PlayUICheck = true;
        UIOpen_Button.gameObject.active = false;

        EZGUI_Camera.enabled = true;
        EZGUIBG_Camera.enabled = true;
        HERO_Camera.enabled = true;
        // CommonOJ is brought to the origin here and moved 500 units up on close, which is how the
        // shared widgets are shown and hidden.
        CommonOJ.transform.localPosition = new Vector3(0,0,0);

        PowerPoint_Text.Text = "" + AManager.instance.GameSaveClass.PowerPoint;
        // All four tab highlights are switched off first; each branch below turns on only the one
        // for its tab.
        for (int i = 0; i < TopTextSelect_Button.Length; i++) {
            TopTextSelect_Button[i].renderer.enabled = false;
        }

        // The costume index starts at the hero's equipped costume, so CostumeDataSetting opens on
        // what is being worn.
        CostumeNowIndex = AManager.instance.HeroClass[
                            AManager.instance.GameSaveClass.PlayHeroIndex].NowCostume;
        CostumeBG_Img.renderer.enabled = false;

        // 처음 TopText가 HeroStatInfo라면 
        if (HeroInfo_State == 0) {
            PanelManager.BringIn(InfoStat_Panel);
            TopTextSelect_Button[0].renderer.enabled = true;
            HERO_Camera.enabled = true;
            // The hero camera covers the whole screen only on the stat tab; the other tabs turn it
            // off.
            HERO_Camera.rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);

            HeroStatDataSetting();

            // 캐릭터 코스튬 보여주기 
            for (int i = 0; i < AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex]; i++) {
                // Only the equipped costume keeps the shown height; the rest are moved 1000 units
                // further down, so one model is on view at a time.
                if (AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex].NowCostume == i)
                    CostumeHeroChar[i].transform.localPosition = new Vector3(-1000f, -0.33f, 1.2f);
                else
                    CostumeHeroChar[i].transform.localPosition = new Vector3(-1000f, -1000.33f, 1.2f);
            }
            // For each costume model this finds up to seven child parts by name and keeps them in
            // CostumeHeroTransform, so CostumeDataSetting can recolor them later.
            for (int i = 0; i < AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex]; i++) {
                Transform[] tempTransform = CostumeHeroChar[i].GetComponentsInChildren<Transform>();

                foreach (Transform A in tempTransform) {
                    for (int j = 0; j < 7; j++) {
                        // HeroTransformName holds five costume rows per hero, so hero 2, costume 1
                        // reads row 2*5+1 = 11, columns 0 to 6.
                        if (A.name.Equals(AManager.instance.HeroTransformName[AManager.instance.GameSaveClass.PlayHeroIndex * 5 + i, j])) {
                            CostumeHeroTransform[i, j] = A;
                            // Each part found is given the vertex-colored mobile shader by name;
                            // break stops the name search once a part is matched.
                            CostumeHeroTransform[i, j].renderer.sharedMaterial.shader = Shader.Find("Mobile/Vertex Colored");
                            break;
                        }
                    }
                }
                // The red channel of the material color is kept as the costume's full brightness
                // and is later used for all three channels when the costume is shown unlocked.
                CostumeHeroMaxColor[i] = CostumeHeroTransform[0, 0].renderer.material.color.r;
            }
        } 
        // 처음 TopText가 HeroSkillInfo라면 
        else if (HeroInfo_State == 4) {
            PanelManager.BringIn(InfoSkill_Panel);
            TopTextSelect_Button[1].renderer.enabled = true;
            HERO_Camera.enabled = false;

            int PlayHeroIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
            int HeroLevel = AManager.instance.HeroClass[PlayHeroIndex].Level;

            // 스킬 오픈시 Setting
            for (int i = 0; i < ActiveIcon_Img.Length; i++) {
                // A level of -1 means the skill is locked. Once the hero reaches the level in
                // SkillLevelOpen (row 0 active, row 1 passive, six entries per hero) it becomes
                // level 0 and is saved at once.
                if ( HeroLevel >= SkillLevelOpen[0, PlayHeroIndex * 6 + i]
                    && AManager.instance.HeroClass[PlayHeroIndex].ActiveSkillLevel[i] == -1) {
                    AManager.instance.HeroClass[PlayHeroIndex].ActiveSkillLevel[i] = 0;
                    AManager.instance.FileSave();
                }
                if (HeroLevel >= SkillLevelOpen[1, PlayHeroIndex * 6 + i]
                    && AManager.instance.HeroClass[PlayHeroIndex].PassiveSkillLevel[i] == -1) {
                    AManager.instance.HeroClass[PlayHeroIndex].PassiveSkillLevel[i] = 0;
                    AManager.instance.FileSave();
                }
            }

            // Active, Passive Skill 아이콘 VIew 세팅
            for (int i = 0; i < ActiveIcon_Img.Length; i++) {
                // Each hero owns 24 icon frames: even frames are locked icons and odd frames open
                // ones, with passive icons 12 frames after active ones. For hero 1, skill 2:
                // active open 24+4+1 = 29, passive open 29+12 = 41.
                if (AManager.instance.HeroClass[PlayHeroIndex].ActiveSkillLevel[i] == -1) {
                    ActiveIcon_Img[i].PlayAnim(PlayHeroIndex * 24 + i * 2);
                    ActiveLevel_Text[i].renderer.enabled = false;
                } else {
                    ActiveIcon_Img[i].PlayAnim(PlayHeroIndex * 24 + i * 2 + 1);
                    ActiveLevel_Text[i].renderer.enabled = true;
                    ActiveLevel_Text[i].Text = "" + AManager.instance.HeroClass[PlayHeroIndex].ActiveSkillLevel[i];
                }
                if (AManager.instance.HeroClass[PlayHeroIndex].PassiveSkillLevel[i] == -1) {
                    PassiveIcon_Img[i].PlayAnim(PlayHeroIndex * 24 + i * 2 + 12);
                    PassiveLevel_Text[i].renderer.enabled = false;
                } else {
                    PassiveIcon_Img[i].PlayAnim(PlayHeroIndex * 24 + i * 2 + 12 + 1);
                    PassiveLevel_Text[i].renderer.enabled = true;
                    PassiveLevel_Text[i].Text = "" + AManager.instance.HeroClass[PlayHeroIndex].PassiveSkillLevel[i];
                }
            }

            // A slot value of -1 is empty and its icon is hidden; otherwise the value is a skill
            // index drawn with that skill's open active frame.
            for (int i = 0; i < SlotIcon_Img.Length; i++) {
                if (AManager.instance.HeroClass[PlayHeroIndex].SkillSlot[i] == -1)
                    SlotIcon_Img[i].renderer.enabled = false;
                else {
                    SlotIcon_Img[i].renderer.enabled = true;
                    SlotIcon_Img[i].PlayAnim(PlayHeroIndex * 24 + AManager.instance.HeroClass[PlayHeroIndex].SkillSlot[i] * 2 + 1);
                }
            }

            // Skill Setting
            SkillPoint_Text.Text = "" + AManager.instance.HeroClass[PlayHeroIndex].SkillPoint;
            // Nothing is selected on entry, so the cursor, the detail texts and the upgrade button
            // start hidden; SelectIconIndex -1 records that no icon is chosen.
            SkillCursor_Img.renderer.enabled = false;
            SkillSlotCursor_Img.renderer.enabled = false;
            SkillSlotCursorAni_Img.renderer.enabled = false;
            SkillName_Text.renderer.enabled = false;
            SkillNowLevelBG_Img.renderer.enabled = false;
            SkillNowLevel_Text.renderer.enabled = false;
            for (int i = 0; i < SkillNowInfo_Text.Length; i++) {
                SkillNowInfo_Text[i].Text = "";
            }
            
            SkillNextLevelText_Img.renderer.enabled = false;
            SkillNextLevelBG_Img.renderer.enabled = false;
            SkillNextLevel_Text.renderer.enabled = false;
            for (int i = 0; i < SkillNextInfo_Text.Length; i++) {
                SkillNextInfo_Text[i].Text = "";
            }

            Upgrade_Button.gameObject.active = false;
            // The plain upgrade image stays visible while the working button is inactive, until a
            // skill is selected.
            Upgrade_Img.renderer.enabled = true;
            Upgrade_Bling_Img.renderer.enabled = false;
            SelectIconIndex = -1;
        }
        // 처음 TopText가 HeroSupoortInfo라면 
        else if (HeroInfo_State == 5) {
            PanelManager.BringIn(InfoSupport_Panel);
            TopTextSelect_Button[2].renderer.enabled = true;
            HERO_Camera.enabled = false;

            int PlayHeroIndex = AManager.instance.GameSaveClass.PlayHeroIndex;

            //Support Card Slot View 세팅
            for (int i = 0; i < CardIcon_Button.Length; i++) {
                // Cards sit in pages of ten, two rows of five, with each page five columns further
                // right. The column is i - i/5*5 + i/10*5 and the row is (i%10)/5. For card 12:
                // column 7, so x = -107.3 + 7*27.7 = 86.6, and row 0, so y = 31.5.
                CardIcon_Button[i].transform.localPosition = new Vector3(-107.3f + ((i - i / 5 * 5 + i / 10 * 5) * 27.7f), 31.5f - (31.5f * ((i % 10) / 5)) ,-1f);

                // Unlock state 0 shows the shared frame 0 with no level; state 1 shows frame i*2+2
                // with no level; state 2 shows frame i*2+1 plus a level badge whose frame is
                // level-1.
                if (AManager.instance.SupportCardClass.SupportCardUnlock[i] == 0) {
                    CardIcon_Img[i].PlayAnim(0);
                    CardLevel_Img[i].renderer.enabled = false;
                }
                else if (AManager.instance.SupportCardClass.SupportCardUnlock[i] == 1) {
                    CardIcon_Img[i].PlayAnim((i * 2) + 2);    
                    CardLevel_Img[i].renderer.enabled = false;
                }
                else if (AManager.instance.SupportCardClass.SupportCardUnlock[i] == 2) {
                    CardIcon_Img[i].PlayAnim((i * 2) + 1);
                    CardLevel_Img[i].renderer.enabled = true;
                    CardLevel_Img[i].PlayAnim( AManager.instance.SupportCardClass.SupportCardLevel[i] -1 );
                }
            }
            // Both scroll positions start at the first card's x, so the card list begins at rest
            // on page 0.
            SupprotIconNowPos = CardIcon_Button[0].transform.localPosition.x;
            SupprotIconNextPos = CardIcon_Button[0].transform.localPosition.x;

            // On page 0 only the right scroll arrow is active.
            CardIconLeft_Button.gameObject.active = false;
            CardIconRight_Button.gameObject.active = true;

            //시아 양쪽 슬롯 오픈
            if (AManager.instance.HeroClass[PlayHeroIndex].SupportCardSlot[1] == -2 &&
                AManager.instance.HeroClass[PlayHeroIndex].Level >= 10) {
                AManager.instance.HeroClass[PlayHeroIndex].SupportCardSlot[1] = -1;
                AManager.instance.FileSave();
            }
            if (AManager.instance.HeroClass[PlayHeroIndex].SupportCardSlot[2] == -2 &&
                AManager.instance.HeroClass[PlayHeroIndex].Level >= 20) {
                AManager.instance.HeroClass[PlayHeroIndex].SupportCardSlot[2] = -1;
                AManager.instance.FileSave();
            }

            // A locked slot shows frame 0 with its button off; an empty slot has its button on and
            // no image; a slot holding card n shows frame n*2+1.
            for (int i = 0; i < 3; i++) {
                if (AManager.instance.HeroClass[PlayHeroIndex].SupportCardSlot[i] == -2) {
                    SlotCardIcon_Button[i].gameObject.active = false;
                    SlotCardIcon_Img[i].renderer.enabled = true;
                    SlotCardIcon_Img[i].PlayAnim(0);
                }
                else if (AManager.instance.HeroClass[PlayHeroIndex].SupportCardSlot[i] == -1) {
                    SlotCardIcon_Button[i].gameObject.active = true;
                    SlotCardIcon_Img[i].renderer.enabled = false;
                }
                else if (AManager.instance.HeroClass[PlayHeroIndex].SupportCardSlot[i] >= 0) {
                    SlotCardIcon_Button[i].gameObject.active = true;
                    SlotCardIcon_Img[i].renderer.enabled = true;
                    SlotCardIcon_Img[i].PlayAnim(AManager.instance.HeroClass[PlayHeroIndex].SupportCardSlot[i] * 2 +1 );

                }
            }
            
            // The slider, page and selection indices return to page 0, card 0 on every open.
            SupportSlider_Img.transform.localPosition = new Vector3(-58.5f, -18.0f, -3f);
            CardIconSelect_Img.renderer.enabled = true;
            CardIconSelect_Img.transform.localPosition = new Vector3(-107.3f, 31.5f, -4f);
            SupprotIconPageInex = 0;
            SupprotIconNowInex = 0;

            // The card detail area starts blank and hidden, and the select marker turned on above
            // is hidden again, until a card is picked.
            CardName_Text.Text = "";
            SupportLevelNum_Text.Text = "";
            for (int i = 0; i < 4; i++) {
                CardStatName_Text[i].Text = "";
            }
            LevelBG_Img.renderer.enabled = false;
            CardSlotAni_Img.renderer.enabled = false;
            CardSlotBG_Img.PlayAnim(0);
            CardIconSelect_Img.renderer.enabled = false;
            Assemble_Button.gameObject.active = false;
            AssemblePriceBG_Img.renderer.enabled = false;
            AssemblePrice_Text.renderer.enabled = false;
            MiddleCard_Button.gameObject.active = false;
            MiddleCardBG_Img.renderer.enabled = false;
            MiddleCard_SimpleImg.renderer.enabled = false;
            MiddleCardNoteBG_Img.renderer.enabled = false;
            MiddleCardNote_Text.renderer.enabled = false;
            MiddleCardPlus_Button.gameObject.active = false;
            MiddleCardPlus_Img.renderer.enabled = false;
            MiddleCardPlusPrice_Text.renderer.enabled = false;
            Magnifier_Img.renderer.enabled = false;
        }
        // 처음 TopText가 HeroOption이면 
        else if (HeroInfo_State == 8) {
            PanelManager.BringIn(InfoOption_Panel);
            TopTextSelect_Button[3].renderer.enabled = true;
            HERO_Camera.enabled = false;

            // The on/off graphic uses frame SoundCheck*2, so 0 gives frame 0 and 1 gives frame 2.
            ONOFF_Img.PlayAnim(AManager.instance.SoundCheck * 2);
        }
    }

    /*---------------------------------------------------------------------------------------------------
        UICloseSetting() : Playing UI를 닫을 때 어차피 Panel Manager가 걸러준다
     * ------------------------------------------------------------------------------------------------*/
    private void UICloseSetting() {
        // Gameplay objects are unpaused first, then the in-play skill icons and support cards are
        // refreshed from what may have changed in this screen.
        GManagerCS.instance.setObjectPause(false);

        UIManagerCS UIManager = GManagerCS.instance.getUIManager();
        UIManager.setSkill_Icon();
        UIManager.setScard();

        AManager.instance.PlayUICheck = false;
        UIOpen_Button.gameObject.active = true;

        EZGUI_Camera.enabled = true;
        EZGUIBG_Camera.enabled = false;
        HERO_Camera.enabled = false;
        // Moving CommonOJ 500 units up and dismissing the current panel hides the screen; the hero
        // costume in play is then updated to match the equipped one.
        CommonOJ.transform.localPosition = new Vector3(0, 500f, 0);

        PanelManager.Dismiss();
        GManagerCS.instance.setPlayUI(true);
        GManagerCS.instance.setHeroCostume();

        // Runs last, once setHeroCostume has been called, so the costume models are released after
        // the play hero is updated.
        HeroImageReset();
    }

    /*---------------------------------------------------------------------------------------------------
        HeroStatDataSetting() : HERO Stat Info 를봐줄 때 데이터 세팅
     * ------------------------------------------------------------------------------------------------*/
    private void HeroStatDataSetting() {
        int HeroIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
        int HeroLevel = AManager.instance.HeroClass[HeroIndex].Level;
        int TempStatValue;
        float DemeterPoint;
        int NowHealth, NowEnergy;
        // The hero's name image is frame HeroIndex of its sprite.
        HereName_Img.PlayAnim(HeroIndex);
        LevelNum_Text.Text = "" + HeroLevel;
        
        TempStatValue = AManager.instance.HeroClass[HeroIndex].Exp;
        int ExpTable = GManagerCS.instance.getPlayerMaxExp();
        Rect TempRect = EXPBar_Img.GetUVs();
        // The EXP bar is cut by UV width, growing from 0 to 0.28 as Exp rises toward the level's
        // maximum; Exp 50 of 200 gives 0.28*50/200 = 0.07.
        EXPBar_Img.SetUVs(new Rect(TempRect.x, TempRect.y, 0.28f * TempStatValue / ExpTable, TempRect.height));

        // TempStatPoint and TempMainStat hold working copies of the saved points and stats, so the
        // saved values stay unchanged until confirmed elsewhere.
        TempStatPoint = AManager.instance.HeroClass[HeroIndex].StatPoint;
        StatPoint_Text.Text = "" + TempStatPoint;

        for (int i = 0; i < StatNum_Text.Length; i++) {
            TempMainStat[i] = AManager.instance.HeroClass[HeroIndex].MainStat[i];
            // The Demeter bonus is read again for each stat and added to the shown value only;
            // TempMainStat keeps the raw stat.
            DemeterPoint = getAuthrityOfDemeter();
            StatNum_Text[i].Text = "" + (TempMainStat[i] + DemeterPoint);
            StatNum_Text[i].renderer.material = White_Material;
        }

        for (int i = 0; i < DetailInfoNum_Text.Length; i++) {
            DetailInfoNum_Text[i].renderer.material = White_Material;
        }

        // Each detail stat is its base value plus per-level growth times levels past 1. Columns
        // start at 3 in both tables. Base 100 with growth 5 at level 4 gives 100 + 5*3 = 115.
        for (int i = 0; i < TempDetailData.Length; i++) {
            TempDetailData[i] = AManager.instance.HeroBasicStatData[HeroIndex, 3 + i];
            if (HeroLevel > 1)
                TempDetailData[i] += AManager.instance.HeroLevelUpStatData[HeroIndex, 3 + i] * (HeroLevel - 1);
        }

        NowHealth = (int)(AManager.instance.HeroClass[HeroIndex].Health);
        NowEnergy = (int)(AManager.instance.HeroClass[HeroIndex].Energy);
        NowHealth_Text.Text = NowHealth + "/";
        NowEnergy_Text.Text = NowEnergy + "/";

        // Only entries 0 to 5 and 8 to 10 are computed here; entries 6 and 7 keep whatever value
        // they already held.
        AManager.instance.PlayerStatArray[0] = HeroStatOperation_0(TempDetailData[0]);
        AManager.instance.PlayerStatArray[1] = HeroStatOperation_1(TempDetailData[1]);
        AManager.instance.PlayerStatArray[2] = HeroStatOperation_2(TempDetailData[2]);
        AManager.instance.PlayerStatArray[3] = HeroStatOperation_3(TempDetailData[3]);
        AManager.instance.PlayerStatArray[4] = HeroStatOperation_4(TempDetailData[4]);
        AManager.instance.PlayerStatArray[5] = HeroStatOperation_5(TempDetailData[5]);
        AManager.instance.PlayerStatArray[8] = HeroStatOperation_8(TempDetailData[8]);
        AManager.instance.PlayerStatArray[9] = HeroStatOperation_9(TempDetailData[9]);
        AManager.instance.PlayerStatArray[10] = HeroStatOperation_10(TempDetailData[10]);

        // First writes every entry as plain text, then the lines below rewrite the computed ones
        // with their units.
        for (int i = 0; i < AManager.instance.PlayerStatArray.Length; i++) {
            DetailInfoNum_Text[i].Text = AManager.instance.PlayerStatArray[i] + "";
        }

        // Aethena 용 Stat 등록
        float AthenaTemp = AManager.instance.PlayerStatArray[2];
        // The attack shown in slot 2 is the value after the hero's PlayerMoveCS adjusts it with
        // setAthenaPunishAttack; PlayerStatArray[2] itself keeps the unadjusted figure.
        AthenaTemp = GManagerCS.instance.getHeroTransform().gameObject.GetComponent<PlayerMoveCS>().setAthenaPunishAttack((int)AthenaTemp);
        
        DetailInfoNum_Text[0].Text = AManager.instance.PlayerStatArray[0] + "";
        DetailInfoNum_Text[1].Text = AManager.instance.PlayerStatArray[1] + "";
        DetailInfoNum_Text[2].Text = AthenaTemp + "";
        DetailInfoNum_Text[3].Text = AManager.instance.PlayerStatArray[3] + "";
        // Entries 4, 5 and 10 are percentages and are shown with a % sign.
        DetailInfoNum_Text[4].Text = AManager.instance.PlayerStatArray[4] + "%";
        DetailInfoNum_Text[5].Text = AManager.instance.PlayerStatArray[5] + "%";
        DetailInfoNum_Text[8].Text = AManager.instance.PlayerStatArray[8] + "";
        DetailInfoNum_Text[9].Text = AManager.instance.PlayerStatArray[9] + "";
        DetailInfoNum_Text[10].Text = AManager.instance.PlayerStatArray[10] + "%";
        
        ResistArrySetting();

        // With no stat points left, each plus slot shows only its static image and the button is
        // off; with points, the button and plus mark are on instead.
        for (int i = 0; i < StatPlus_Img.Length; i++) {
            if (TempStatPoint == 0) {
                StatPlus_Img[i].renderer.enabled = true;
                StatPlus_Button[i].gameObject.active = false;
                PlusImg[i].renderer.enabled = false;
            }
            else {
                StatPlus_Img[i].renderer.enabled = false;
                StatPlus_Button[i].gameObject.active = true;
                PlusImg[i].renderer.enabled = true;
            }
        }

        // Confirm and Cancel start as images with no working button, since nothing has been spent
        // yet.
        Confirm_Img.renderer.enabled = true;
        Confirm_Button.gameObject.active = false;

        Cancel_Img.renderer.enabled = true;
        Cancel_Button.gameObject.active = false;
    }

    /*---------------------------------------------------------------------------------------------------
       HeroImageSetting() :여기선 무조건 본인이 가진 영웅 코스튬의 갯수 만큼 이미지를 처음에 생성해 본다. 
                        이미지 생성 후 안보이는 곳에 세팅 
     * ------------------------------------------------------------------------------------------------*/
    private void HeroImageSetting() {
        int PlayHeroIndex = AManager.instance.GameSaveClass.PlayHeroIndex;

        // One model is made for every costume the hero has. Hero index 4 uses file names with an
        // e_ prefix, for example HeroDir + e_2, while the others use HeroDir + 2.
        for (int i = 0; i < AManager.instance.CostumeMaxNum[PlayHeroIndex]; i++) {
            if(PlayHeroIndex == 4) {
                CostumeHeroChar[i] = Resources.Load(AManager.instance.HeroDir[PlayHeroIndex] + "e_" + i) as GameObject;
            }
            else {
                CostumeHeroChar[i] = Resources.Load(AManager.instance.HeroDir[PlayHeroIndex] + i) as GameObject;
            }
            // The loaded prefab is replaced by its instance in the same array slot, so
            // CostumeHeroChar ends up holding scene objects that HeroImageReset can destroy.
            CostumeHeroChar[i] = Instantiate(CostumeHeroChar[i]) as GameObject;
            CostumeHeroChar[i].transform.parent = MainParentOB.transform;
            // Models are turned 180 degrees about Y and loop the Idle_01 clip; AlwaysAnimate keeps
            // them animating even when off view.
            CostumeHeroChar[i].transform.rotation = Quaternion.Euler(0f, 180f, 0f);

            CostumeHeroChar[i].animation.cullingType = AnimationCullingType.AlwaysAnimate;
            CostumeHeroChar[i].animation.wrapMode = WrapMode.Loop;
            CostumeHeroChar[i].animation.Play("Idle_01");
        }
    }

    /// <summary>
    /// Coroutine that loads one costume model from an asset bundle URL and places it out of view in
    /// CostumeHeroChar[costumeindex]. The download must finish before the model exists.
    /// </summary>
    private IEnumerator WWWHeroImageSetting(int costumeindex ) {
        Object temobj = null;

        string HeroURL = "";
        int index = AManager.instance.GameSaveClass.PlayHeroIndex;

        if (index == 4) {
            HeroURL = AManager.instance.getAssetBundleURL() + AManager.instance.HeroDir[index] + "e_" + costumeindex + ".unity3d";
        }
        else {
            HeroURL = AManager.instance.getAssetBundleURL() + AManager.instance.HeroDir[index] + costumeindex + ".unity3d";
        }
        WWW download = new WWW(HeroURL);
        yield return download;
        AssetBundle bundle = download.assetBundle;
        // If no bundle comes back, the same model is loaded from Resources with the same e_ rule
        // for hero 4, so the costume is still created.
        if (bundle == null) {
            temobj = Resources.Load(AManager.instance.HeroDir[index] + (index == 4 ? "e_" : "") + costumeindex);
        }
        else if (index == 4) {
            temobj = bundle.Load("e_" + costumeindex);
        }
        else {
            temobj = bundle.Load("" + costumeindex);
        }
        if (download != null) {
            // Unload(false) frees the bundle but keeps the loaded object, which is still needed
            // for Instantiate below.
            if (bundle != null) download.assetBundle.Unload(false);
            download.Dispose();
            download = null;
        }

        CostumeHeroChar[costumeindex] = Instantiate(temobj) as GameObject;
        CostumeHeroChar[costumeindex].transform.parent = MainParentOB.transform;
        CostumeHeroChar[costumeindex].transform.rotation = Quaternion.Euler(0f, 180f, 0f);

        CostumeHeroChar[costumeindex].animation.cullingType = AnimationCullingType.AlwaysAnimate;
        CostumeHeroChar[costumeindex].animation.wrapMode = WrapMode.Loop;
        CostumeHeroChar[costumeindex].animation.Play("Idle_01");

        // The new model is parked at (1000, -1000, 0) locally, out of view, until the open code
        // moves the equipped one into place.
        CostumeHeroChar[costumeindex].transform.localPosition = new Vector3(1000f, -1000f, 0f);
    }

    /*---------------------------------------------------------------------------------------------------
        HeroImageReset() : UIPlay 이미지 원상 유지 
     * ------------------------------------------------------------------------------------------------*/
    private void HeroImageReset() {
        // Models are destroyed and unused assets freed only when asset bundles are off; with
        // bundles, the created models stay in CostumeHeroChar.
        if (!AManager.instance.isAssetBundles) {
            for (int i = 0; i < CostumeHeroChar.Length; i++) {
                Destroy(CostumeHeroChar[i]);
            }
            Resources.UnloadUnusedAssets();
        }
    }

    /*---------------------------------------------------------------------------------------------------
        initHeroDataSetting()  : 시작시 캐릭터 초기화 시키기 
     * ------------------------------------------------------------------------------------------------*/
    public void initHeroDataSetting() {
        int HeroIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
        int HeroLevel = AManager.instance.HeroClass[HeroIndex].Level;

        for (int i = 0; i < StatNum_Text.Length; i++) {
            TempMainStat[i] = AManager.instance.HeroClass[HeroIndex].MainStat[i];
        }

        for (int i = 0; i < TempDetailData.Length; i++) {
            TempDetailData[i] = AManager.instance.HeroBasicStatData[HeroIndex, 3 + i];
            if (HeroLevel > 1)
                TempDetailData[i] += AManager.instance.HeroLevelUpStatData[HeroIndex, 3 + i] * (HeroLevel - 1);
        }

        AManager.instance.PlayerStatArray[0] = HeroStatOperation_0(TempDetailData[0]);
        AManager.instance.PlayerStatArray[1] = HeroStatOperation_1(TempDetailData[1]);
        AManager.instance.PlayerStatArray[2] = HeroStatOperation_2(TempDetailData[2]);
        AManager.instance.PlayerStatArray[3] = HeroStatOperation_3(TempDetailData[3]);
        AManager.instance.PlayerStatArray[4] = HeroStatOperation_4(TempDetailData[4]);
        AManager.instance.PlayerStatArray[5] = HeroStatOperation_5(TempDetailData[5]);
        AManager.instance.PlayerStatArray[8] = HeroStatOperation_8(TempDetailData[8]);
        AManager.instance.PlayerStatArray[9] = HeroStatOperation_9(TempDetailData[9]);
        AManager.instance.PlayerStatArray[10] = HeroStatOperation_10(TempDetailData[10]);

        ResistArrySetting();
    }

    private void CostumeDataSetting() {
        CostumeLeft_Button.gameObject.active = true;
        CostumeRight_Button.gameObject.active = true;

        // Both arrows start active, and one is turned off at either end of the costume list: right
        // at the last costume, left at costume 0.
        if (CostumeNowIndex == AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex] - 1 ) {
            CostumeRight_Button.gameObject.active = false;
        }
        else if (CostumeNowIndex == 0) {
            CostumeLeft_Button.gameObject.active = false;
        }

        CostumeName_Text.Text = HeroCostumeName[AManager.instance.GameSaveClass.PlayHeroIndex, CostumeNowIndex];
        CostumeStatName_Text[0].Text = HeroCostumeStat[AManager.instance.GameSaveClass.PlayHeroIndex, CostumeNowIndex, 0];
        CostumeStatName_Text[1].Text = HeroCostumeStat[AManager.instance.GameSaveClass.PlayHeroIndex, CostumeNowIndex, 1];

        CostumeStatNum_Text[0].Text = "+" + HeroCostumeStatNum[AManager.instance.GameSaveClass.PlayHeroIndex, CostumeNowIndex, 0];
        // A second stat number of -1 means the costume has only one stat, so its number is left
        // blank.
        if (HeroCostumeStatNum[AManager.instance.GameSaveClass.PlayHeroIndex, CostumeNowIndex, 1] == -1)
            CostumeStatNum_Text[1].Text = "";
        else
            CostumeStatNum_Text[1].Text = "+" + HeroCostumeStatNum[AManager.instance.GameSaveClass.PlayHeroIndex, CostumeNowIndex, 1];

        // Any stat other than Attack, Defense or a blank name is a percentage and gets a % after
        // its number.
        if (!CostumeStatName_Text[0].Text.Equals("Attack") && !CostumeStatName_Text[0].Text.Equals("Defense") && !CostumeStatName_Text[0].Text.Equals(""))
            CostumeStatNum_Text[0].Text += "%";
        if (!CostumeStatName_Text[1].Text.Equals("Attack") && !CostumeStatName_Text[1].Text.Equals("Defense") && !CostumeStatName_Text[1].Text.Equals(""))
            CostumeStatNum_Text[1].Text += "%";

        // The price and its backing show only while the current costume is locked; owned costumes
        // show no price.
        if (!AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex].CostumeUnlock[CostumeNowIndex]) {
            CostumePrice_Text.Text = "" + HeroCostumePrice[AManager.instance.GameSaveClass.PlayHeroIndex, CostumeNowIndex];
            CostumeStatBG_Img.renderer.enabled = true;
        }
        else {
            CostumePrice_Text.Text = "";
            CostumeStatBG_Img.renderer.enabled = false;
        }

        // Every costume part found earlier is recolored: owned costumes take their saved full
        // brightness, locked ones are darkened to 0.15 grey. Parts never found are skipped.
        for (int j = 0; j < AManager.instance.CostumeMaxNum[AManager.instance.GameSaveClass.PlayHeroIndex]; j++) {
            for (int k = 0; k < 7; k++) {
                if (CostumeHeroTransform[j, k] != null) {
                    if (AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex].CostumeUnlock[j]) {
                        CostumeHeroTransform[j, k].renderer.material.color = new Color(CostumeHeroMaxColor[j], CostumeHeroMaxColor[j], CostumeHeroMaxColor[j]);
                    }
                    else {
                        CostumeHeroTransform[j, k].renderer.material.color = new Color(0.15f, 0.15f, 0.15f);
                    }
                }
            }
        }
    }
}
