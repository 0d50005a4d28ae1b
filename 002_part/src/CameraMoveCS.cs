using UnityEngine;

/// <summary>
/// The stage camera, on Main Camera: follows HeroCenter with the camera data an area sets.
/// </summary>
public class CameraMoveCS : MonoBehaviour {
	public void setUpdate() { }
	public void setCameraData(int cameraType, float distance, float widthAngle, float heightAngle, Transform targetCamera) { }
	public void setEventEnd(Transform heroTransform) { }
	public void setCameraClear() { }
}
