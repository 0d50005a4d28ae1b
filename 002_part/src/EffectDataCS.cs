using UnityEngine;

/// <summary>
/// One effect slot of a MotionData: creates its effect prefab and sets it up.
/// </summary>
public class EffectDataCS : MonoBehaviour {
	public void SetEffect(bool isPlayer, Transform owner, int damage, bool isCritical, bool isSub) { }
}
