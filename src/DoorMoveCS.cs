using UnityEngine;

/// <summary>
/// A door that an area shows or hides: a shown door is drawn and blocks the way, a hidden one
/// neither.
/// </summary>
public class DoorMoveCS : MonoBehaviour {
	public void setView()
	{
		setDoor(true);
	}

	public void setHide()
	{
		setDoor(false);
	}

	void setDoor(bool isView)
	{
		foreach(Renderer r in GetComponentsInChildren<Renderer>())
			r.enabled = isView;
		foreach(Collider c in GetComponentsInChildren<Collider>())
			c.enabled = isView;
	}
}
