/*
 * Runs a full-screen fade and an upward-scrolling credits text. setType chooses fade out, fade in
 * or a held alpha, and setStepRoll starts the scroll, which Update advances until it hides the
 * text and resets the event through GManagerCS.
 */
using UnityEngine;

public class EventScreenCS : MonoBehaviour {
	////////////////////[EventObject Define]////////////////////
	private int screenType;
	private float nowAlpha;
	private float nowTimer;
	////StepRoll////
	private SpriteText stepRoll;
	private float RollstartTime;
	private Rect stepRoll_Text_Clip;
	////////////////////////////////////////////////////////////
	
	// Update is called once per frame
	void Update () {
		// Steps run at most every 0.01 s, so a fade of 0.02 per step takes at least 0.5 s.
		if(Time.time - nowTimer < 0.01f) { return; }
		////화면효과 Update////
		if(screenType == 0) {
			if(nowAlpha>0) {
				nowAlpha -= 0.02f;
				renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,nowAlpha);
			}
		}else if(screenType == 1) {
			if(nowAlpha<1) {
				nowAlpha += 0.02f;
				renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,nowAlpha);
			}
		}else{
			renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,nowAlpha);
		}
		// The credits move by the time since the last step, so frames skipped above are not lost.
		float temStepTime = Time.time - nowTimer;
		nowTimer = Time.time;
		////StepRoll////
		initStepRoll();
		// Calling initStepRoll above makes this read safe even if setStepRoll never ran.
		if(stepRoll.enabled) {
			if(Time.time - RollstartTime < 100) {
				stepRoll.ClippingRect = new Rect3D(stepRoll_Text_Clip);
				stepRoll.transform.Translate( 0, temStepTime * 20, 0 );
			}else{ 
				stepRoll.enabled = false;
				GManagerCS.instance.resetEvent(Vector3.zero,Quaternion.identity,0);
			}
		}
	}
	////화면 모드 설정////
	public void setType (int temtype) {
		screenType = temtype;
		// Kind 0 starts opaque and fades out, kind 1 starts clear and fades in, kind 2 stays
		// clear, and other kinds hold full alpha.
		if(temtype == 0) { nowAlpha = 1f; }
		else if(temtype == 1) { nowAlpha = 0f; }
		else if(temtype == 2) { nowAlpha = 0; }
		else{ nowAlpha = 1f; }
		nowTimer = Time.time;
	}
	////StepRoll시작////
	public void setStepRoll () {
		initStepRoll();
		stepRoll.enabled = true;
		stepRoll.Text = AManager.instance.AboutUsText[AManager.instance.KoreaCheck];
		stepRoll.ClippingRect = new Rect3D(stepRoll_Text_Clip);
		stepRoll.transform.localPosition = new Vector3(0,-90,-1);
		RollstartTime = Time.time;
		nowTimer = Time.time;
	}
	////StepRoll 초기화////
	void initStepRoll () {
		// Looks up the child SpriteText once and starts it hidden.
		if(stepRoll != null) { return; }
		stepRoll = gameObject.GetComponentInChildren<SpriteText>();
		stepRoll.enabled = false;
		stepRoll_Text_Clip = new Rect(-125, -1090, 250, 180 );
	}
}
