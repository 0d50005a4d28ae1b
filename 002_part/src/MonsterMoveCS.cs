using UnityEngine;

/// <summary>
/// A monster's own AI, on the monster's root.
/// </summary>
public class MonsterMoveCS : MonoBehaviour {
	public int monsterState;
	public bool isDie;
	public float AttackStartTime;

	public void initMonsterID(int id) { }
	public void initAnimation(string monsterName, int costume) { }
	public void initMonsterStat(int level, int type) { }
	public void initMonsterReset() { }
	public MonsterMotionData getMMD(int state) { return null; }
	public bool getMonsterDie() { return isDie; }
	public int getMonsterAttack() { return 0; }
	public int getMonsterID() { return 0; }
	public int getMonsterHP() { return 0; }
	public int getMonsterPreHP() { return 0; }
	public int getMonsterMaxHP() { return 0; }
	public bool getMonsterBoss() { return false; }
	public bool setHit(bool isEffect, Vector3 hitPosition, Quaternion hitRotation, int damage, int attackType, float hitLength, bool isCritical) { return false; }
	public void setFire() { }
	public bool getRope() { return false; }
	public void setRope() { }
	public bool setRopeHit(Vector3 hitPosition, int damage, int attackType) { return false; }
	public void setMonsterSpeed(bool isSlow) { }
	public float getMonsterSlowTime(float time) { return time; }
	public float setGrabAttack_UnlinkTime() { return 0; }
	public void setGrabAttack_State() { }
	public void setPause(bool isPause) { }
	public void setPauseTime() { }
	public void setMonsterDieEffectEnd() { }
}
