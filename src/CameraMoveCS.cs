using UnityEngine;

/// <summary>
/// The stage camera, on Main Camera: follows HeroCenter with the camera data an area sets.
/// Type 0 circles the pivot at a fixed world yaw (WidthAngle) and pitch (HeightAngle), distance
/// units away, so the stick's "up" keeps one direction through an area; type 1 stands at the
/// area's TargetCamera and turns to the pivot. A new area's data is eased into over about a
/// second. setUpdate is called by the hero every frame, after HeroCenterCS.setUpdate.
/// </summary>
public class CameraMoveCS : MonoBehaviour {
	public int CameraType = 0;
	public float distance = 4.0f;
	public float WidthAngle = 0.0f;
	public float HeightAngle = 30.0f;
	public Transform TargetCamera;
	public float moveSpeed = 3.0f;
	// Result screen: in front of the hero, looking back at it.
	public float ClearDistance = 1.5f;
	public float ClearHeightAngle = 10.0f;

	bool isClear;
	float nowDistance;
	float nowWidthAngle;
	float nowHeightAngle;
	Transform CameraTransform;
	Transform CenterTransform;

	void Awake() {
		CameraTransform = transform;
		isClear = false;
		nowDistance = distance;
		nowWidthAngle = WidthAngle;
		nowHeightAngle = HeightAngle;
	}

	public void setUpdate() {
		if (CenterTransform == null) {
			CenterTransform = GameObject.Find("HeroCenter").transform;
		}

		// The result framing runs while the play UI is up, like the zoomed HeroCenter it aims at.
		if (isClear) {
			Transform heroTransform = GManagerCS.instance.getHeroTransform();
			if (heroTransform == null) return;
			Vector3 clearLocation = CenterTransform.position + Quaternion.Euler(ClearHeightAngle, heroTransform.eulerAngles.y + 180.0f, 0.0f) * (Vector3.back * ClearDistance);
			CameraTransform.position = Vector3.Lerp(CameraTransform.position, clearLocation, moveSpeed * Time.deltaTime);
			CameraTransform.LookAt(CenterTransform);
			return;
		}

		if (AManager.instance.PlayUICheck) {
			return;
		}

		// Event3CameraCS moves the camera during events.
		if (GManagerCS.instance.isEventScript) {
			return;
		}

		float rate = moveSpeed * Time.deltaTime;
		nowDistance = Mathf.Lerp(nowDistance, distance, rate);
		nowWidthAngle = Mathf.LerpAngle(nowWidthAngle, WidthAngle, rate);
		nowHeightAngle = Mathf.LerpAngle(nowHeightAngle, HeightAngle, rate);

		if (CameraType == 1) {
			CameraTransform.position = Vector3.Lerp(CameraTransform.position, TargetCamera.position, rate);
		} else {
			CameraTransform.position = getFollowLocation();
		}
		CameraTransform.LookAt(CenterTransform);
	}

	/// <summary>
	/// An area's camera: PlayerMoveCS passes the data of each area trigger the hero enters.
	/// </summary>
	public void setCameraData(int cameraType, float temDistance, float widthAngle, float heightAngle, Transform targetCamera) {
		CameraType = cameraType;
		distance = temDistance;
		WidthAngle = widthAngle;
		HeightAngle = heightAngle;
		TargetCamera = targetCamera;
	}

	/// <summary>
	/// After an event the pivot and the camera snap back to the play framing at the hero, with no
	/// easing.
	/// </summary>
	public void setEventEnd(Transform heroTransform) {
		GameObject center = GameObject.Find("HeroCenter");
		CenterTransform = center.transform;
		center.GetComponent<HeroCenterCS>().setEventEnd(heroTransform);

		nowDistance = distance;
		nowWidthAngle = WidthAngle;
		nowHeightAngle = HeightAngle;
		if (CameraType == 1) {
			CameraTransform.position = TargetCamera.position;
		} else {
			CameraTransform.position = getFollowLocation();
		}
		CameraTransform.LookAt(CenterTransform);
	}

	/// <summary>
	/// The stage-clear framing: the camera swings round in front of the hero for the result screen.
	/// </summary>
	public void setCameraClear() {
		isClear = true;
	}

	Vector3 getFollowLocation() {
		// Pitch raises the camera above the pivot, yaw turns it round; e.g. yaw 0 and pitch 30 at
		// distance 4 put it 2 up and 3.46 behind on -z.
		return CenterTransform.position + Quaternion.Euler(nowHeightAngle, nowWidthAngle, 0.0f) * (Vector3.back * nowDistance);
	}
}
