using UnityEngine;

/// <summary>
/// Inspector data of an area's monster waves (up to three), what opens when they are cleared and
/// the event that follows.
/// </summary>
public class AreaClearCS : MonoBehaviour {
	public int clearNumber;
	public string EndEventName;

	public GameObject[] Mon1;
	public GameObject[] Mon2;
	public GameObject[] Mon3;
	public Transform[] MonTrans1;
	public Transform[] MonTrans2;
	public Transform[] MonTrans3;
	public int[] MonCostume1;
	public int[] MonCostume2;
	public int[] MonCostume3;
	public int[] MonLevel_1;
	public int[] MonLevel_2;
	public int[] MonLevel_3;
	public int[] MonType_1;
	public int[] MonType_2;
	public int[] MonType_3;

	public GameObject[] A_OpenArea;
	public DoorSet[] openDoor;
}
