using UnityEngine;

/// <summary>
/// One effect slot of a MotionData: creates its effect prefab and sets it up through the effect's
/// EffectMoveCS (placement, lifetime, hit windows, throw) and any EffectSubMoveCS inside it (their
/// own hit windows). Times are seconds from the effect's creation; the hit arrays of one kind run
/// in step, one entry per window.
/// </summary>
public class EffectDataCS : MonoBehaviour {
	public GameObject EffectObject;
	// EffectMoveCS type: 0 thrown, 1 snapped to the link, 2 a child of the link (or placed at the
	// owner without one), 3 gone on touching a target.
	public int EffectType;
	// Bone of the owner the effect is linked to; empty for none.
	public string LinkName;
	public float EndTime;

	public Vector3 StartPosition;
	public Vector3 StartRotation;
	public float StartScale;

	public float[] CrashStartTime;
	public float[] CrashEndTime;
	public float[] HitLength;
	public int[] AttackType;

	public float ThrowTime;
	public float ThrowAngle;
	public float ThrowHAngle;
	public float ThrowSpeed;

	public bool isAlpha;

	// EffectSubMoveCS type: where a hit pushes from: 0 nowhere, 1 the sub object, 2 the owner.
	public int SubEffectType;
	public float[] SubCrashStartTime;
	public float[] SubCrashEndTime;
	public float[] SubHitLength;
	public int[] SubAttackType;

	/// <summary>
	/// isSpeedDown quarters the throw speed, for an effect made while the speed force slows its
	/// owner.
	/// </summary>
	public void SetEffect(bool isPlayer, Transform owner, int damage, bool isCritical, bool isSpeedDown) {
		Transform linkTransform = null;
		if (LinkName != null && LinkName != string.Empty) {
			linkTransform = GManagerCS.instance.FindTransform(owner, LinkName);
		}

		// The prefab's own position and rotation are kept; setEffectData adds them to a link.
		GameObject effect = Instantiate(EffectObject) as GameObject;

		EffectMoveCS effectMove = effect.GetComponent<EffectMoveCS>();
		if (effectMove != null) {
			effectMove.setObject(EffectType, isPlayer, owner, linkTransform, EndTime);
			effectMove.setEffectData(StartPosition, StartRotation, StartScale);
			effectMove.setHitData(CrashStartTime, CrashEndTime, HitLength, AttackType, damage, isCritical);
			effectMove.setMove(ThrowTime, ThrowAngle, ThrowHAngle, ThrowSpeed);
			effectMove.setSpeedDown(isSpeedDown);
			effectMove.setAlpha(isAlpha);
		}

		EffectSubMoveCS[] subMoves = effect.GetComponentsInChildren<EffectSubMoveCS>();
		for (int i = 0; i < subMoves.Length; i++) {
			subMoves[i].setSubObject(SubEffectType, isPlayer, owner);
			subMoves[i].setSubHitData(SubCrashStartTime, SubCrashEndTime, SubHitLength, SubAttackType, damage, isCritical);
		}
	}
}
