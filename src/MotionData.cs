using UnityEngine;

/// <summary>
/// Timings of one hero motion, set in the inspector on a child of the hero's MDData object and
/// found by its name. Times are seconds from the motion's start; the arrays of one kind run in step.
/// </summary>
public class MotionData : MonoBehaviour {
	public float TargetLength;
	public float TargetAngle;
	public float CancelTime;
	public bool isCrash;
	public int ArmorType;

	public float[] AttStartTime;
	public float[] AttEndTime;
	public int[] AttackLocation;

	public float[] MoveStartTime;
	public float[] MoveEndTime;
	public float[] MoveLength;

	public GameObject[] EffectSet;
	public float[] EffectStartTime;
	public SoundSet[] SoundSetting;

	// Runtime flags, rebuilt each time the motion starts.
	[HideInInspector]
	public int[,] HitMonsterID;
	[HideInInspector]
	public bool[] isHitBox;
	[HideInInspector]
	public bool isGrab;
	[HideInInspector]
	public bool[] isEffect;
}

/// <summary>
/// One sound of a motion: which effect sound plays, and when.
/// </summary>
[System.Serializable]
public class SoundSet {
	public float SoundStartTime;
	public int SoundNum;
	public bool isSoundOn;
}
