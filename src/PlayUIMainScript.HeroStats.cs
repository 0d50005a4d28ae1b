using UnityEngine;

public partial class PlayUIMainScript : MonoBehaviour
{
	/// <summary>
	/// Max Health: support cards and costume (kind 0) and the health passives raise it by percent.
	/// </summary>
	float HeroStatOperation_0(float BasicPoint)
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		float AddRate=0;
		AddRate+=SupportCardSlotStatData(HeroIndex,0);
		if(HeroIndex==0)
			AddRate+=PassiveSkillStatData(HeroIndex,2,1);
		else if(HeroIndex==2)
			AddRate+=PassiveSkillStatData(HeroIndex,1,2);
		BasicPoint+=BasicPoint*AddRate/100;
		BasicPoint=Mathf.Floor(BasicPoint*10)*0.1f;
		BasicPoint=RoundOff(BasicPoint);
		return BasicPoint;
	}

	/// <summary>
	/// Max Energy: twice main stat 2 plus the Demeter bonus, then the percent bonuses (kind 1).
	/// </summary>
	float HeroStatOperation_1(float BasicPoint)
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		float AddRate=0;
		BasicPoint+=(TempMainStat[2]+getAuthrityOfDemeter())*2;
		AddRate+=SupportCardSlotStatData(HeroIndex,1);
		if(HeroIndex==3)
			AddRate+=PassiveSkillStatData(HeroIndex,4,1);
		BasicPoint+=BasicPoint*AddRate/100;
		BasicPoint=Mathf.Floor(BasicPoint*10)*0.1f;
		BasicPoint=RoundOff(BasicPoint);
		return BasicPoint;
	}

	/// <summary>
	/// Attack: main stat 0 plus the Demeter bonus and the flat card and costume values (kind 2), then
	/// the percent passives; Batman and Green Lantern add a share of main stat 1 or 2.
	/// </summary>
	public float HeroStatOperation_2(float BasicPoint)
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		float DemeterPoint=getAuthrityOfDemeter();
		float AddRate=0;
		BasicPoint+=TempMainStat[0]+DemeterPoint;
		BasicPoint+=SupportCardSlotStatData(HeroIndex,2);
		if(HeroIndex==0)
			AddRate+=PassiveSkillStatData(HeroIndex,1,1);
		else if(HeroIndex==1)
			BasicPoint+=(TempMainStat[1]+DemeterPoint)*PassiveSkillStatData(HeroIndex,4,1)/100;
		else if(HeroIndex==3)
			BasicPoint+=(TempMainStat[2]+DemeterPoint)*PassiveSkillStatData(HeroIndex,3,1)/100;
		BasicPoint+=BasicPoint*AddRate/100;
		BasicPoint=Mathf.Floor(BasicPoint*10)*0.1f;
		BasicPoint=RoundOff(BasicPoint);
		return BasicPoint;
	}

	/// <summary>
	/// Defense: flat values only, from cards and costume (kind 3) and the defense passives.
	/// </summary>
	public float HeroStatOperation_3(float BasicPoint)
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		BasicPoint+=SupportCardSlotStatData(HeroIndex,3);
		if(HeroIndex==0)
			BasicPoint+=PassiveSkillStatData(HeroIndex,4,1);
		else if(HeroIndex==2)
			BasicPoint+=PassiveSkillStatData(HeroIndex,1,1);
		else if(HeroIndex==3)
			BasicPoint+=PassiveSkillStatData(HeroIndex,4,2);
		BasicPoint=Mathf.Floor(BasicPoint*10)*0.1f;
		BasicPoint=RoundOff(BasicPoint);
		return BasicPoint;
	}

	/// <summary>
	/// Critical Hit %: a tenth of main stat 1 plus the Demeter bonus, and flat percent bonuses (kind 4).
	/// </summary>
	float HeroStatOperation_4(float BasicPoint)
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		BasicPoint+=(TempMainStat[1]+getAuthrityOfDemeter())/10;
		BasicPoint+=SupportCardSlotStatData(HeroIndex,4);
		if(HeroIndex==0)
			BasicPoint+=PassiveSkillStatData(HeroIndex,5,2);
		else if(HeroIndex==1)
			BasicPoint+=PassiveSkillStatData(HeroIndex,1,1);
		else if(HeroIndex==2)
			BasicPoint+=PassiveSkillStatData(HeroIndex,5,1);
		else if(HeroIndex==4)
			BasicPoint+=PassiveSkillStatData(HeroIndex,2,1);
		BasicPoint=Mathf.Floor(BasicPoint*10)*0.1f;
		return BasicPoint;
	}

	/// <summary>
	/// Critical Damage %: a fifth of main stat 1 plus the Demeter bonus, and flat percent bonuses
	/// (kind 5).
	/// </summary>
	float HeroStatOperation_5(float BasicPoint)
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		BasicPoint+=(TempMainStat[1]+getAuthrityOfDemeter())/5;
		BasicPoint+=SupportCardSlotStatData(HeroIndex,5);
		if(HeroIndex==1)
			BasicPoint+=PassiveSkillStatData(HeroIndex,6,1);
		else if(HeroIndex==2)
			BasicPoint+=PassiveSkillStatData(HeroIndex,5,2);
		BasicPoint=Mathf.Floor(BasicPoint*10)*0.1f;
		return BasicPoint;
	}

	/// <summary>
	/// Shows the picked skill of the playing hero (kind 0 active, 1 passive; index its place 0..5):
	/// its name, its level now and the next level, each with its text and values from the skill
	/// tables. A locked skill tells the hero level it opens at and previews level 1; at level 5
	/// there is no next level. Upgrade is live only for an open skill below level 5 while a skill
	/// point is left.
	/// </summary>
	void SkillInfoUISetting(int index, int kind)
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		int Lang=AManager.instance.KoreaCheck;
		int Row=HeroIndex*6+index;
		int SkillLevel;
		if(kind==0)
			SkillLevel=AManager.instance.HeroClass[HeroIndex].ActiveSkillLevel[index];
		else
			SkillLevel=AManager.instance.HeroClass[HeroIndex].PassiveSkillLevel[index];

		SkillName_Text.renderer.enabled=true;
		if(kind==0)
			SkillName_Text.Text=ActiveSkillName[Row,Lang];
		else
			SkillName_Text.Text=PassiveSkillName[Row,Lang];

		SkillNowLevelBG_Img.renderer.enabled=true;
		SkillNowLevel_Text.renderer.enabled=true;
		if(SkillLevel==-1) {
			if(Lang==0)
				SkillNowLevel_Text.Text="Opens at Lv."+SkillLevelOpen[kind,Row];
			else
				SkillNowLevel_Text.Text="Lv."+SkillLevelOpen[kind,Row]+" 오픈";
		}
		else
			SkillNowLevel_Text.Text="Lv."+SkillLevel;
		SkillInfoTextSetting(SkillNowInfo_Text,HeroIndex,index,kind,SkillLevel);

		bool HasNext=SkillLevel<5;
		int NextLevel=Mathf.Max(SkillLevel+1,1);
		SkillNextLevelText_Img.renderer.enabled=HasNext;
		SkillNextLevelBG_Img.renderer.enabled=HasNext;
		SkillNextLevel_Text.renderer.enabled=HasNext;
		SkillNextLevel_Text.Text=HasNext ? "Lv."+NextLevel : "";
		SkillInfoTextSetting(SkillNextInfo_Text,HeroIndex,index,kind,HasNext ? NextLevel : 0);

		bool CanUpgrade=SkillLevel>-1 && SkillLevel<5 && AManager.instance.HeroClass[HeroIndex].SkillPoint>0;
		Upgrade_Button.gameObject.active=CanUpgrade;
		Upgrade_Img.renderer.enabled=!CanUpgrade;
		Upgrade_Bling_Img.renderer.enabled=CanUpgrade;
	}

	/// <summary>
	/// Fills one skill info block at a level from 1 to 5 (below 1 it is emptied): 0 the stat names
	/// and 1 their values after them (an active skill's energy use and cooldown), 2 the skill's
	/// text with its values put between the fragments.
	/// </summary>
	void SkillInfoTextSetting(SpriteText[] Info,int HeroIndex,int index,int kind,int SkillLevel)
	{
		for(int i=0;i<Info.Length;i++)
			Info[i].Text="";
		if(SkillLevel<1)
			return;
		int Lang=AManager.instance.KoreaCheck;
		int Row=HeroIndex*6+index;
		string[,] SkillText;
		float Value_0, Value_1;
		if(kind==0) {
			SkillText=Lang==0 ? ActiveSkillEngText : ActiveSkillText;
			Value_0=ActiveSkillLevelStat[HeroIndex,index*4,SkillLevel-1];
			Value_1=ActiveSkillLevelStat[HeroIndex,index*4+1,SkillLevel-1];
			if(Lang==0) {
				Info[0].Text="Use Energy\nCooldown";
				Info[1].Text=ActiveSkillLevelStat[HeroIndex,index*4+2,SkillLevel-1]+"\n"+ActiveSkillLevelStat[HeroIndex,index*4+3,SkillLevel-1]+" sec";
			}
			else {
				Info[0].Text="Energy 소모\nCooldown";
				Info[1].Text=ActiveSkillLevelStat[HeroIndex,index*4+2,SkillLevel-1]+"\n"+ActiveSkillLevelStat[HeroIndex,index*4+3,SkillLevel-1]+"초";
			}
		}
		else {
			SkillText=Lang==0 ? PassiveSkillEngText : PassiveSkillText;
			Value_0=PassiveSkillLevelStat[HeroIndex,index*2,SkillLevel-1];
			Value_1=PassiveSkillLevelStat[HeroIndex,index*2+1,SkillLevel-1];
		}
		Info[2].Text=SkillText[Row,0]+Value_0+SkillText[Row,1];
		if(!SkillText[Row,2].Equals(string.Empty))
			Info[2].Text+=Value_1+SkillText[Row,2];
	}

	/// <summary>
	/// Shows the picked support card (SupprotIconNowInex): its name, its level and two stats at that
	/// level, and its picture in the small size. A card only unlocked (1) offers hiring for its price
	/// with a note that it is not hired; an owned card (2) below level 5 offers the next level for
	/// its price.
	/// </summary>
	void SupportCardDataSetting()
	{
		int CardIndex=SupprotIconNowInex;
		int Lang=AManager.instance.KoreaCheck;
		int CardUnlock=AManager.instance.SupportCardClass.SupportCardUnlock[CardIndex];
		int CardLevel=AManager.instance.SupportCardClass.SupportCardLevel[CardIndex];

		if(Lang==0)
			CardName_Text.Text="Hero Card "+(CardIndex+1);
		else
			CardName_Text.Text="Hero 카드 "+(CardIndex+1);
		for(int i=0;i<2;i++) {
			// Names first, then their values, as in the level-up preview; only Attack and Defense
			// are not percent.
			CardStatName_Text[i].Text=SupportCardStat[CardIndex,i];
			int StatValue=SupportCardStatData[CardIndex,i,CardLevel-1];
			if(StatValue==0)
				CardStatName_Text[i+2].Text="";
			else {
				CardStatName_Text[i+2].Text="+"+StatValue;
				if(!CardStatName_Text[i].Text.Equals("Attack") && !CardStatName_Text[i].Text.Equals("Defense") && !CardStatName_Text[i].Text.Equals(""))
					CardStatName_Text[i+2].Text+="%";
			}
		}

		if(CardUnlock==2) {
			LevelBG_Img.renderer.enabled=true;
			SupportLevelNum_Text.Text=""+CardLevel;
		}
		else {
			LevelBG_Img.renderer.enabled=false;
			SupportLevelNum_Text.Text="";
		}

		// Hiring
		bool CanHire=CardUnlock==1;
		Assemble_Button.gameObject.active=CanHire;
		AssemblePriceBG_Img.renderer.enabled=CanHire;
		AssemblePrice_Text.renderer.enabled=CanHire;
		AssemblePrice_Text.Text=CanHire ? ""+SupportCardPrice[CardIndex] : "";
		MiddleCardNoteBG_Img.renderer.enabled=CanHire;
		MiddleCardNote_Text.renderer.enabled=CanHire;
		if(Lang==0)
			MiddleCardNote_Text.Text=CanHire ? "Not hired" : "";
		else
			MiddleCardNote_Text.Text=CanHire ? "미편성" : "";

		// Level up
		bool CanLevelUp=CardUnlock==2 && CardLevel<5;
		MiddleCardPlus_Button.gameObject.active=CanLevelUp;
		MiddleCardPlus_Img.renderer.enabled=CanLevelUp;
		MiddleCardPlusPrice_Text.renderer.enabled=CanLevelUp;
		MiddleCardPlusPrice_Text.Text=CanLevelUp ? ""+SupportPlusPrice[CardIndex,CardLevel] : "";

		// The picture starts small; 12_MiddleCard_Button switches it to the large one and back.
		MiddleCard_Button.gameObject.active=true;
		MiddleCardBG_Img.renderer.enabled=true;
		MiddleCard_SimpleImg.renderer.enabled=true;
		Magnifier_Img.renderer.enabled=true;
		if(!AManager.instance.isAssetBundles) {
			Texture CardTexture=Resources.Load("Zero_UI/M_Card/Support_"+(200+CardIndex)) as Texture;
			MiddleCard_SimpleImg.renderer.material.mainTexture=CardTexture;
			MiddleCard_SimpleImg.Setup(62f,77f,new Vector2(0,CardTexture.height-1),new Vector2(CardTexture.width,CardTexture.height));
			MiddleCard_SimpleImg.transform.localPosition=new Vector3(77.5f,12.9f,-3);
			MiddleCard_SimpleImg.transform.rotation=Quaternion.Euler(0,0,0);
			Resources.UnloadUnusedAssets();
		}
		else
			StartCoroutine(WWWsetMidCardImage());
		MiddleCard_Button.transform.localPosition=new Vector3(79f,11.5f,-2);
		MiddleCard_Button.SetSize(80f,85f);
	}
}
