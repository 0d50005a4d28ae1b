using UnityEngine;

/// <summary>
/// Attack windows of one monster motion, set in the inspector on a child of the monster; the arrays
/// run in step, one entry per window.
/// </summary>
public class MonsterMotionData : MonoBehaviour {
	public float[] AttStartTime;
	public float[] AttEndTime;
	public int[] AttackLocation;
	public int[] AttackType;
	public float[] AttHitLength;
	public bool[] isJudge;
	public bool isGrab;
}
