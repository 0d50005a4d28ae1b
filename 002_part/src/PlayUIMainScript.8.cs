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

	void SkillInfoUISetting(int index, int kind)
	{
	}

	void SupportCardDataSetting()
	{
	}
}
