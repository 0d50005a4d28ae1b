/*
 * Applies the hits of a secondary effect piece. setSubObject and then setSubHitData must run
 * before any trigger contact, because setCrash reads the clock, windows and hit records they set.
 * Entering and staying contacts both run setCrash, which checks each window open at the current
 * age, damages item boxes, monsters or players once per window record, and reports monster hits to
 * the UI and the hero. EffectType picks the hit anchor: 0 gives none, 1 this object's pose, 2 the
 * stored parent's pose. A type 1 piece destroys itself after one new monster or player contact.
 */
using UnityEngine;

public class EffectSubMoveCS : MonoBehaviour {
	float EF_StartTime = 0;																				//이펙트가 켜진 시간
	int EffectType = 0;																					//이펙트 타입 0-부모로부터 1-효과원 자신 2-효과원 부모 
	int HitDamage = 0;																					//데미지
	
	float[] CrashStartTime;																				//타격받는 시작 시간
	float[] CrashEndTime;																				//타격받는 종료 시간
	
	float[] HitLength;																					//피격 성공시 띄워지는 길이
	
	int[] AttackType;																					//공격 타입
	
	int[] EF_HitPlayerID;																				//적중당한 플레이어 ID
	int[] EF_HitItemBoxID;																				//적중당한 아이템 박스 ID
	int[,] EF_HitMonsterID;																				//적중당한 몬스터 ID

	bool isPlayerAttack = false;																		//몬스터인지 아닌지
	bool isCritical = false;
	
	Transform ParentTransform;																		//부모 객체
	Transform EffectSubTransform;																		//효과원
	GameObject EffectSubGameObject;																	//이펙트 객체
	
	/// <summary>
	/// Starts the age clock, so window times are seconds after this call.
	/// </summary>
	public void setSubObject(int EF_Type, bool isPlayer, Transform temTr) {
		EF_StartTime = Time.time;
		EffectType = EF_Type;
		isPlayerAttack = isPlayer;
		ParentTransform = temTr;
	}
	/// <summary>
	/// Replaces the windows and allocates new hit records sized to startTime. endTime, temhitLength
	/// and temattackType must be at least as long, because setCrash reads them at the same index.
	/// </summary>
	public void setSubHitData(float[] startTime, float[] endTime, float[] temhitLength, int[] temattackType, int temdamage, bool cri) {
		CrashStartTime = startTime;
		CrashEndTime = endTime;
		HitLength = temhitLength;
		AttackType = temattackType;
		HitDamage = temdamage;
		isCritical = cri;
		
		// Row i holds the monster IDs already hit in window i; 0 marks a free slot, and an
		// eleventh ID is not recorded.
		EF_HitMonsterID = new int[CrashStartTime.Length, 10];		
		EF_HitPlayerID= new int[CrashStartTime.Length];
		EF_HitItemBoxID= new int[CrashStartTime.Length];
		
		for (int i = 0; i < CrashStartTime.Length; i++) {
			EF_HitPlayerID[i] = 0;	
			EF_HitItemBoxID[i] = 0;
			
			for (int j = 0; j < 10; j++) {
				EF_HitMonsterID[i, j] = 0;	
			}
		}
	}
	
	void OnTriggerEnter(Collider other) {
		setCrash(other);		
	}
	
	void OnTriggerStay(Collider other) {
		setCrash(other);
	}

	/// <summary>
	/// Window i counts when start &lt;= age &lt;= end: a [0.2, 0.4] window is open at age 0.4 but
	/// not at 0.41.
	/// </summary>
	void setCrash(Collider other) {
		float nowTime = Time.time - EF_StartTime;
		
		for (int i = 0; i < CrashStartTime.Length; i++) {
			if (nowTime >= CrashStartTime[i] && nowTime <= CrashEndTime[i]) {
				if (isPlayerAttack) {
                    if (other.gameObject.tag == "ItemBox") {
						// One flag per window, not per box, and the return also skips any later
						// windows for this contact.
						if (EF_HitItemBoxID[i] != 0) {
							return;	
						}
						EF_HitItemBoxID[i] = 1;
						
						BoxMoveCS boxMS = other.gameObject.transform.GetComponent<BoxMoveCS>();
						boxMS.setHit(this.transform, 10);
					} else if (other.gameObject.tag == "Monster") {
						MonsterMoveCS MMS = other.gameObject.transform.parent.GetComponent<MonsterMoveCS>();
						
						int temMonsterID = MMS.getMonsterID();
						bool isHitBefore = false;
						for (int k = 0; k < 10; k++) {
							if (EF_HitMonsterID[i, k] == temMonsterID) {
								isHitBefore = true;	
							}
						}
						// continue moves on to the next window, so the same monster can still be
						// hit in a later open window.
						if (isHitBefore) {
							continue;
						}
						
						for (int k = 0; k < 10; k++) {
							if (EF_HitMonsterID[i, k] == 0) {
								EF_HitMonsterID[i, k] = temMonsterID;
								break;	
							}
						}
						
						bool isHit = false;
						if (EffectType == 0) {
							isHit = MMS.setHit(false, Vector3.zero, Quaternion.identity, HitDamage, AttackType[i], HitLength[i], isCritical);
						} else if (EffectType == 1) {
							isHit = MMS.setHit(true, this.transform.position, this.transform.rotation, HitDamage, AttackType[i], HitLength[i], isCritical);
						} else if (EffectType == 2 && ParentTransform != null) {
							isHit = MMS.setHit(true, ParentTransform.position, ParentTransform.rotation, HitDamage, AttackType[i], HitLength[i], isCritical);
						}
						
						if (isHit) {
							int temPreHP = MMS.getMonsterPreHP();
							int temHP = MMS.getMonsterHP();
							int temMaxHP =MMS.getMonsterMaxHP();
									
							UIManagerCS tempUIManagerCS = GManagerCS.instance.getUIManager();								
							Transform tempHeroTransform = GManagerCS.instance.getHeroTransform();											
							PlayerMoveCS tempHeroMove = tempHeroTransform.GetComponent<PlayerMoveCS>();
							int tempHitCnt = tempHeroMove.setHitCnt();
									
							tempUIManagerCS.setMonsterHp(temPreHP, temHP, temMaxHP);
							tempUIManagerCS.setHit(tempHitCnt);
							tempHeroMove.setBatmanPassive_3(isCritical);
						}
						
						if (EffectType == 1) {
							Destroy(this.gameObject);	
						}
						
						// Critical is cleared after the first new monster contact, even when that
						// hit did not land.
						isCritical = false;
					}
				} else {
					if (other.gameObject.tag == "Player") {
						if (EF_HitPlayerID[i] != 0) {
							continue;	
						}
						// The window is marked before the controller lookup, so a contact without
						// a controller still uses up this window.
						EF_HitPlayerID[i] = 1;
						
						PlayerMoveCS PMS = other.gameObject.transform.parent.GetComponent<PlayerMoveCS>();
						if (PMS == null) {	
							Debug.Log("EffectMoveCS : PlaymoveCS script not found!");
							return;
						}
						
						if (EffectType == 0) {
							PMS.setHit(false, Vector3.zero, Quaternion.identity, HitDamage, AttackType[i], HitLength[i]);
						} else if (EffectType == 1) {
							PMS.setHit(true, this.transform.position, this.transform.rotation, HitDamage, AttackType[i], HitLength[i]);
							Destroy(this.gameObject);	
						} else if (EffectType == 2 && ParentTransform != null) {
							PMS.setHit(true, ParentTransform.position, ParentTransform.rotation, HitDamage, AttackType[i], HitLength[i]);
						}
					}
				}
			}
		}
	}
}
