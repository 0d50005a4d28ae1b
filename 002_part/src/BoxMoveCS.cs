using UnityEngine;

/// <summary>
/// A breakable item box.
/// </summary>
public class BoxMoveCS : MonoBehaviour {
	public void setHit(Transform attacker, int damage) { }
}
