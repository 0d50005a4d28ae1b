/*
 * Handles a monster attack collider touching the player on trigger enter and on every stay. A hit
 * is judged only while the monster is in an attack state. The time since AttackStartTime must also
 * fall inside one of the motion's attack windows. Window 0 deals a normal hit through setHit.
 * Window 3 tries a grab through setGrabed_Link. Flags on the shared motion data keep a window from
 * hitting or grabbing twice.
 */
using UnityEngine;

public class MonsterAttackCS : MonoBehaviour {
	
	private Transform monTran;
	private MonsterMoveCS mm;
	private bool isEnter;
	private MonsterMotionData temMMD;
	private float stTime;
	private float edTime;
	private float temTime;
	
	void Awake()
	{
		mm = null;
	}
	
	void OnTriggerEnter( Collider other )
	{
		setCrash( other );
	}
	
	void OnTriggerStay( Collider other )
	{
		setCrash( other );
	}
	
	private void setCrash( Collider other )
	{
		if( AManager.instance.PlayUICheck ){
			return;
		}
		
		// The MonsterMoveCS and root transform are looked up from the hierarchy root on first
		// contact and reused.
		if( mm == null ){
			monTran = transform.root;
			mm = monTran.GetComponent<MonsterMoveCS>();
		}
		
		isEnter = false;
		stTime = 0.0f;
		edTime = 0.0f;
		
		temMMD = null;
		
		temTime = Time.time - mm.AttackStartTime;
		
		switch( mm.monsterState )
		{
		// Only these monster states count as attacking; any other state ignores the contact.
		case 10: case 11: case 12: case 13: case 14: case 15: case 17: case 18: case 22: case 23: case 24: case 25: case 26:
			isEnter = true;
			break;
		}
		
		if( isEnter == false ) return;
		
		isEnter = false;
		

			
		if( other.gameObject.tag == "Player" ){
			temMMD = mm.getMMD( mm.monsterState );
			
			if( temMMD == null ) {
				Debug.Log( "MonsterAttackCS : NULL" );
				return;
			}
			isEnter = true;
		}
		
		
		if( isEnter == false ) return;
		
		
		
		isEnter = false;
		
		// AttEndTime, isJudge, AttackLocation, AttackType and AttHitLength are read at the same
		// index, so each must be at least as long as AttStartTime.
		for( int j = 0; j < temMMD.AttStartTime.Length; j++ ){
			stTime = mm.getMonsterSlowTime( temMMD.AttStartTime[j] );
			edTime = mm.getMonsterSlowTime( temMMD.AttEndTime[j] );
			
			// OnTriggerStay fires every physics step, so isJudge stops a window from hitting again
			// once it has landed.
			if( temTime >= stTime && temTime <= edTime && temMMD.isJudge[j] == false ){
				if( temMMD.AttackLocation[j] == 0 ){
					// The player's collider must sit on a child of the object holding
					// PlayerMoveCS.
					PlayerMoveCS pm = other.gameObject.transform.parent.GetComponent<PlayerMoveCS>();
					
					int monAttack = mm.getMonsterAttack();
					
					bool isHIT = pm.setHit( true, monTran.position, monTran.rotation, monAttack, temMMD.AttackType[j], temMMD.AttHitLength[j] );
					
					if( isHIT ){
						temMMD.isJudge[j] = true;
						SoundEFF3.instance.Play( 1 );
					}
					
				}else if( temMMD.AttackLocation[j] == 3 ){
					if( temMMD.isGrab == false ){
						
						float linkTime = mm.setGrabAttack_UnlinkTime();
						
						int monAttack = mm.getMonsterAttack();
						Transform temTran = GManagerCS.instance.FindTransform( monTran, "Grab" );
						
						PlayerMoveCS pm = other.gameObject.transform.parent.GetComponent<PlayerMoveCS>();
						
						// Dead, armoured, sped-up or listed player states block the grab without
						// setting isGrab, so a later stay can try again.
						if( AManager.instance.HeroClass[AManager.instance.GameSaveClass.PlayHeroIndex].Health <= 0.0f ) return;
						if( pm.getArmorType() ) return;
						if( pm.isSpeedUp ) return;
						if( pm.PlayerState == 32 || pm.PlayerState == 22 ) return;
						if( pm.PlayerState == 39 || pm.PlayerState == 40 || pm.PlayerState == 41 || pm.PlayerState == 37 ) return;
						if( pm.PlayerState == 38 || pm.PlayerState == 36 ) return;
						
						bool isGrab = pm.setGrabed_Link( temTran, monTran.eulerAngles.y, linkTime, monAttack );
						
						if( isGrab ){
							mm.setGrabAttack_State();
							temMMD.isGrab = true;
						}
					
					}
				}
				
				// At most one matching window is handled per contact.
				break;
			}
		}
		
		
	}
	
}
