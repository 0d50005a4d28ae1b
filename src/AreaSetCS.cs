using UnityEngine;

/// <summary>
/// Inspector data of an area trigger: the camera it sets, what it locks and the event it opens with.
/// </summary>
public class AreaSetCS : MonoBehaviour {
	public int CameraType;
	public float distance;
	public float WidthAngle;
	public float HeightAngle;
	public Transform TargetCamera;
	public bool isEnter;
	public GameObject[] LockArea;
	public DoorSet[] LockDoor;
	public bool isSave;
	public string OpenEventName;
}
