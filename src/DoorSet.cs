using UnityEngine;

/// <summary>
/// A door an area locks or opens: the door object and whether it is shown (true) or hidden.
/// </summary>
[System.Serializable]
public class DoorSet {
	public Transform DoorLocation;
	public bool isView;
}
