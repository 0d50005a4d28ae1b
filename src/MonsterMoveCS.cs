using UnityEngine;

/// <summary>
/// A monster's own AI, on the monster's root. States: 0 idle, 1 chase, 2 light hit, 3 heavy hit,
/// 4 lying down, 5 dead, 6 knocked down, 7 getting up, 8 caught by the lasso, 16 holding a grabbed
/// hero; 10 to 15, 17, 18 and 22 to 26 are attacks, each timed by the MonsterMotionData child
/// named after its clip (15 is the grab).
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class MonsterMoveCS : MonoBehaviour {
	[HideInInspector]
	public int monsterState;
	[HideInInspector]
	public bool isDie;
	[HideInInspector]
	public float AttackStartTime;

	public float SightLength = 10.0f;
	public float AttackLength = 1.2f;
	public float WalkSpeed = 1.0f;

	bool isBoss;
	bool isPause;
	bool isSlow;
	bool isRope;
	bool isFire;
	bool isDieEffectEnd;
	int MonsterID;
	int MonsterHP;
	int MonsterPreHP;
	int MonsterMaxHP;
	int MonsterAttack;
	int MonsterExp;
	float AttackWaitTime;
	float AttackEndTime;
	float HitStartTime;
	float HitLength;
	float DownStartTime;
	float DieStartTime;
	float RopeStartTime;
	float FireStartTime;
	float GrabLinkTime = 1.0f;

	Transform monsterTransform;
	Transform heroTransform;
	CharacterController controller;
	GameObject AniObject;
	MonsterMotionData[] MMD;
	Color monsterColor;

	// Clip of each state; the attack states' MonsterMotionData children carry the same names.
	string[] ACT = {
		"Idle_01", "Walk_01", "Hit_01", "Hit_02", "Down_L", "Down_S0", "Down_S0", "Down_E", "Hit_01", null,
		"Attack_01", "Attack_02", "Attack_03", "Attack_04", "Skill_01", "Grab_01", "Throw_01", "Skill_02", "Skill_03", null,
		null, null, "Skill_04", "Skill_05", "Skill_06", "Skill_07", "Skill_08"
	};
	int[] AttackState = { 10, 11, 12, 13, 14, 15, 17, 18, 22, 23, 24, 25, 26 };

	void Awake()
	{
		monsterTransform = transform;
		controller = GetComponent<CharacterController>();
		MMD = GetComponentsInChildren<MonsterMotionData>();
		monsterState = 0;
		isDie = false;
		AttackStartTime = 0.0f;
		AttackEndTime = 0.0f;
	}

	public void initMonsterID(int id)
	{
		MonsterID = id;
	}

	public void initAnimation(string monsterName, int costume)
	{
		// The costume picks one of the monster's models; the others are switched off.
		Animation[] models = GetComponentsInChildren<Animation>(true);
		for(int i = 0; i < models.Length; i++)
		{
			models[i].gameObject.active = (i == costume);
		}
		AniObject = models[costume].gameObject;
		foreach(AnimationState state in AniObject.animation)
		{
			state.layer = 0;
			state.speed = 1.0f;
			if(state.name == "Idle_01" || state.name == "Walk_01" || state.name == "Down_L")
				state.wrapMode = WrapMode.Loop;
			else
				state.wrapMode = WrapMode.Once;
		}
		Renderer body = AniObject.GetComponentInChildren<SkinnedMeshRenderer>();
		if(body != null)
		{
			monsterColor = body.material.GetColor("_Color");
		}
		setAnimation(0, false);
	}

	public void initMonsterStat(int level, int type)
	{
		// Placeholder table: health, attack and experience grow with the level; a type of 70 or
		// more is a boss with ten times the health, twice the attack and five times the experience.
		isBoss = type >= 70;
		MonsterMaxHP = 100 + level * 40;
		MonsterAttack = 20 + level * 4;
		MonsterExp = 5 + level * 5;
		AttackWaitTime = 1.5f;
		if(isBoss)
		{
			MonsterMaxHP *= 10;
			MonsterAttack *= 2;
			MonsterExp *= 5;
			AttackWaitTime = 1.0f;
		}
		MonsterHP = MonsterMaxHP;
		MonsterPreHP = MonsterMaxHP;
	}

	public void initMonsterReset()
	{
		// A revived monster comes back whole, where it fell, and starts over from idle.
		MonsterHP = MonsterMaxHP;
		MonsterPreHP = MonsterMaxHP;
		isDie = false;
		isDieEffectEnd = false;
		isRope = false;
		setBody(true);
		AttackEndTime = Time.time;
		setAnimation(0, false);
	}

	public MonsterMotionData getMMD(int state)
	{
		if(state < 0 || state >= ACT.Length || ACT[state] == null)
			return null;
		for(int i = 0; i < MMD.Length; i++)
		{
			if(MMD[i].name == ACT[state])
				return MMD[i];
		}
		return null;
	}

	public bool getMonsterDie() { return isDie; }
	public int getMonsterAttack() { return MonsterAttack; }
	public int getMonsterID() { return MonsterID; }
	public int getMonsterHP() { return MonsterHP; }
	public int getMonsterPreHP() { return MonsterPreHP; }
	public int getMonsterMaxHP() { return MonsterMaxHP; }
	public bool getMonsterBoss() { return isBoss; }

	void setAnimation(int state, bool isCrossFade)
	{
		monsterState = state;
		// Any state but the lasso's lets the monster go.
		if(state != 8)
			isRope = false;
		if(isCrossFade)
		{
			AniObject.animation.CrossFade(ACT[state]);
		}
		else
		{
			AniObject.animation.Stop();
			AniObject.animation.Play(ACT[state]);
		}
	}

	void setAnimationSpeed()
	{
		float speed = 1.0f;
		if(isPause)
			speed = 0.0f;
		else if(isSlow)
			speed = 0.5f;
		foreach(AnimationState state in AniObject.animation)
		{
			state.speed = speed;
		}
	}

	void setBody(bool isView)
	{
		foreach(Renderer r in GetComponentsInChildren<Renderer>())
			r.enabled = isView;
		foreach(Collider c in GetComponentsInChildren<Collider>())
			c.enabled = isView;
	}

	void setBodyColor(Color color)
	{
		foreach(SkinnedMeshRenderer r in AniObject.GetComponentsInChildren<SkinnedMeshRenderer>())
			r.material.SetColor("_Color", color);
	}

	/// <summary>
	/// A hit from the hero's side. Refused while lying down or dead. Light (1), heavy (2) and
	/// knock-down (3 and more) hits push the monster back by hitLength; 0 holds it where it
	/// stands. A boss only loses health. Returns whether the hit landed.
	/// </summary>
	public bool setHit(bool isEffect, Vector3 hitPosition, Quaternion hitRotation, int damage, int attackType, float hitLength, bool isCritical)
	{
		if(isDie || isPause)
			return false;
		if(monsterState == 4 || monsterState == 5)
			return false;

		UIManagerCS temUIManager = GManagerCS.instance.getUIManager();
		if(isCritical)
		{
			temUIManager.setCritical();
		}
		temUIManager.setDamageNumber(damage);

		if(isEffect)
		{
			monsterTransform.rotation = Quaternion.Euler(0.0f, hitRotation.eulerAngles.y + 180.0f, 0.0f);
		}

		if(setDamage(damage))
		{
			setDie();
			return true;
		}
		if(isBoss)
			return true;

		HitStartTime = Time.time;
		DownStartTime = Time.time;
		if(attackType == 0)
		{
			HitLength = 0.0f;
			setAnimation(2, false);
		}
		else if(attackType == 1)
		{
			HitLength = hitLength;
			setAnimation(2, false);
		}
		else if(attackType == 2)
		{
			HitLength = hitLength;
			setAnimation(3, false);
		}
		else
		{
			HitLength = hitLength;
			setAnimation(6, false);
		}
		return true;
	}

	bool setDamage(int damage)
	{
		MonsterPreHP = MonsterHP;
		MonsterHP -= damage;
		if(MonsterHP < 0)
			MonsterHP = 0;
		// The health a hit takes off is the hero's battle score.
		AManager.instance.GameSaveClass.BattlePoint += MonsterPreHP - MonsterHP;
		return MonsterHP <= 0;
	}

	void setDie()
	{
		isDie = true;
		HitLength = 1.0f;
		DieStartTime = Time.time;
		setAnimation(5, false);
		GManagerCS.instance.setPlayerLevelUp(MonsterExp);
		GManagerCS.instance.setAreaMonsterDie(isBoss);
	}

	/// <summary>
	/// The heat vision sets the monster burning: its body glows red for a second.
	/// </summary>
	public void setFire()
	{
		isFire = true;
		FireStartTime = Time.time;
		setBodyColor(new Color(1.0f, 0.3f, 0.1f));
	}

	public bool getRope() { return isRope; }

	/// <summary>
	/// The lasso caught the monster: it is held until a rope hit throws it down or two seconds pass.
	/// </summary>
	public void setRope()
	{
		if(isDie)
			return;
		setAnimation(8, false);
		isRope = true;
		RopeStartTime = Time.time;
	}

	/// <summary>
	/// A hit through the lasso: the monster is pulled to one unit in front of hitPosition and
	/// damaged; a knock-down type (3 and more) throws it down and lets it go.
	/// </summary>
	public bool setRopeHit(Vector3 hitPosition, int damage, int attackType)
	{
		if(!isRope || isDie || isPause)
			return false;
		Vector3 dir = monsterTransform.position - hitPosition;
		dir.y = 0.0f;
		monsterTransform.position = new Vector3(hitPosition.x, monsterTransform.position.y, hitPosition.z) + dir.normalized * 1.0f;
		monsterTransform.rotation = Quaternion.Euler(0.0f, Quaternion.LookRotation(dir).eulerAngles.y + 180.0f, 0.0f);

		UIManagerCS temUIManager = GManagerCS.instance.getUIManager();
		temUIManager.setDamageNumber(damage);
		if(setDamage(damage))
		{
			setDie();
			return true;
		}
		if(attackType >= 3)
		{
			HitLength = 1.0f;
			DownStartTime = Time.time;
			setAnimation(6, false);
		}
		else
		{
			setAnimation(8, false);
			isRope = true;
			RopeStartTime = Time.time;
		}
		return true;
	}

	/// <summary>
	/// Speed force slows the monster to half: moves, clips and attack windows.
	/// </summary>
	public void setMonsterSpeed(bool isSlowDown)
	{
		isSlow = isSlowDown;
		setAnimationSpeed();
	}

	public float getMonsterSlowTime(float time)
	{
		if(isSlow)
			return time * 2.0f;
		return time;
	}

	/// <summary>
	/// How long a grabbed hero stays held before the throw.
	/// </summary>
	public float setGrabAttack_UnlinkTime()
	{
		return getMonsterSlowTime(GrabLinkTime);
	}

	public void setGrabAttack_State()
	{
		setAnimation(16, false);
		AttackStartTime = Time.time;
	}

	public void setPause(bool isPauseOn)
	{
		if(!isPauseOn)
		{
			setPauseTime();
		}
		isPause = isPauseOn;
		setAnimationSpeed();
	}

	public void setPauseTime()
	{
		// Every timer moves on by the paused time, so nothing runs out during a pause.
		float chikTime = Time.time - GManagerCS.instance.noConutStartTime;
		AttackStartTime += chikTime;
		AttackEndTime += chikTime;
		HitStartTime += chikTime;
		DownStartTime += chikTime;
		DieStartTime += chikTime;
		RopeStartTime += chikTime;
		FireStartTime += chikTime;
	}

	/// <summary>
	/// A dead monster's body vanishes (and stops colliding) at once.
	/// </summary>
	public void setMonsterDieEffectEnd()
	{
		if(!isDie || isDieEffectEnd)
			return;
		isDieEffectEnd = true;
		setBody(false);
	}

	void setAttack()
	{
		int[] canAttack = new int[AttackState.Length];
		int count = 0;
		for(int i = 0; i < AttackState.Length; i++)
		{
			if(getMMD(AttackState[i]) != null)
			{
				canAttack[count] = AttackState[i];
				count++;
			}
		}
		if(count == 0)
			return;
		setLookHero();
		setAnimation(canAttack[Random.Range(0, count)], false);
		AttackStartTime = Time.time;
		// The windows may hit again, once each, in this attack.
		MonsterMotionData temMMD = getMMD(monsterState);
		temMMD.isJudge = new bool[temMMD.AttStartTime.Length];
		temMMD.isGrab = false;
	}

	void setLookHero()
	{
		Vector3 targetDir = monsterTransform.InverseTransformPoint(heroTransform.position);
		float angle = Mathf.Atan2(targetDir.x, targetDir.z) * Mathf.Rad2Deg;
		monsterTransform.rotation = Quaternion.Euler(0.0f, monsterTransform.eulerAngles.y + angle, 0.0f);
	}

	float getHeroLength()
	{
		Vector3 diff = heroTransform.position - monsterTransform.position;
		diff.y = 0.0f;
		return diff.magnitude;
	}

	bool getHeroAlive()
	{
		if(heroTransform == null)
			return false;
		return AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex].Health > 0.0f;
	}

	void setKnockBack(float time)
	{
		if(Time.time - HitStartTime < time)
		{
			controller.Move(-monsterTransform.forward * Time.deltaTime * HitLength);
		}
	}

	void Update()
	{
		if(isPause)
			return;
		if(AManager.instance.PlayUICheck)
			return;
		if(GManagerCS.instance.isEventScript)
			return;
		if(heroTransform == null)
			heroTransform = GManagerCS.instance.getHeroTransform();

		if(isFire && Time.time - FireStartTime > 1.0f)
		{
			isFire = false;
			setBodyColor(monsterColor);
		}

		switch(monsterState)
		{
		case 0:
		case 1:
			if(!getHeroAlive())
			{
				if(monsterState != 0)
					setAnimation(0, true);
				break;
			}
			float length = getHeroLength();
			if(length <= AttackLength)
			{
				if(monsterState != 0)
					setAnimation(0, true);
				setLookHero();
				if(Time.time - AttackEndTime > getMonsterSlowTime(AttackWaitTime))
				{
					setAttack();
				}
			}
			else if(length <= SightLength)
			{
				if(monsterState != 1)
					setAnimation(1, true);
				setLookHero();
				float speed = WalkSpeed;
				if(isSlow)
					speed /= 2.0f;
				controller.Move(monsterTransform.forward * speed * Time.deltaTime);
				// Blocked (by another monster): a step to the side, to go round it.
				if((controller.collisionFlags & CollisionFlags.Sides) != 0)
				{
					controller.Move(monsterTransform.right * speed * Time.deltaTime);
					if((controller.collisionFlags & CollisionFlags.Sides) != 0)
						controller.Move(-monsterTransform.right * speed * Time.deltaTime);
				}
			}
			else if(monsterState != 0)
			{
				setAnimation(0, true);
			}
			break;
		case 2:
		case 3:
			setKnockBack(0.2f);
			if(!AniObject.animation.isPlaying)
			{
				AttackEndTime = Time.time;
				setAnimation(0, true);
			}
			break;
		case 6:
			setKnockBack(0.6f);
			// The fall ends lying down; DownStartTime then times how long the monster stays down.
			if(!AniObject.animation.isPlaying)
			{
				DownStartTime = Time.time;
				setAnimation(4, true);
			}
			break;
		case 4:
			if(Time.time - DownStartTime >= getMonsterSlowTime(1.0f))
			{
				setAnimation(7, true);
			}
			break;
		case 7:
			if(!AniObject.animation.isPlaying)
			{
				AttackEndTime = Time.time;
				setAnimation(0, true);
			}
			break;
		case 8:
			if(Time.time - RopeStartTime > getMonsterSlowTime(2.0f))
			{
				AttackEndTime = Time.time;
				setAnimation(0, true);
			}
			break;
		case 5:
			setKnockBack(0.3f);
			if(Time.time - DieStartTime > 2.0f)
			{
				setMonsterDieEffectEnd();
				// In a boss wave the dead stay, to be revived together; otherwise the body goes.
				if(GManagerCS.instance.getBossMode())
				{
					GManagerCS.instance.setBossModeReset();
				}
				else
				{
					Destroy(gameObject);
				}
			}
			break;
		case 16:
			// The grabbed hero lets go by its own timer; the throw ends after it.
			if(Time.time - AttackStartTime > setGrabAttack_UnlinkTime() && !AniObject.animation.isPlaying)
			{
				AttackEndTime = Time.time;
				setAnimation(0, true);
			}
			break;
		default:
			// An attack ends with its clip.
			if(!AniObject.animation.isPlaying)
			{
				AttackEndTime = Time.time;
				setAnimation(0, true);
			}
			break;
		}

		if(controller.enabled && !controller.isGrounded)
		{
			controller.Move(new Vector3(0.0f, -7.0f * Time.deltaTime, 0.0f));
		}
	}
}
