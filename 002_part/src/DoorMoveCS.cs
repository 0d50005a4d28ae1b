using UnityEngine;

/// <summary>
/// A door that an area shows or hides.
/// </summary>
public class DoorMoveCS : MonoBehaviour {
	public void setView() { }
	public void setHide() { }
}
