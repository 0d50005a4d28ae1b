/*
 * Glides an event camera toward a wanted position and keeps it aimed 0.35 units above one event
 * character, only while an event script runs and PlayUICheck is off. setMoveLocation sets a
 * smoothed glide, while setTargetLocation jumps there at once and stops the glide.
 */
using UnityEngine;
 
public class Event3CameraCS : MonoBehaviour {
	int TargetIndex;
		
	float moveSpeed;
	Vector3 wantLocation;	
	
	Transform Event3CameraTransform;

	// Use this for initialization
	void Start () {
		Event3CameraTransform = this.transform;
	}

	void LateUpdate() {
		if( AManager.instance.PlayUICheck ) return;

		if (!GManagerCS.instance.isEventScript) {
			return;
		}

		// Each frame covers moveSpeed*deltaTime of the remaining distance; speed 2 at 0.02 s moves
		// 4% closer, which eases in.
		Event3CameraTransform.position = Vector3.Lerp(Event3CameraTransform.position, wantLocation, moveSpeed * Time.deltaTime);
		if(GManagerCS.instance.EventChar[TargetIndex] != null) {
			Event3CameraTransform.LookAt(Vector3.up*0.35f + GManagerCS.instance.EventChar[TargetIndex].transform.position);
		}
		GManagerCS.instance.setEventWait();
	}
	
	public void setIndex(int tem) {
		TargetIndex = tem;
	}
	public void setMoveLocation(Vector3 temVec, float temspeed) {
		wantLocation = temVec;
		moveSpeed = temspeed;
	}
	
	public void setTargetLocation(Vector3 temVec) {
		if (AManager.instance.PlayUICheck) return;
		
		if (!GManagerCS.instance.isEventScript) {
			return;
		}
		
		this.transform.position = temVec;
		wantLocation = temVec;
		moveSpeed = 0;

		if(GManagerCS.instance.EventChar[TargetIndex] != null) {
			this.transform.LookAt(Vector3.up*0.35f + GManagerCS.instance.EventChar[TargetIndex].transform.position);
		}
	}
}
