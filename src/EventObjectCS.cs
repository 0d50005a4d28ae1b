/*
 * Drives one scripted event actor. setAnimation fixes its kind (indexType), gives it a drop shadow
 * and sets the clip wrap modes; setMove and setMotion then give it a target, a speed and a clip.
 * Each frame Update walks it toward wantLocation and runs timed jump phases for the jumping kinds.
 * It then casts a ray down to place and scale the shadow on the nearest map surface and, unless a
 * jump motion is active, pins the actor to that surface. Kind 0 skips all of this except plain
 * movement and ignores setMotion.
 */
using UnityEngine;

public class EventObjectCS : MonoBehaviour {
	////////////////////[EventObject Define]////////////////////
	private int indexType;
	/// <summary>
	/// Position in the current kind's clip table. Update and the per-kind animation methods compare
	/// it with fixed indices, such as 4 and 5 for a player jump or 2 and 3 for a boss jump.
	/// </summary>
	private int motionIndex;
	/// <summary>
	/// Units per second toward wantLocation; setMove may lower it so the trip takes about one
	/// second.
	/// </summary>
	private float moveSpeed;
	/// <summary>
	/// Target of the movement. Its y is the actor's height when setMove was called, and
	/// setObjectJumpMove measures distance at that height.
	/// </summary>
	private Vector3 wantLocation;
	/// <summary>
	/// True when setMove turned the actor toward its target, false when it turned its back to it.
	/// </summary>
	private bool isForword;
	////가까운 평면 위치////
	private Transform PlaneTransform;
	/// <summary>
	/// Time.time of the last setMotion call. setPlay calls made from inside Update leave it alone,
	/// so the phases of the jump loop clip keep counting from the start of the jump.
	/// </summary>
	private float JumpWaitTime;
	
	//////////그래픽 관련//////////
	private string[] ACT_P2 = new string[] {"Idle_01","Walk_01","Attackidle_01","Run_01","Jump_S","Jump_L","Jump_E","EV_Call_S","EV_Call_L","EV_Call_E","EV_Lift_S","EV_Lift_L","Idle_01","Idle_01","Idle_01","Idle_01","Idle_01","Idle_01","EV_Say_S","EV_Say_L","EV_Flyidle_L"};
	/// <summary>
	/// Clip names per kind, indexed by motionIndex. Each player table from kind 2 to 6 has the jump
	/// start, loop and end at 4, 5 and 6, while the tables for kinds 7 and 9 have them at 2, 3 and
	/// 4.
	/// </summary>
	private string[] ACT_P3 = new string[] {"Idle_01","Walk_01","Attackidle_01","Run_01","Jump_S","Jump_L","Jump_E","EV_Call_S","EV_Call_L","EV_Call_E","EV_Idle_L","EV_Looksky_S","EV_Looksky_L","Idle_01","Idle_01","Idle_01","Idle_01","Idle_01","EV_Say_S","EV_Say_L"};
	private string[] ACT_P4 = new string[] {"Idle_01","Walk_01","Attackidle_01","Run_01","Jump_S","Jump_L","Jump_E","EV_Call_S","EV_Call_L","EV_Call_E","EV_Pointing_S","EV_Pointing_L","EV_Stopflash_S","EV_Stopflash_L","EV_OMG_S","EV_OMG_L","EV_Looksky_S","EV_Looksky_L","EV_Say_S","EV_Say_L","EV_Lift_S","EV_Lift_L"};
	private string[] ACT_P5 = new string[] {"Idle_01","Walk_01","Attackidle_01","Run_01","Jump_S","Jump_L","Jump_E","EV_Call_S","EV_Call_L","EV_Call_E","EV_Seering_L","EV_LookWW_S","EV_LookWW_L","Flyidle_01","Idle_01","Idle_01","Idle_01","Idle_01","EV_Say_S","EV_Say_L","EV_Seering_S","EV_Seering_E","EV_Seering_EL"};
	private string[] ACT_P6 = new string[] {"Idle_01","Walk_01","Attackidle_01","Run_01","Jump_S","Jump_L","Jump_E","EV_Call_S","EV_Call_L","EV_Call_E","EV_Runstop_S","EV_Runstop_L","Idle_01","Idle_01","Idle_01","Idle_01","Idle_01","Idle_01","EV_Say_S","EV_Say_L"};
	private string[] ACT_B7 = new string[] {"Idle_01","Walk_01","Jump_S","Jump_L","Jump_E","EV_Lost_L","EV_Start_S","EV_Start_L"};
	private string[] ACT_B8 = new string[] {"Idle_01","Walk_01","Skill_01","EV_Lost_L","EV_Start_L","EV_Start_E"};
	private string[] ACT_B9 = new string[] {"Idle_01","Walk_01","Jump_S","Jump_L","Jump_E","Skill_05","EV_Lost_S","EV_Lost_L","EV_Dial_L","EV_Brrr_S","EV_Brrr_L","EV_Start_S"};
	private string[] ACT_B10 = new string[] {"Idle_01","Walk_01","Skill_01","Skill_03","EV_Lost_L","EV_Start_S"};
	private string[] ACT_B11 = new string[] {"Idle_01","Walk_01","Skill_01","EV_Lost_L","EV_Start_01_L","EV_Start_01_E","EV_Start_02_L","EV_Start_02_E"};
	private string[] ACT_B12 = new string[] {"Idle_01","Walk_01","Down_S0","Down_E","EV_Start_S","EV_Start_L","EV_Lost_L"};
	private string[] ACT_B13 = new string[] {"Idle_01","Walk_01","Skill_01","EV_Pointing_S","EV_Pointing_L","EV_Lost_L","EV_Start_S","EV_Start_L"};
	private string[] ACT_M14 = new string[] {"Idle_01","Walk_01"};
	private string[] ACT_M15 = new string[] {"Idle_01","Walk_01"};
	//////////////////////////////////////////////////////////////
	// Update is called once per frame
	void Update () {
		////복장과 무적물체 무시////
		if(indexType==0) { setObjectMove(); return; }
		////그래픽 Update////
		if(indexType==2){ setAniSuperman(); }
		else if(indexType<7) { setAniPlayer(); }
		else if(indexType==7 || indexType==9) { setAniBoss(); }
		else { setObjectMove(); }
		////Plane 검색////
		RaycastHit[] hits;
		// The ray starts half a unit above the actor's origin and reaches 4.2 units down. A hit
		// distance of 0.5 therefore puts the surface at the actor's origin, and anything under 0.5
		// puts it above.
		hits = Physics.RaycastAll(transform.position-new Vector3(0,-0.5f,0),Vector3.down,4.2f);
		int i = 0;
		float distance = 100;
		bool couldBe = false;		// 정상적으로 충돌검사 됨
		int temIndex = 0;
		// Parks the shadow far below the scene first, so it is out of view when no map surface is
		// hit this frame.
		PlaneTransform.position = new Vector3(0,-100,0);
		while (i < hits.Length)
		{
			RaycastHit hit = hits[i];
			// Only colliders whose root is named Map_Prefab count as ground. RaycastAll returns
			// hits in no set order, hence the scan for the smallest distance; with >= a tie goes
			// to the later hit.
			if(hit.transform.root.name=="Map_Prefab") {
				if(distance>=hit.distance) {
					distance = hit.distance;
					temIndex = i;
					couldBe = true;
				}
			}
			i++;
		}
		////Plane 조정////
		if(couldBe) {
			// The small lift keeps the shadow just above the surface it lies on.
			PlaneTransform.position = new Vector3(hits[temIndex].point.x,hits[temIndex].point.y+0.005f,hits[temIndex].point.z);
			// The shadow shrinks as the floor gets farther away: at distance 0.5 the scale is 11,
			// and at 3.25 it reaches 0, where it stays.
			float temScale = Mathf.Max(0, 13 - (distance) * 4);
			PlaneTransform.localScale = new Vector3(temScale,temScale,0.1f);
			// This sets the world rotation, so the shadow lies flat whatever yaw the parent actor
			// has.
			PlaneTransform.rotation = Quaternion.Euler(90,0,0);
		}
		////Jump 점프////
		if(indexType==2) {
			// Clearing couldBe skips the ground pinning at the end of Update, so these motions are
			// not pulled back onto the surface while they play.
			if(motionIndex==4 || motionIndex==10 || motionIndex==11 || motionIndex==20) {
				couldBe = false;
			}else if(motionIndex==5) {
				// During the jump loop only setJumpPlayer may put the actor on the ground. Pinning
				// is skipped either way, so the fall speed set this frame is not undone.
				setJumpPlayer(couldBe,distance);
				couldBe = false;
			}
		}else if(indexType==3) {
			if(motionIndex==4) {
				couldBe = false;
			}else if(motionIndex==5) {
				setJumpPlayer(couldBe,distance);
				couldBe = false;
			}
		}else if(indexType==4) {
			if(motionIndex==4 || motionIndex==20 || motionIndex==21) {
				couldBe = false;
			}else if(motionIndex==5) {
				setJumpPlayer(couldBe,distance);
				couldBe = false;
			}
		}else if(indexType==5) {
			if(motionIndex==4 || motionIndex==13) {
				couldBe = false;
			}else if(motionIndex==5) {
				setJumpPlayer(couldBe,distance);
				couldBe = false;
			}
		}else if(indexType==6) {
			if(motionIndex==4) {
				couldBe = false;
			}else if(motionIndex==5) {
				setJumpPlayer(couldBe,distance);
				couldBe = false;
			}
		}else if(indexType==7 || indexType==9) {
			// Bosses jump with clips 2 and 3 and land through setJumpBoss.
			if(motionIndex==2) {
				couldBe = false;
			}else if(motionIndex==3) {
				setJumpBoss(couldBe,distance);
				couldBe = false;
			}
		}
		////지형지물과 다른 각도면 쭉매끄럽게 이동////
		if(couldBe) {
			// Both branches end at the hit point. For example, a hit at 1.2 drops the actor by
			// 0.7. A hit at 0.3 means the surface is above its origin, so y is set to the shadow's
			// y minus its 0.005 lift.
			if(distance>0.5f) {
				transform.position -= new Vector3(0,distance-0.5f,0);
			}else{
				float value = transform.position.y - (PlaneTransform.position.y - 0.005f);
				transform.position = new Vector3(transform.position.x, transform.position.y - value, transform.position.z);
			}
		}
	}
	////모션변경////
	void setPlay (int temindex) {
		// The index is stored before playing because Update's jump checks read it. It must lie
		// inside the chosen kind's table, or the array lookup throws. Kind 1 has no table, so only
		// the index is stored.
		motionIndex = temindex;
		animation.Stop();
		if(indexType==2) { animation.Play(ACT_P2[temindex]); }
		else if(indexType==3) { animation.Play(ACT_P3[temindex]); }
		else if(indexType==4) { animation.Play(ACT_P4[temindex]); }
		else if(indexType==5) { animation.Play(ACT_P5[temindex]); }
		else if(indexType==6) { animation.Play(ACT_P6[temindex]); }
		else if(indexType==7) { animation.Play(ACT_B7[temindex]); }
		else if(indexType==8) { animation.Play(ACT_B8[temindex]); }
		else if(indexType==9) { animation.Play(ACT_B9[temindex]); }
		else if(indexType==10) { animation.Play(ACT_B10[temindex]); }
		else if(indexType==11) { animation.Play(ACT_B11[temindex]); }
		else if(indexType==12) { animation.Play(ACT_B12[temindex]); }
		else if(indexType==13) { animation.Play(ACT_B13[temindex]); }
		else if(indexType==14 || indexType==16) { animation.Play(ACT_M14[temindex]); }
		else if(indexType==15) { animation.Play(ACT_M15[temindex]); }
	}
	////외부접근////
	public void setAnimation (int temtype,Vector3 temLoc,float temY) {
		// Must run before setMove or setMotion. Setting wantLocation to the spawn point keeps the
		// actor still until setMove gives it a target.
		indexType = temtype;
		transform.position = temLoc;
		wantLocation = temLoc;
		transform.eulerAngles = new Vector3(0,temY,0);
		isForword = false; moveSpeed = 0;
		////무적물체 설정////
		if(indexType>0) {
			// Reuses a child named Plane when GManagerCS finds one, otherwise loads Prefab/Plane
			// and parents it to the actor.
			PlaneTransform = GManagerCS.instance.FindTransform(transform,"Plane");
			if(PlaneTransform == null) {
				Object temPrefab = Resources.Load("Prefab/Plane");
				if(temPrefab != null) {
					var temPlane = Instantiate(temPrefab, transform.position,transform.rotation) as GameObject;
					PlaneTransform = temPlane.transform;
					PlaneTransform.parent = transform;
					PlaneTransform.localRotation = Quaternion.Euler(new Vector3(90,0,0));
				}
			}
		}
		////초기화////
		switch (indexType) {
		// Every clip loops by default and only the listed indices play once. The animation methods
		// wait for !animation.isPlaying on index 4 for players, 2 for bosses and 10 for kind 2.
		// Those clips must stay Once, or the actor never moves on to the following clip.
		case 2:
			for(int i=0 ; i<ACT_P2.Length ; i++) {
				animation[ACT_P2[i]].wrapMode = WrapMode.Loop;
			}
			animation[ACT_P2[4]].wrapMode = WrapMode.Once;
			animation[ACT_P2[6]].wrapMode = WrapMode.Once;
			animation[ACT_P2[7]].wrapMode = WrapMode.Once;
			animation[ACT_P2[9]].wrapMode = WrapMode.Once;
			animation[ACT_P2[10]].wrapMode = WrapMode.Once;
			animation[ACT_P2[18]].wrapMode = WrapMode.Once;
			break;
		case 3:
			for(int i=0 ; i<ACT_P3.Length ; i++) {
				animation[ACT_P3[i]].wrapMode = WrapMode.Loop;
			}
			animation[ACT_P3[4]].wrapMode = WrapMode.Once;
			animation[ACT_P3[6]].wrapMode = WrapMode.Once;
			animation[ACT_P3[7]].wrapMode = WrapMode.Once;
			animation[ACT_P3[9]].wrapMode = WrapMode.Once;
			animation[ACT_P3[11]].wrapMode = WrapMode.Once;
			animation[ACT_P3[18]].wrapMode = WrapMode.Once;
			break;
		case 4:
			for(int i=0 ; i<ACT_P4.Length ; i++) {
				animation[ACT_P4[i]].wrapMode = WrapMode.Loop;
			}
			animation[ACT_P4[4]].wrapMode = WrapMode.Once;
			animation[ACT_P4[6]].wrapMode = WrapMode.Once;
			animation[ACT_P4[7]].wrapMode = WrapMode.Once;
			animation[ACT_P4[9]].wrapMode = WrapMode.Once;
			animation[ACT_P4[10]].wrapMode = WrapMode.Once;
			animation[ACT_P4[12]].wrapMode = WrapMode.Once;
			animation[ACT_P4[14]].wrapMode = WrapMode.Once;
			animation[ACT_P4[16]].wrapMode = WrapMode.Once;
			animation[ACT_P4[18]].wrapMode = WrapMode.Once;
			animation[ACT_P4[20]].wrapMode = WrapMode.Once;
			break;
		case 5:
			for(int i=0 ; i<ACT_P5.Length ; i++) {
				animation[ACT_P5[i]].wrapMode = WrapMode.Loop;
			}
			animation[ACT_P5[4]].wrapMode = WrapMode.Once;
			animation[ACT_P5[6]].wrapMode = WrapMode.Once;
			animation[ACT_P5[7]].wrapMode = WrapMode.Once;
			animation[ACT_P5[9]].wrapMode = WrapMode.Once;
			animation[ACT_P5[11]].wrapMode = WrapMode.Once;
			animation[ACT_P5[18]].wrapMode = WrapMode.Once;
			animation[ACT_P5[20]].wrapMode = WrapMode.Once;
			animation[ACT_P5[21]].wrapMode = WrapMode.Once;
			break;
		case 6:
			for(int i=0 ; i<ACT_P6.Length ; i++) {
				animation[ACT_P6[i]].wrapMode = WrapMode.Loop;
			}
			animation[ACT_P6[4]].wrapMode = WrapMode.Once;
			animation[ACT_P6[6]].wrapMode = WrapMode.Once;
			animation[ACT_P6[7]].wrapMode = WrapMode.Once;
			animation[ACT_P6[9]].wrapMode = WrapMode.Once;
			animation[ACT_P6[10]].wrapMode = WrapMode.Once;
			animation[ACT_P6[18]].wrapMode = WrapMode.Once;
			break;
		case 7:
			for(int i=0 ; i<ACT_B7.Length ; i++) {
				animation[ACT_B7[i]].wrapMode = WrapMode.Loop;
			}
			animation[ACT_B7[2]].wrapMode = WrapMode.Once;
			animation[ACT_B7[4]].wrapMode = WrapMode.Once;
			animation[ACT_B7[6]].wrapMode = WrapMode.Once;
			break;
		case 8:
			for(int i=0 ; i<ACT_B8.Length ; i++) {
				animation[ACT_B8[i]].wrapMode = WrapMode.Loop;
			}
			animation[ACT_B8[2]].wrapMode = WrapMode.Once;
			animation[ACT_B8[5]].wrapMode = WrapMode.Once;
			break;
		case 9:
			for(int i=0 ; i<ACT_B9.Length ; i++) {
				animation[ACT_B9[i]].wrapMode = WrapMode.Loop;
			}
			animation[ACT_B9[2]].wrapMode = WrapMode.Once;
			animation[ACT_B9[4]].wrapMode = WrapMode.Once;
			animation[ACT_B9[5]].wrapMode = WrapMode.Once;
			animation[ACT_B9[6]].wrapMode = WrapMode.Once;
			animation[ACT_B9[9]].wrapMode = WrapMode.Once;
			animation[ACT_B9[11]].wrapMode = WrapMode.Once;
			break;
		case 10:
			for(int i=0 ; i<ACT_B10.Length ; i++) {
				animation[ACT_B10[i]].wrapMode = WrapMode.Loop;
			}
			animation[ACT_B10[2]].wrapMode = WrapMode.Once;
			animation[ACT_B10[3]].wrapMode = WrapMode.Once;
			animation[ACT_B10[5]].wrapMode = WrapMode.Once;
			break;
		case 11:
			for(int i=0 ; i<ACT_B11.Length ; i++) {
				animation[ACT_B11[i]].wrapMode = WrapMode.Loop;
			}
			animation[ACT_B11[2]].wrapMode = WrapMode.Once;
			animation[ACT_B11[5]].wrapMode = WrapMode.Once;
			animation[ACT_B11[7]].wrapMode = WrapMode.Once;
			break;
		case 12:
			for(int i=0 ; i<ACT_B12.Length ; i++) {
				animation[ACT_B12[i]].wrapMode = WrapMode.Loop;
			}
			animation[ACT_B12[2]].wrapMode = WrapMode.Once;
			animation[ACT_B12[3]].wrapMode = WrapMode.Once;
			animation[ACT_B12[4]].wrapMode = WrapMode.Once;
			break;
		case 13:
			for(int i=0 ; i<ACT_B13.Length ; i++) {
				animation[ACT_B13[i]].wrapMode = WrapMode.Loop;
			}
			animation[ACT_B13[2]].wrapMode = WrapMode.Once;
			animation[ACT_B13[3]].wrapMode = WrapMode.Once;
			animation[ACT_B13[6]].wrapMode = WrapMode.Once;
			break;
		// Kinds 14 and 16 share one table.
		case 14:case 16:
			for(int i=0 ; i<ACT_M14.Length ; i++) {
				animation[ACT_M14[i]].wrapMode = WrapMode.Loop;
			}
			break;
		case 15:
			for(int i=0 ; i<ACT_M15.Length ; i++) {
				animation[ACT_M15[i]].wrapMode = WrapMode.Loop;
			}
			break;
		}
	}
	public void setMove (Vector3 temLoc,float temSpeed,float temY) {
		// The target keeps the actor's current height, so the walk itself is horizontal.
		wantLocation = new Vector3(temLoc.x,transform.position.y,temLoc.z);
		moveSpeed = temSpeed;
		float tem_Distance = Vector3.Distance(wantLocation,transform.position);
		// For example, speed 5 toward a point 3 away becomes speed 3, arriving in about one
		// second. A speed over 100 that also exceeds the distance instead teleports the actor and
		// stops it.
		if(tem_Distance<moveSpeed) {
			if(moveSpeed>100) { moveSpeed = 0; transform.position = wantLocation; }
			else{ moveSpeed = tem_Distance; }
		}
		// temY is only tested for zero here: zero faces the actor toward the target, and any other
		// value turns its back to it.
		if(temY == 0) { isForword = true; }
		else{ isForword = false; }
		// Atan2 of the target's local x and z gives its bearing from the current forward, and that
		// bearing is added to the present yaw. For example, a point straight to the right gives
		// 90.
		Vector3 relative = transform.InverseTransformPoint(temLoc);
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		if(!isForword) {
			transform.eulerAngles = new Vector3(0,transform.eulerAngles.y+angle+180,0);
		}else{
			transform.eulerAngles = new Vector3(0,transform.eulerAngles.y+angle,0);
		}
	}
	public void setMotion (int temMotion) {
		if(indexType==0) { return; }
		setPlay(temMotion);
		// Marks the start time for the timed jump phases in setAniSuperman, setAniPlayer and
		// setAniBoss.
		JumpWaitTime = Time.time;
	}
	////슈퍼맨 그래픽////
	void setAniSuperman () {
		////Jump////
		if(motionIndex==4) {
			// Within clip 4 there is no lift for the first 0.5 s; after that the actor rises at 6,
			// then 3, then 1.5 units per second. When the once-only clip ends, it switches to clip
			// 5 without resetting JumpWaitTime.
			float tem_Time = Time.time - JumpWaitTime;
			if(tem_Time > 0.7f) {
				setObjectJumpMove(1.5f);
			}else if(tem_Time > 0.6f) {
				setObjectJumpMove(3);
			}else if(tem_Time > 0.5f) {
				setObjectJumpMove(6);
			}
			if(!animation.isPlaying) {
				setPlay(5);
			}
		}else if(motionIndex==5) {
			Vector3 me_Position = transform.position;
			float tem_Time = Time.time - JumpWaitTime;
			float temHeight = 0;
			// Times count from the jump start. The actor rises at 0.75 units/s until 0.9 s, then
			// falls at 0.75, 1.5 and 3. From 1.2 s it falls at 6 until Update's landing check
			// fires.
			if(tem_Time <= 0.9f) {
				temHeight = 0.75f;
				me_Position += Vector3.up*0.75f;
			}else if(tem_Time <= 1.0f) {
				temHeight = -0.75f;
				me_Position -= Vector3.up*0.75f;
			}else if(tem_Time <= 1.1f) {
				temHeight = -1.5f;
				me_Position -= Vector3.up*1.5f;
			}else if(tem_Time <= 1.2f) {
				temHeight = -3f;
				me_Position -= Vector3.up*3;
			}else{
				temHeight = -6f;
				me_Position -= Vector3.up*6;
			}
			setObjectJumpMove(temHeight);
		}else if(motionIndex==10) {
			// Clip 10 plays once and then hands over to the looping clip 11.
			if(!animation.isPlaying) {
				setPlay(11);
			}
		}else{
			// Any other motion walks toward the target, and Update then pins the actor to the
			// floor.
			setObjectMove();
		}
	}
	////플레이어 그래픽////
	void setAniPlayer () {
		////Jump////
		if(motionIndex==4) {
			// Delays are indexed by indexType-3, so kinds 3 and 4 wait 0.5 s and kinds 5 and 6
			// wait 0.33 s. For example, kind 5 rises at 6 units/s after 0.33 s, at 3 after 0.43 s
			// and at 1.5 after 0.53 s.
			float[] JumpTime = new float[]{0.5f,0.5f,0.33f,0.33f};
			float tem_Time = Time.time - JumpWaitTime;
			if(tem_Time > JumpTime[indexType-3] + 0.2f) {
				setObjectJumpMove(1.5f);
			}else if(tem_Time > JumpTime[indexType-3] + 0.1f) {
				setObjectJumpMove(3f);
			}else if(tem_Time > JumpTime[indexType-3]) {
				setObjectJumpMove(6f);
			}
			if(!animation.isPlaying) {
				setPlay(5);
			}
		}else if(motionIndex==5) {
			// Same stepped fall as setAniSuperman, with the rise lasting 0.9 s for kinds 3 and 4
			// and 0.73 s for kinds 5 and 6.
			float[] JumpTime = new float[]{0.9f,0.9f,0.73f,0.73f};
			Vector3 me_Position = transform.position;
			float tem_Time = Time.time - JumpWaitTime;
			float temHeight = 0;
			if(tem_Time <= JumpTime[indexType-3]) {
				temHeight = 0.75f; me_Position += Vector3.up*0.75f;
			}else if(tem_Time <= JumpTime[indexType-3] + 0.1f) {
				temHeight = -0.75f; me_Position -= Vector3.up*0.75f;
			}else if(tem_Time <= JumpTime[indexType-3] + 0.2f) {
				temHeight = -1.5f; me_Position -= Vector3.up*1.5f;
			}else if(tem_Time <= JumpTime[indexType-3] + 0.3f) {
				temHeight = -3f; me_Position -= Vector3.up*3;
			}else{
				temHeight = -6f; me_Position -= Vector3.up*6;
			}
			setObjectJumpMove(temHeight);
		}else{
			setObjectMove();
		}
	}
	////보스 그래픽////
	void setAniBoss () {
		////Jump////
		if(motionIndex==2) {
			// Indexed by indexType-7. Only kinds 7 and 9 reach this method, so they use the first
			// and last entries, 0.5 and 0.33 s.
			float[] JumpTime = new float[]{0.5f,0,0.33f};
			Vector3 me_Position = transform.position;
			float tem_Time = Time.time - JumpWaitTime;
			if(tem_Time > JumpTime[indexType-7] + 0.2f) {
				me_Position += Vector3.up*1.5f;
				setObjectJumpMove(1.5f);
			}else if(tem_Time > JumpTime[indexType-7] + 0.1f) {
				me_Position += Vector3.up*3f;
				setObjectJumpMove(3f);
			}else if(tem_Time > JumpTime[indexType-7]) {
				me_Position += Vector3.up*6f;
				setObjectJumpMove(6f);
			}
			if(!animation.isPlaying) {
				setPlay(3);
			}
		}else if(motionIndex==3) {
			// The rise lasts 0.9 s for kind 7 and 0.73 s for kind 9 before the stepped fall.
			float[] JumpTime = new float[]{0.9f,0,0.73f};
			Vector3 me_Position = transform.position;
			float tem_Time = Time.time - JumpWaitTime;
			float temHeight = 0;
			if(tem_Time <= JumpTime[indexType-7]) {
				temHeight = 0.75f; me_Position += Vector3.up*0.75f;
			}else if(tem_Time <= JumpTime[indexType-7] + 0.1f) {
				temHeight = -0.75f; me_Position -= Vector3.up*0.75f;
			}else if(tem_Time <= JumpTime[indexType-7] + 0.2f) {
				temHeight = -1.5f; me_Position -= Vector3.up*1.5f;
			}else if(tem_Time <= JumpTime[indexType-7] + 0.3f) {
				temHeight = -3f; me_Position -= Vector3.up*3;
			}else{
				temHeight = -6f; me_Position -= Vector3.up*6;
			}
			setObjectJumpMove(temHeight);
		}else{
			setObjectMove();
		}
	}
	////플레이어 점프////
	void setJumpPlayer (bool isRaycast,float temDistance) {
		// Lands only when the ray hit map ground less than half a unit below its start, that is
		// above the actor's origin. It then plays clip 6, the jump end, and drops the actor onto
		// the hit point. Because motionIndex is no longer 5, Update resumes ground pinning
		// afterward.
		if(isRaycast && temDistance<0.5f) {
			setPlay(6);
			float value = transform.position.y - (PlaneTransform.position.y - 0.005f);
			transform.position = new Vector3(transform.position.x, transform.position.y - value, transform.position.z);
		}
	}
	////보스 점프////
	void setJumpBoss (bool isRaycast,float temDistance) {
		// Same landing test as setJumpPlayer, ending on boss clip 4.
		if(isRaycast && temDistance<0.5f) {
			setPlay(4);
			float value = transform.position.y - (PlaneTransform.position.y - 0.005f);
			transform.position = new Vector3(transform.position.x, transform.position.y - value, transform.position.z);
		}
	}
	////Object 이동////
	void setObjectMove () {
		// Moves straight toward wantLocation at moveSpeed units per second and stops once within
		// 0.05. The direction is normalized, so the speed does not depend on the distance left.
		float tem_Distance = Vector3.Distance(wantLocation,transform.position);
		if(tem_Distance >= 0.05) {
		    Vector3 forward = wantLocation - transform.position;
		    forward.Normalize();
			transform.Translate (forward * moveSpeed * Time.deltaTime, Space.World);
		}
	}
	////슈퍼맨 이동////
	void setObjectJumpMove (float temHeight) {
		// Measuring at wantLocation's height makes only the horizontal gap count, so the
		// translation has no vertical part.
		Vector3 me_Position = new Vector3(transform.position.x,wantLocation.y,transform.position.z);
		// temHeight is a vertical speed, and the new y comes from the height read before the
		// translate. For example, 6 units/s over a 0.02 s frame adds 0.12.
		temHeight = transform.position.y + temHeight * Time.deltaTime;
		float tem_Distance = Vector3.Distance(wantLocation,me_Position);
		if(tem_Distance >= 0.05) {
		    Vector3 forward = wantLocation - me_Position;
		    forward.Normalize();
			transform.Translate (forward * moveSpeed * Time.deltaTime, Space.World);
		}
		transform.position = new Vector3(transform.position.x,temHeight,transform.position.z);
	}
}
