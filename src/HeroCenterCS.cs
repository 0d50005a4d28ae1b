/*
 * Places this object, the camera's centre point, in front of the hero. Awake first sets up the
 * managers, restores or picks the start pose, and builds the UI, hero and map in that order.
 * setUpdate is called from elsewhere each frame, not by Unity. Each call eases the point toward a
 * spot 0.35 above the hero and `distance` ahead of it, or onto the hero itself while zoomed. It
 * also starts the background music once, after two seconds. setEventEnd snaps the point with no
 * easing, and setZoomState switches between the two targets.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;

public class HeroCenterCS : MonoBehaviour
{	
	private bool isZoomState;
	private bool isBGM;
	private float moveSpeed;
	private float BgmStartTime;
	public float distance = 0.2f;
	private Transform CenterTransform;
	private Transform HeroTransform;	
	
	void Awake()
	{
		isZoomState = false;
		moveSpeed = 10.0f;
		
		AManager.instance.OnApplicationStart();
		GManagerCS.instance.initManager();
		GManagerCS.instance.setVolume();
		
		Vector3 temLocation = Vector3.zero;
		Quaternion temRotation = Quaternion.identity;
		GManagerCS.instance.isEventScript = false;
		AManager.instance.PlayUICheck = false;
		
		// A false SaveCheck means a new game: the pose comes from the `Area_Player` scene object
		// and ClearTime is reset. Otherwise the pose is rebuilt from the saved three-element
		// arrays, with rotation stored as Euler angles.
		if( AManager.instance.GameSaveClass.SaveCheck == false ){
			Transform temPositionTran = GameObject.Find("Area_Player").transform;
			temLocation = temPositionTran.position;
			temRotation = temPositionTran.rotation;
			GManagerCS.instance.isGameLoad = false;
			AManager.instance.GameSaveClass.ClearTime = 0;
		}else{
			temLocation = new Vector3( AManager.instance.GameSaveClass.PLLocation[0], AManager.instance.GameSaveClass.PLLocation[1], AManager.instance.GameSaveClass.PLLocation[2] );
			temRotation = Quaternion.Euler( new Vector3( AManager.instance.GameSaveClass.PLRotation[0], AManager.instance.GameSaveClass.PLRotation[1], AManager.instance.GameSaveClass.PLRotation[2] ) );
			GManagerCS.instance.isGameLoad = true;
		}
		
		transform.rotation = temRotation;
		// The rotation is set first because `transform.forward` depends on it. For a start at the
		// origin facing +z with distance 0.2, the point lands at (0, 0.35, 0.2).
		transform.position = transform.forward.normalized * distance + temLocation + Vector3.up*0.35f;
		
		GManagerCS.instance.setGameUI();
		
		GManagerCS.instance.initHero( temLocation, temRotation );
		
		
		
		if( AManager.instance.isAssetBundles == false ) {
			GManagerCS.instance.setMap();
		}else{
			// The coroutine runs on this component, so the map load stops if this object is
			// disabled or destroyed.
			StartCoroutine( GManagerCS.instance.WWWsetMap() );
		}
		
		
		UIManagerCS temUIManager = GManagerCS.instance.getUIManager();
		
		if( temUIManager != null ){
			temUIManager.setSkill_Icon();
			temUIManager.setScard();
		}
		
		BgmStartTime = Time.time;
		isBGM = false;
		
		CenterTransform = transform;
		
		GManagerCS.instance.setProgressBar( false );
	}
	
	public void setUpdate()
	{
		// The hero is fetched on first use, so initHero in Awake must already have created it.
		if( HeroTransform == null ) {
			HeroTransform = GManagerCS.instance.getHeroTransform();
		}
		
		Vector3 temLocation = Vector3.zero;
		
		// Zoom is checked before the UI and event guards, so the point keeps following the hero
		// even while those would freeze it.
		if( isZoomState ){
			temLocation = HeroTransform.position + Vector3.up*0.35f;		
			
			CenterTransform.position = Vector3.Lerp( CenterTransform.position, temLocation, moveSpeed * Time.deltaTime );	
			
			return;
		}
		
		if( AManager.instance.PlayUICheck ){
			return;
		}
		
		if( GManagerCS.instance.isEventScript ) {
			return;
		}
		
		temLocation = HeroTransform.forward.normalized * distance + HeroTransform.position + Vector3.up*0.35f;
		// Vector3.Lerp clamps its factor. At 60 fps, 10 × 0.0167 closes about a sixth of the gap
		// per call, and any deltaTime of 0.1 or more jumps straight to the target.
		CenterTransform.position = Vector3.Lerp( CenterTransform.position, temLocation, moveSpeed * Time.deltaTime );
		
		// isBGM is set before the play check, so the music is tried only once. If it was already
		// playing or SoundCheck is nonzero, it is never retried.
		if( isBGM == false && (Time.time - BgmStartTime)>2.0f ){
			isBGM = true;
			
			if( SoundBGM.instance.IsPlaying() == false && AManager.instance.SoundCheck == 0 ){
				GManagerCS.instance.setBGMPlay();
			}
		}
	
	}
	
	public void setEventEnd( Transform temLocation )
	{
		// Uses the same offset formula as setUpdate but sets the position directly.
		transform.position = temLocation.forward.normalized * distance + temLocation.position + Vector3.up*0.35f;	
	}
	
	public void setZoomState( bool isZoom )
	{
		isZoomState = isZoom;
	}
	
}
