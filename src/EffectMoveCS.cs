/*
 * Drives one spawned effect and the damage it deals. setObject must run first: setEffectData reads
 * the type and transforms it stores, and Update and setCrash both stop early until it sets
 * isSetOn. setHitData must run before any contact, because setCrash walks its hit windows. Update
 * launches and moves a thrown effect after its delay, lengthens a few named effects, runs the
 * fade, and ends the effect once its age passes EF_EndTime. Trigger contacts go through setCrash,
 * which deals damage in each open window, remembers who each window has hit, and reports monster
 * hits to the UI and the hero.
 */
using UnityEngine;

public class EffectMoveCS : MonoBehaviour {
	bool isSetOn = false;																				//EFFECT 고정시키기
	bool isPlayerAttack;																				//몬스터인지 아닌지
	bool isRotate;																						//투척해야하는지
	/// <summary>
	/// True while the one-second tint fade started by setAlpha runs; Update clears it once that
	/// second has passed.
	/// </summary>
	bool isAlpha;
	bool isCritical = false;
	
	/// <summary>
	/// Set when a rope effect latches a non-boss monster. After that, Update stops lengthening the
	/// named effects, and later contacts use setRopeHit instead of setHit.
	/// </summary>
	bool isLazer = false;
	
	int EF_Type = 0;																					//타입으로 0-투척 1-오브젝트에 고정 2-오브젝트 자식
	int HitDamage = 0;																					//데미지
	
	float EF_StartTime;																					//이펙트가 켜진 시간
	float EF_EndTime;																					//이펙트가 지속되는 시간
	float EF_ThrowTime;																					//이펙트 적용 시간 
	float EF_ThrowAngle;																				//이펙트 각도
	float EF_ThrowHAngle;
	float EF_ThrowSpeed;																				//이펙트 속도
	
	/// <summary>
	/// Time.time when setAlpha started the fade; Update uses the seconds since then as the tint
	/// alpha.
	/// </summary>
	float AlphaStartTime;
	
	/// <summary>
	/// CrashStartTime, CrashEndTime, HitLength and AttackType are read at the same window index in
	/// setCrash, so the last three must be at least as long as CrashStartTime.
	/// </summary>
	float[] CrashStartTime;																				//충돌 시작 시간
	float[] CrashEndTime;																				//충돌 종료 시간
	
	float[] HitLength;																					//피격 성공시 띄워지는 길이
	
	int[] AttackType;																					//공격 타입

	/// <summary>
	/// One flag per window, not per player: once any player is hit in window i, later player
	/// contacts skip that window.
	/// </summary>
	int[] EF_HitPlayerID;																				//적중당한 플레이어 ID
	/// <summary>
	/// Row i holds the monster IDs already hit in window i, with 0 marking a free slot.
	/// </summary>
	int[,] EF_HitMonsterID;																				//적중당한 몬스터 ID
	int[] EF_HitItemBoxID;																				//적중당한 아이템 박스 ID
	
	Transform ParentTransform;																		//부모 객체
	Transform LinkObjectTransform;																	//연결되어 있는 객체
	Transform EffectTransform;																			//이펙트 객체
	GameObject EffectGameObject;																		//이팩트 게임 객체
	
	/// <summary>
	/// setCrash fetches these again if they are still null when a contact arrives.
	/// </summary>
	void Awake() {
		EffectTransform = this.transform;
		EffectGameObject = this.gameObject;
	}
	
	/// <summary>
	/// Starts the age clock that the hit windows and EF_EndTime are measured against, and binds the
	/// effect to its owner and its optional linked object.
	/// </summary>
	public void setObject(int temEF_Type, bool isPlayer, Transform parentTR, Transform temlinkObjectTR, float endTime) {
		EF_Type = temEF_Type;
		isPlayerAttack = isPlayer;
		
		EF_StartTime = Time.time;
		EF_EndTime = endTime;
		
		if (temlinkObjectTR != null) {
			LinkObjectTransform = temlinkObjectTR;
		} else {
			LinkObjectTransform = null;
		}
		
		ParentTransform = parentTR;
		// Clearing the rope latch lets Update lengthen the named effects again.
		isLazer = false;
		
		if (this.gameObject.rigidbody != null) {
			this.gameObject.layer = 8;
		}
		
		isSetOn = true;
	}
	
	/// <summary>
	/// Type 1 snaps to the linked object's position, faces the parent's way plus startRotation,
	/// then shifts by startPosition along its own axes, so it needs a linked object. Any other type
	/// with a linked object becomes its child. Otherwise the effect copies the parent's pose and
	/// offsets from there.
	/// </summary>
	public void setEffectData(Vector3 startPosition, Vector3 startRotation, float startScale) {
		if (EF_Type == 1) {
			EffectTransform.position = LinkObjectTransform.position;
			EffectTransform.eulerAngles = ParentTransform.eulerAngles + startRotation;
			EffectTransform.Translate(startPosition, Space.Self);
		} else if (LinkObjectTransform != null){
			// The world position and rotation from before parenting are kept and reused as local
			// offsets under the linked object.
			Vector3 temV = EffectTransform.position;
			Quaternion temQ = EffectTransform.rotation;
			
			EffectTransform.parent = LinkObjectTransform;
			EffectTransform.localPosition = temV;
			EffectTransform.localPosition = startPosition + temV;
			EffectTransform.rotation = ParentTransform.rotation;
			EffectTransform.localEulerAngles = startRotation + temQ.eulerAngles;
			// Scale grows by addition, not multiplication: startScale 0.5 on a unit scale gives
			// 1.5 on every axis.
			EffectTransform.localScale += new Vector3(startScale, startScale, startScale);
		} else {
			EffectTransform.position = ParentTransform.position;
			EffectTransform.rotation = ParentTransform.rotation;
			EffectTransform.Translate(startPosition, Space.Self);
			EffectTransform.Rotate(startRotation);
			
			EffectTransform.localScale += new Vector3(startScale, startScale, startScale);
		}
	}
	
	/// <summary>
	/// Stores the windows and damage, and allocates new hit records with one slot per window, so
	/// targets remembered from an earlier call are forgotten. Window times are seconds of effect
	/// age since setObject.
	/// </summary>
	public void setHitData(float[] startTime, float[] endTime, float[] temhitLength, int[] temattackType, int temdamage, bool cri) {
		CrashStartTime = startTime;
		CrashEndTime = endTime;
		HitLength = temhitLength;
		AttackType = temattackType;
		HitDamage = temdamage;
		isCritical = cri;
		
		// Each window remembers up to ten monster IDs, as many as the two area slots hold.
		EF_HitMonsterID = new int[CrashStartTime.Length, 10];
		EF_HitPlayerID = new int[CrashStartTime.Length];
		EF_HitItemBoxID = new int[CrashStartTime.Length];
		
		for (int i = 0; i < CrashStartTime.Length; i++) {
			EF_HitPlayerID[i] = 0;
			EF_HitItemBoxID[i] = 0;
			for (int j = 0; j < 10; j++) {
				EF_HitMonsterID[i, j] = 0;
			}
		}
	}
	
	/// <summary>
	/// Clearing isRotate makes the next Update add these angles to the facing once. A speed of 0 or
	/// less leaves the effect where it is, and a positive speed only moves it after throwTime
	/// seconds of age.
	/// </summary>
	public void setMove(float throwTime, float throwAngle, float throwHAngle, float throwSpeed) {
		EF_ThrowTime = throwTime;
		EF_ThrowAngle = throwAngle;
		EF_ThrowHAngle = throwHAngle;
		EF_ThrowSpeed = throwSpeed;
		isRotate = false;
	}
	
	/// <summary>
	/// Passing false changes nothing. Passing true quarters the throw speed, and the emitter's
	/// forward velocity if a ParticleEmitter is present; for example, speed 20 becomes 5.
	/// </summary>
	public void setSpeedDown(bool isDown) {
		if (isDown) {
			EF_ThrowSpeed /= 4;
			
			ParticleEmitter temPE = EffectTransform.GetComponent<ParticleEmitter>();
			if (temPE != null) {
				float temF = temPE.localVelocity.z / 4;
				// Only z is kept; x and y of the emitter's local velocity are reset to zero.
				temPE.localVelocity = new Vector3(0, 0, temF);
			}
		}
	}
	
	public void setAlpha(bool isOn) {
		if (!isOn) {
			isAlpha = false;
			return;
		}
		// The shader change goes to the shared material, so every renderer using it is affected.
		// The colour on the next line goes to this renderer's own material instance.
		EffectTransform.renderer.sharedMaterial.shader = Shader.Find("JLA/FX/AlphaBlend");
		EffectTransform.renderer.material.color = new Color(255, 255, 255, 255);
		AlphaStartTime = Time.time;
		isAlpha = true;
	}
	
	/// <summary>
	/// nowTime is the effect's age in seconds since setObject.
	/// </summary>
	void Update() {
		float nowTime = Time.time - EF_StartTime;
		
		if (!isSetOn) {
			return;
		}
		
		// Until a rope latches, these three named clones grow along local y every frame, by 7, 5
		// and 7 units; the last also pins x and z to 2.
		if (!isLazer) {
			if (this.gameObject.name == "e_laser_01(Clone)") {
				EffectTransform.localScale = new Vector3(EffectTransform.localScale.x, EffectTransform.localScale.y + 7, EffectTransform.localScale.z);
			} else if (this.gameObject.name == "e_w_rope(Clone)") {
				EffectTransform.localScale = new Vector3(EffectTransform.localScale.x, EffectTransform.localScale.y + 5, EffectTransform.localScale.z);
			} else if (this.gameObject.name == "e_bo_skill_01(Clone)") {
				EffectTransform.localScale = new Vector3(2, EffectTransform.localScale.y + 7, 2);
			}
		}
		
		if (isAlpha) {
			if (Time.time - AlphaStartTime > 1.0f) {
				isAlpha = false;
			} else {
				// Alpha is the seconds elapsed since setAlpha, so it ramps from 0 toward 1; 0.25 s
				// into the fade gives alpha 0.25.
				EffectTransform.renderer.material.SetColor("_TintColor", new Color(255, 255, 255, Time.time - AlphaStartTime));
			}
		}
		
		if (EF_ThrowSpeed > 0) {
			if (!isRotate) {							
				EffectTransform.rotation = Quaternion.Euler(new Vector3(EF_ThrowHAngle + EffectTransform.eulerAngles.x , EF_ThrowAngle + EffectTransform.eulerAngles.y, EffectTransform.eulerAngles.z));
				isRotate = true;
			}
			
			// After the throw delay, a child effect is detached so it flies free of the linked
			// object. Nulling the link makes the detach happen only once.
			if (EF_ThrowTime < nowTime) {
				if (LinkObjectTransform != null) {
					EffectTransform.parent = null;
					LinkObjectTransform = null;
				}
				
				// Moves along its own forward axis at EF_ThrowSpeed units per second, whatever the
				// frame rate.
				EffectTransform.position += EffectTransform.forward * EF_ThrowSpeed * Time.deltaTime;				
			}
		}
		
		// Past its lifetime, an animated effect is stopped and destroyed, and any other effect
		// without an emitter is destroyed. A particle effect only stops emitting and is not
		// destroyed here, so this branch runs again every later frame.
		if (nowTime > EF_EndTime) {
            if (this.animation == null) {
                if (this.gameObject.particleEmitter != null) {
                    this.gameObject.particleEmitter.emit = false;
                }
                else {
                    Destroy(this.gameObject);
                }
            }
            else {
                this.animation.Stop();
                Destroy(this.gameObject);
            }
        }
	}
	
	/// <summary>
	/// Both entering and staying contacts run setCrash, so a target already inside the trigger is
	/// still hit when a later window opens.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		setCrash(other);		
	}
	
	void OnTriggerStay(Collider other) {
		setCrash(other);
	}

	/// <summary>
	/// Window i is open when CrashStartTime[i] &lt;= age &lt;= CrashEndTime[i], with both ends
	/// included. With windows [0.1, 0.3] and [0.5, 0.7], a contact at age 0.55 tests only the
	/// second window.
	/// </summary>
	void setCrash(Collider other) {
		float nowTime = Time.time - EF_StartTime;
		
		if (!isSetOn) {
			Debug.Log("setCrash Seton FALSE");
			return;
		}
		
		if (EffectGameObject == null) {
			EffectGameObject = this.gameObject;
		}
		
		if (EffectTransform == null) {
			EffectTransform = this.transform;
		}
		
		// A type 3 effect skips the windows. Touching the opposing side's body removes it unless
		// that body's state is 4 for a monster or 6 for a player, and either way the contact ends
		// here.
		if (isPlayerAttack) {
			if (other.gameObject.tag == "Monster" && EF_Type == 3) {
				// The collider sits on a child, so the controller is looked up on its parent.
				MonsterMoveCS tempMMS = other.gameObject.transform.parent.GetComponent<MonsterMoveCS>();		
				if (tempMMS.monsterState != 4) {
					Destroy(this.gameObject);	
				}
				return;
			}
		} else {
			if (other.gameObject.tag == "Player" && EF_Type == 3) {
				PlayerMoveCS tempPMS = other.gameObject.transform.parent.GetComponent<PlayerMoveCS>();		
				if (tempPMS.PlayerState != 6) {
					Destroy(this.gameObject);	
				}
				return;
			}
		}
		
		// return ends the whole contact, while continue moves on to the next window. A monster
		// already hit in one window can therefore still be hit in a later open window during the
		// same call.
		for (int i = 0; i < CrashStartTime.Length; i++) {
			if (nowTime >= CrashStartTime[i] && nowTime <= CrashEndTime[i]) {
				if (isPlayerAttack) {
                    if (other.gameObject.tag == "ItemBox") {
						// The flag is not tied to a particular box, so only one box is hit per
						// window. The return also skips any later windows for this contact.
						if (EF_HitItemBoxID[i] != 0) {
							return;	
						}
						EF_HitItemBoxID[i] = 1;
						
						BoxMoveCS boxMS = other.gameObject.transform.GetComponent<BoxMoveCS>();
						boxMS.setHit(EffectTransform, 10);
						
						// For a parent with this name in state 3, a sound plays; setting
						// isEffectSoundON stops it repeating while that flag stays true.
						if (ParentTransform.name == "Greenlantern") {
							PlayerMoveCS pm = ParentTransform.GetComponent<PlayerMoveCS>();
							if(pm.PlayerState == 3 && !pm.isEffectSoundON){
								pm.isEffectSoundON = true;
								SoundEFF3.instance.Play(4);
							}
						}
						return;
					} else if (other.gameObject.tag == "Monster") {
						MonsterMoveCS MMS = other.gameObject.transform.parent.GetComponent<MonsterMoveCS>();
						if (MMS == null) {	
							return;
						}
						
						int temMonsterID = MMS.getMonsterID();
						bool isHitBefore = false;
						// A match in any of the ten slots marks this monster as already hit in
						// window i.
						for (int k = 0; k < 10; k++) {
							if (EF_HitMonsterID[i, k] == temMonsterID) {
								isHitBefore = true;	
							}
						}
						if (isHitBefore) {
							continue;
						}
						
						// The ID goes into the first free slot. When all ten slots are taken it is
						// not recorded, so the monster is not seen as a repeat later in this
						// window.
						for (int k = 0; k < 10; k++) {
							if (EF_HitMonsterID[i, k] == 0) {
								EF_HitMonsterID[i, k] = temMonsterID;
								break;	
							}
						}
						
						// The monster is recorded before this check, so a parent with this name in
						// state 17 marks the monster as hit without dealing damage.
						if (ParentTransform.name == "Flash") {
							PlayerMoveCS temPMS = ParentTransform.GetComponent<PlayerMoveCS>();
							if (temPMS.PlayerState == 17) {
								return;	
							}
						}
						
						// EF_Type picks the anchor passed to setHit: type 0 passes none, type 1
						// the effect's own pose, type 2 the parent's pose. Any other type leaves
						// isHit false.
						bool isHit = false;
						if (EF_Type == 0) {
							isHit = MMS.setHit(false, Vector3.zero, Quaternion.identity, HitDamage, AttackType[i], HitLength[i], isCritical);
						} else if (EF_Type == 1) {
							isHit = MMS.setHit(true, EffectTransform.position, EffectTransform.rotation, HitDamage, AttackType[i], HitLength[i], isCritical);
						} else if (EF_Type == 2) {
							if (this.gameObject.name == "e_laser_01(Clone)") {
								isHit = MMS.setHit(true, ParentTransform.position, ParentTransform.rotation, HitDamage, AttackType[i], HitLength[i], isCritical);	
								if (isHit) {
									MMS.setFire();	
								}
							} else if (this.gameObject.name == "e_w_rope(Clone)") {
								// A boss takes attack type 1 with length 0. A non-boss not yet
								// roped is latched only by a type 0 window hit, which sets isLazer
								// and lengthens the rope by 1.5. Once latched, contacts go through
								// setRopeHit, and only for monsters whose getRope is true.
								if (MMS.getMonsterBoss()) {
									isHit = MMS.setHit(true, ParentTransform.position, ParentTransform.rotation, HitDamage, 1, 0, isCritical);	
								} else if (!isLazer) {
									if (!MMS.getRope()) {																	
										if (AttackType[i] == 0) {
											isHit = MMS.setHit(true, ParentTransform.position, ParentTransform.rotation, HitDamage, 0, HitLength[i], isCritical);	
											if (isHit) {
												MMS.setRope();		
												isLazer = true;
												EffectTransform.localScale = new Vector3(EffectTransform.localScale.x, EffectTransform.localScale.y + 1.5f, EffectTransform.localScale.z); 
											}
										}
									}
								} else {
									if (MMS.getRope()) {										
										isHit = MMS.setRopeHit(ParentTransform.position, HitDamage, AttackType[i]);										
									}
								}
							} else {
								isHit = MMS.setHit(true, ParentTransform.position, ParentTransform.rotation, HitDamage, AttackType[i], HitLength[i], isCritical);
								
								if (this.gameObject.name.Equals("FL_SpeedForce(Clone)") && isHit){
									SoundEFF3.instance.Play(1);
								}
							}
						}
						
						// A landed hit sends the monster's previous, current and maximum HP to the
						// UI, bumps the hero's hit counter, and passes the critical flag to the
						// hero.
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
							
							// Only the first landed hit from this effect counts as critical.
							isCritical = false;
							
							if (ParentTransform.name == "Greenlantern") {
								PlayerMoveCS pm = ParentTransform.GetComponent<PlayerMoveCS>();
								if(pm.PlayerState == 3 && !pm.isEffectSoundON){
									pm.isEffectSoundON = true;
									SoundEFF3.instance.Play(4);
								}
							}
						}
						
						// A type 1 effect is spent on its first new monster contact unless that
						// monster's state is 4, whether or not damage landed.
						if (EF_Type == 1 && MMS.monsterState != 4) {
							Destroy(this.gameObject);	
						}
					}
				} else {
					if (other.gameObject.tag == "Player") {
						PlayerMoveCS PMS = other.gameObject.transform.parent.GetComponent<PlayerMoveCS>();
						if (PMS == null) {	
							Debug.Log("EffectMoveCS : PlaymoveCS script not found!");
							return;
						}
						if (EF_HitPlayerID[i] != 0) {
							continue;	
						}
						EF_HitPlayerID[i] = 1;
						
						if (EF_Type == 0) {
							PMS.setHit(false, Vector3.zero, Quaternion.identity, HitDamage, AttackType[i], HitLength[i]);
						} else if (EF_Type == 1) {
							PMS.setHit(true, EffectTransform.position, EffectTransform.rotation, HitDamage, AttackType[i], HitLength[i]);
							// A type 1 effect disappears after hitting a player unless the
							// player's state is 6.
							if (PMS.PlayerState != 6) {
								Destroy(this.gameObject);	
							}
						} else if (EF_Type == 2) {
							PMS.setHit(true, ParentTransform.position, ParentTransform.rotation, HitDamage, AttackType[i], HitLength[i]);
						}
					}
				}
			}
		}
	}
}
