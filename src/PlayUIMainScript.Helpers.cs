/*
 * Works out the playing hero's derived stats, sets its resist values, runs the power-point
 * purchase popup, resets the hero, detects double clicks and loads help and card textures. Each
 * stat method reads AManager.instance.GameSaveClass.PlayHeroIndex and adds bonuses from the
 * support cards in that hero's slots, its costume and its passive skill levels. The
 * SupportCardStatIndex, SupportCardStatData, HeroCostumeStatIndex, HeroCostumeStatNum and
 * PassiveSkillLevelStat tables are indexed directly, so they must cover every slotted card,
 * costume and skill level. Button handling depends on the HeroInfo_State value that is shared
 * across the class.
 */
using UnityEngine;
using System.Collections;

public partial class PlayUIMainScript : MonoBehaviour
{
	/// <summary>
	/// Adds the summed bonus as a percentage, then keeps one decimal and rounds to a whole number.
	/// Example: BasicPoint 40 with AddRate 15 gives 40+6=46, floors to 46.0 and rounds to 46.
	/// </summary>
	float HeroStatOperation_8(float BasicPoint)
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		float AddRate=0;
		AddRate+=SupportCardSlotStatData(HeroIndex,8);
		if(HeroIndex==0)
			AddRate+=PassiveSkillStatData(HeroIndex,5,1);
		else if(HeroIndex==2)
			AddRate+=PassiveSkillStatData(HeroIndex,2,1);
		BasicPoint+=BasicPoint*AddRate/100;
		// Multiplying by 10, flooring and scaling back cuts the value to one decimal without
		// rounding, so 46.37 becomes 46.3.
		BasicPoint=Mathf.Floor(BasicPoint*10)*0.1f;
		// RoundOff then rounds half up to an integer, so this stat always comes back as a whole
		// number.
		BasicPoint=RoundOff(BasicPoint);
		return BasicPoint;
	}
	
	/// <summary>
	/// Before the percentage bonus, this adds half of TempMainStat[2] plus the Demeter bonus.
	/// Example: BasicPoint 10, TempMainStat[2] 20, Demeter 4 gives 10+12=22; an AddRate of 10 makes
	/// 24.2, which rounds to 24.
	/// </summary>
	float HeroStatOperation_9(float BasicPoint)
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		float AddRate=0;
		float DemeterPoint=getAuthrityOfDemeter();
		BasicPoint+=(TempMainStat[2]+DemeterPoint)/2;
		AddRate+=SupportCardSlotStatData(HeroIndex,9);
		if(HeroIndex==2)
			AddRate+=PassiveSkillStatData(HeroIndex,2,1);
		else if(HeroIndex==3)
			AddRate+=PassiveSkillStatData(HeroIndex,1,1);
		BasicPoint+=BasicPoint*AddRate/100;
		BasicPoint=Mathf.Floor(BasicPoint*10)*0.1f;
		BasicPoint=RoundOff(BasicPoint);
		return BasicPoint;
	}
	
	/// <summary>
	/// Here the bonuses are added as flat points, not percentages. The result keeps one decimal, is
	/// capped at 50 and is not rounded to an integer.
	/// </summary>
	float HeroStatOperation_10(float BasicPoint)
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		BasicPoint+=SupportCardSlotStatData(HeroIndex,10);
		if(HeroIndex==0)
			BasicPoint+=PassiveSkillStatData(HeroIndex,3,2);
		else if(HeroIndex==2)
			BasicPoint+=PassiveSkillStatData(HeroIndex,4,2);
		else if(HeroIndex==3)
			BasicPoint+=PassiveSkillStatData(HeroIndex,6,1);
		BasicPoint=Mathf.Floor(BasicPoint*10)*0.1f;
		BasicPoint=Mathf.Min(BasicPoint,50);
		return BasicPoint;
	}
	
	/// <summary>
	/// Each card has two stat columns. Because of the else-if, a card counts at most once per Kind.
	/// Card levels are 1-based, so each slotted card's level must be at least 1.
	/// </summary>
	float SupportCardSlotStatData(int HeroIndex,int Kind)
	{
		float StatSum=0;
		for(int i=0;i<AManager.instance.HeroClass[HeroIndex].SupportCardSlot.Length;i++) {
			int CardIndex=AManager.instance.HeroClass[HeroIndex].SupportCardSlot[i];
			// A negative slot value marks an empty slot.
			if(CardIndex>=0) {
				if(SupportCardStatIndex[CardIndex,0]==Kind)
					StatSum+=SupportCardStatData[CardIndex,0,AManager.instance.SupportCardClass.SupportCardLevel[CardIndex]-1];
				else if(SupportCardStatIndex[CardIndex,1]==Kind)
					StatSum+=SupportCardStatData[CardIndex,1,AManager.instance.SupportCardClass.SupportCardLevel[CardIndex]-1];
			}
		}
		// The costume is read from the playing hero while the tables are indexed by HeroIndex;
		// every caller in this file passes PlayHeroIndex.
		int CostumeIndex=AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex].NowCostume;
		if(HeroCostumeStatIndex[HeroIndex,CostumeIndex,0]==Kind)
			StatSum+=HeroCostumeStatNum[HeroIndex,CostumeIndex,0];
		else if(HeroCostumeStatIndex[HeroIndex,CostumeIndex,1]==Kind)
			StatSum+=HeroCostumeStatNum[HeroIndex,CostumeIndex,1];
		return StatSum;
	}
	
	/// <summary>
	/// Takes 1-based skill and column numbers. Each passive skill owns two rows, so (5,1) reads row
	/// 8. A skill level of 0 or -1 yields 0.
	/// </summary>
	float PassiveSkillStatData(int HeroIndex,int SkillIndex_0,int SkillIndex_1)
	{
		SkillIndex_0--;
		SkillIndex_1--;
		if(AManager.instance.HeroClass[HeroIndex].PassiveSkillLevel[SkillIndex_0]>0)
			return PassiveSkillLevelStat[HeroIndex,SkillIndex_0*2+SkillIndex_1,AManager.instance.HeroClass[HeroIndex].PassiveSkillLevel[SkillIndex_0]-1];
		return 0;
	}
	
	/// <summary>
	/// Rounds half up for non-negative values: 2.5 becomes 3 and 2.49 becomes 2. The int cast
	/// truncates toward zero.
	/// </summary>
	float RoundOff(float RoundOff_Num)
	{
		if(RoundOff_Num-(int)RoundOff_Num>=0.5f)
			RoundOff_Num++;
		RoundOff_Num=(int)RoundOff_Num;
		return RoundOff_Num;
	}
	
	/// <summary>
	/// Rebuilds the resist array from scratch. It zeroes the array, then adds every slotted card
	/// whose stat kind is 11, 12 or 13. The costume is not counted here.
	/// </summary>
	void ResistArrySetting()
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		for(int i=0;i<AManager.instance.PlayerResistArry.Length;i++)
			AManager.instance.PlayerResistArry[i]=0;
		for(int i=0;i<AManager.instance.HeroClass[HeroIndex].SupportCardSlot.Length;i++) {
			int CardIndex=AManager.instance.HeroClass[HeroIndex].SupportCardSlot[i];
			if(CardIndex>=0) {
				// Stat kind 11+j feeds resist slot j, so kinds 11 to 13 map to slots 0 to 2.
				for(int j=0;j<3;j++) {
					if(SupportCardStatIndex[CardIndex,0]==11+j)
						AManager.instance.PlayerResistArry[j]+=SupportCardStatData[CardIndex,0,AManager.instance.SupportCardClass.SupportCardLevel[CardIndex]-1];
					else if(SupportCardStatIndex[CardIndex,1]==11+j)
						AManager.instance.PlayerResistArry[j]+=SupportCardStatData[CardIndex,1,AManager.instance.SupportCardClass.SupportCardLevel[CardIndex]-1];
				}
			}
		}
	}
	
	/// <summary>
	/// Returns true when the button was consumed by the popup. It always returns false in beta.
	/// States: below 100 is the hero screen, 100 is the PP list, 105 the confirm popup, 103 the
	/// network popup and 110 the wait after sending.
	/// </summary>
	bool PowerPointButtonOperation(string ButtonResult)
	{
		if(AManager.instance.isBeta)
			return false;
		if(HeroInfo_State<100) {
			if(ButtonResult.Equals("3_Buy_Button")) {
				SoundEFF3.instance.Play(5);
				// The current state is saved so that Exit can return to it.
				PowerPoint_BeforeState=HeroInfo_State;
				PowerPointPopup_Panel.BringIn();
				bool isConnected=myNetwork.Connect("203.0.113.10",AManager.instance.PORT_LOGIN);
				// On a failed connect or send, the connection is shut if it is open and the state
				// falls to 100, so the PP list is still shown. On success the state becomes 110
				// and NetStartTime is recorded.
				if(!isConnected) {
					if(myNetwork.isConnect()==1)
						myNetwork.Shutdown("end");
					HeroInfo_State=100;
				}
				else {
					bool isSent=myNetwork.send_PP(AManager.instance.GameSaveClass.PowerPoint);
					if(!isSent) {
						if(myNetwork.isConnect()==1)
							myNetwork.Shutdown("end");
						HeroInfo_State=100;
					}
					else {
						NetStartTime=Time.time;
						HeroInfo_State=110;
					}
				}
			}
		}
		else if(HeroInfo_State==100) {
			if(ButtonResult.Equals("Exit_Button")) {
				SoundEFF3.instance.Play(5);
				HeroInfo_State=PowerPoint_BeforeState;
				PowerPointPopup_Panel.Dismiss();
			}
			for(int i=0;i<List_Button.Length;i++) {
				// Button names are 1-based, so "1_List_Button" selects PurchaceNumber 0.
				if(ButtonResult.Equals((i+1)+"_List_Button")) {
					SoundEFF3.instance.Play(5);
					// The purchase flags are cleared so the result of this attempt starts from a
					// known state.
					AManager.instance.isPurchace=false;
					AManager.instance.isPurchaceError=false;
					AManager.instance.isPurchaceCancel=false;
					AManager.instance.PurchaceNumber=i;
					HeroInfo_State=105;
					PPConfirm_Popup_Panel.BringIn();
					string PriceText=AManager.instance.getPurchaseText(i);
					// When KoreaCheck is 0 the note is in English. Otherwise it is in Korean, with
					// separate wording for market codes 3 and 4.
					if(AManager.instance.KoreaCheck==0)
						PPConfirm_Note_Text.Text="PP points cost $ "+PriceText+"";
					else if(AManager.instance.IndicatorMarketCode==3 || AManager.instance.IndicatorMarketCode==4)
						PPConfirm_Note_Text.Text="PP포인트 구매 시\n현금 "+PriceText+"이 결제됩니다(부가세별도)";
					else
						PPConfirm_Note_Text.Text="PP포인트 구매 시\n현금 "+PriceText+"이 결제됩니다(부가세포함)";
					break;
				}
			}
			// In state 100 every button is reported as handled, even when none matched.
			return true;
		}
		else if(HeroInfo_State==103) {
			if(ButtonResult.Equals("Exit_Button")) {
				HeroInfo_State=PowerPoint_BeforeState;
				NetPopup_Panel.Dismiss();
				return true;
			}
		}
		else if(HeroInfo_State==105) {
			if(ButtonResult.Equals("Exit_Button")) {
				HeroInfo_State=100;
				NetPopup_Panel.Dismiss();
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// A level of -1 means the skill is locked and 0 means it has no level. Each active skill owns
	/// four rows, so skillnum 1 with type 2 at level 3 reads row 6, column 2.
	/// </summary>
	public float getActiveSkillStat(int index,int skillnum,int type)
	{
		int SkillLevel=AManager.instance.HeroClass[index].ActiveSkillLevel[skillnum];
		if(SkillLevel==-1) {
			Debug.Log("아직 활성화 되지 않은 스킬");
			return 0;
		}
		if(SkillLevel==0)
			return 0;
		SkillLevel--;
		return ActiveSkillLevelStat[index,skillnum*4+type,SkillLevel];
	}
	
	/// <summary>
	/// Same lookup as the active version, but passive skills own two rows each and a locked skill
	/// is not logged.
	/// </summary>
	public float getPassiveSkillStat(int index,int skillnum,int type)
	{
		int SkillLevel=AManager.instance.HeroClass[index].PassiveSkillLevel[skillnum];
		if(SkillLevel==-1)
			return 0;
		if(SkillLevel==0)
			return 0;
		return PassiveSkillLevelStat[index,skillnum*2+type,SkillLevel-1];
	}
	
	void initDBClick()
	{
		// Starting at -1 means no real index matches the first click.
		nowClickIndex=-1;
		clickStartTime=Time.time;
	}
	
	/// <summary>
	/// Returns true when idx repeats within 0.5 s. A true result does not restart the timer, so a
	/// third quick click on the same index also counts.
	/// </summary>
	bool getDBClick(int idx)
	{
		if(idx==nowClickIndex && Time.time-clickStartTime<=0.5f)
			return true;
		nowClickIndex=idx;
		clickStartTime=Time.time;
		return false;
	}
	
	/// <summary>
	/// Resets the playing hero. It restores the base main stats and locks all six skills, then
	/// leaves active skills 0 and 1 at level 1 in slots 0 and 1. It re-grants 1 stat and 1 skill
	/// point, plus 2 stat points and 1 skill point per level above 1: level 5 gives 9 and 5. The
	/// result is saved.
	/// </summary>
	void setPlayerReset()
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		Debug.Log("setPlayerReset() Hero index="+HeroIndex);
		for(int i=0;i<3;i++)
			AManager.instance.HeroClass[HeroIndex].MainStat[i]=(int)AManager.instance.HeroBasicStatData[HeroIndex,i];
		for(int i=0;i<6;i++) {
			AManager.instance.HeroClass[HeroIndex].ActiveSkillLevel[i]=-1;
			AManager.instance.HeroClass[HeroIndex].PassiveSkillLevel[i]=-1;
		}
		for(int i=0;i<5;i++)
			AManager.instance.HeroClass[HeroIndex].SkillSlot[i]=-1;
		AManager.instance.HeroClass[HeroIndex].ActiveSkillLevel[0]=1;
		AManager.instance.HeroClass[HeroIndex].ActiveSkillLevel[1]=1;
		AManager.instance.HeroClass[HeroIndex].SkillSlot[0]=0;
		AManager.instance.HeroClass[HeroIndex].SkillSlot[1]=1;
		initHeroDataSetting();
		for(int i=0;i<6;i++) {
			AManager.instance.HeroClass[HeroIndex].ActiveSkillMaxTime[i]=2;
			AManager.instance.HeroClass[HeroIndex].ActiveSkillCoolTime[i]=2;
		}
		AManager.instance.HeroClass[HeroIndex].StatPoint=1;
		AManager.instance.HeroClass[HeroIndex].SkillPoint=1;
		if(AManager.instance.HeroClass[HeroIndex].Level>1) {
			AManager.instance.HeroClass[HeroIndex].StatPoint+=(AManager.instance.HeroClass[HeroIndex].Level-1)*2;
			AManager.instance.HeroClass[HeroIndex].SkillPoint+=AManager.instance.HeroClass[HeroIndex].Level-1;
		}
		AManager.instance.FileSave();
	}
	
	/// <summary>
	/// Only hero 2 gets this bonus, read from passive skill 6, first column.
	/// </summary>
	float getAuthrityOfDemeter()
	{
		int HeroIndex=AManager.instance.GameSaveClass.PlayHeroIndex;
		float Stat=0;
		if(HeroIndex==2)
			Stat=PassiveSkillStatData(HeroIndex,6,1);
		return Stat;
	}
	
	IEnumerator WWWsetHelpImage(int imgNum)
	{
		WWW readHelp=new WWW(AManager.instance.getAssetBundleURL()+"/Help_Img/MainMenu_"+imgNum+".p");
		yield return readHelp;
		Help_Image.renderer.material.mainTexture=readHelp.texture;
		Help_Image.Setup(262.5f,175f,new Vector2(0,readHelp.texture.height-1),new Vector2(readHelp.texture.width,readHelp.texture.height));
		if(readHelp!=null) {
			readHelp.Dispose();
			readHelp=null;
		}
	}
	
	IEnumerator WWWsetMidCardImage()
	{
		// The file number is 200 plus the card index. The large version uses 300 and writes into
		// the same sprite, with a different size, position and a 90° rotation.
		WWW readCard=new WWW(AManager.instance.getAssetBundleURL()+"/M_Card/Support_"+(200+SupprotIconNowInex)+".p");
		yield return readCard;
		MiddleCard_SimpleImg.renderer.material.mainTexture=readCard.texture;
		MiddleCard_SimpleImg.Setup(62f,77f,new Vector2(0,readCard.texture.height-1),new Vector2(readCard.texture.width,readCard.texture.height));
		MiddleCard_SimpleImg.transform.localPosition=new Vector3(77.5f,12.9f,-3f);
		MiddleCard_SimpleImg.transform.rotation=Quaternion.Euler(0,0,0);
		if(readCard!=null) {
			readCard.Dispose();
			readCard=null;
		}
		// Run after the texture is swapped so the previous one can be released.
		Resources.UnloadUnusedAssets();
	}
	
	IEnumerator WWWsetLargeCardImage()
	{
		WWW readCard=new WWW(AManager.instance.getAssetBundleURL()+"/L_Card/Support_"+(300+SupprotIconNowInex)+".p");
		yield return readCard;
		MiddleCard_SimpleImg.renderer.material.mainTexture=readCard.texture;
		MiddleCard_SimpleImg.Setup(201f,320f,new Vector2(0,readCard.texture.height-1),new Vector2(readCard.texture.width,readCard.texture.height));
		MiddleCard_SimpleImg.transform.localPosition=new Vector3(0,0,-10f);
		MiddleCard_SimpleImg.transform.rotation=Quaternion.Euler(0,0,90f);
		if(readCard!=null) {
			readCard.Dispose();
			readCard=null;
		}
	}
}
