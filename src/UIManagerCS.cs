/*
 * Runs an in-game HUD. It reads a virtual joystick from the mouse when AManager reports the
 * emulator, or from touches otherwise, and turns fire and skill button presses into flags that
 * other code reads and clears with initKeyButton. Each Update, unless AManager's PlayUICheck or
 * GManagerCS's isEventScript is set, it moves the joystick knob and then redraws the HP, MP,
 * experience, cooldown and not-enough-energy overlays from the current hero's data, and it eases
 * the monster HP bar. Public set methods show the hit, critical, saving, level-up and cheat-damage
 * pop-ups by stamping a start time, and Update hides each one two seconds later. Start calls
 * setIPad to lay out the widgets for the screen size before it computes the joystick rectangle, so
 * that rectangle is taken from the moved positions.
 */
using UnityEngine;
using System;

public class UIManagerCS : MonoBehaviour {
	
	/// <summary>
	/// If left unset, Start uses this object's transform root. Its world position is added to the
	/// joystick's local position to place the joystick rectangle.
	/// </summary>
	private GameObject UI_Parents;
	/// <summary>
	/// Found lazily by the name "EZGUI_Camera" on the first input frame, then used to turn screen
	/// positions into world points at depth 10.
	/// </summary>
	private Camera UI_Camera;

	/// <summary>
	/// Joystick background. Its rectangle at rest is the area that grabs the joystick, and its name
	/// "JoystickBG" never sets a flag in SJUIButton_Delegate.
	/// </summary>
	public UIButton UI_Joystick;
	/// <summary>
	/// Knob sprite, visible only while the joystick is held.
	/// </summary>
	public PackedSprite UI_OnJoystick;
	
	public PackedSprite UI_PlayerBack;
	public PackedSprite UI_Level;
	/// <summary>
	/// setSkill_Icon, setCoolTime and setFailSkill index slots 0 to 4 across this array and the
	/// parallel UI_OffSkill, UI_FailSkill and skill image arrays.
	/// </summary>
	public UIButton[] UI_Skill;
	public UIButton UI_Fire;
	public PackedSprite[] UI_OffSkill;
	public PackedSprite[] UI_FailSkill;
	public PackedSprite UI_Face;
	/// <summary>
	/// In UI_HP and UI_MP, index 1 is clipped straight to the current value and index 0 trails
	/// behind it. UI_Exp holds segment sprites that are lit in proportion to experience.
	/// </summary>
	public PackedSprite[] UI_HP, UI_MP, UI_Exp;
	public PackedSprite UI_MonBack;
	/// <summary>
	/// Index 1 jumps to the new monster HP, and index 0 eases toward it.
	/// </summary>
	public PackedSprite[] UI_MonHP;

	public PackedSprite UI_Hit, UI_Critical, UI_Saving;
	
	/// <summary>
	/// setCoolTime clips each on-image to a height that grows from 0 to 20 as the cooldown fills.
	/// </summary>
	public PackedSprite[] UI_Skill_OnImg;
	public PackedSprite[] UI_Skill_OffImg;
	
	public SpriteText UI_LevelText;
	
	public SpriteText UI_HitText;
	public PackedSprite UI_Screen;
	public UIButton[] UI_SCard_Button;
	public PackedSprite[] UI_SCard;

	public UIButton UI_Pause;
	public PackedSprite UI_LevelUp;

	public SpriteText UI_CheatDamage;
	
	/// <summary>
	/// Set true by SJUIButton_Delegate, and stays true until initKeyButton clears it. Index n
	/// belongs to the button named "Skill" followed by n+1.
	/// </summary>
	[HideInInspector]
	public bool[] isSkill;
	[HideInInspector]
	public bool isFire;
	
	private bool isPad;
	
	/// <summary>
	/// Knob offset from the centre, with each axis divided by half the joystick size, so the
	/// clamping keeps it within -1 to 1. Reset sets it to zero.
	/// </summary>
	[HideInInspector]
	public Vector2 JoystickPosition = Vector2.zero;
	/// <summary>
	/// An axis whose magnitude is below this value is zeroed. It starts at zero, so it has no
	/// effect unless it is set.
	/// </summary>
	[HideInInspector]
	public Vector2 deadzone = Vector2.zero;
	[HideInInspector]
	public bool normalize;
	[HideInInspector]
	public int tapCount;
	private float tapTimeWindow;
	
	/// <summary>
	/// -1 while no pointer holds the joystick. The mouse path uses 0 and the touch path uses the
	/// touch's fingerId.
	/// </summary>
	private int lastFingerID = -1;
	/// <summary>
	/// Releases the joystick: it restores the rest rectangle, forgets the holder, hides the knob
	/// and zeroes the output. Update calls it when the mouse button is up, when there are no
	/// touches, or through LatchedFinger.
	/// </summary>
	void Reset()
	{
		PixelInset = defaultRect;
		lastFingerID = -1;
		UI_OnJoystick.renderer.enabled = false;
		JoystickPosition.x = 0.0f;
		JoystickPosition.y = 0.0f;
	}
	
	/// <summary>
	/// Releases only when the ending touch is the one holding the joystick, so lifting another
	/// finger keeps the joystick held.
	/// </summary>
	private void LatchedFinger(int fingerID)
	{
		if (lastFingerID == fingerID)
		{
			Reset();
		}
	}
	
	/// <summary>
	/// The joystick rectangle at rest, in UI-camera world units. guiTouchOffset is half its size
	/// and guiCenter is its centre.
	/// </summary>
	private Rect defaultRect;
	private Vector2 guiTouchOffset;
	private Vector2 guiCenter;
	
	private Rect PixelInset;
	/// <summary>
	/// SJUIButton_Delegate matches button names against this list, and the position of the match
	/// selects the action.
	/// </summary>
	private string[] keyname = {"JoystickBG", "Fire", "Pause", "Skill1", "Skill2", "Skill3", "Skill4", "Skill5"};
	
	/// <summary>
	/// Seconds since the monster bar was last shown. Start sets it to 100 so the bar stays hidden
	/// until setMonsterHp resets it to 0.
	/// </summary>
	private float monsterHPcnt = 0;
	private float HitStartTime = 0;
	private float CriticalStartTime = 0;
	private float SavingStartTime = 0;
	private float LevelUpStartTime = 0;
	void Start () {
		// Must run first, because the joystick rectangle below is read from the position setIPad
		// leaves.
		setIPad();
		GManagerCS.instance.isPad = isPad;
		UI_OnJoystick.renderer.enabled = false;
		UI_MonBack.renderer.enabled = false;
		for(int j=0; j<UI_MonHP.Length; j++) { UI_MonHP[j].renderer.enabled = false; }
		monsterHPcnt = 100;
		
		UI_Hit.renderer.enabled = false;
		UI_HitText.renderer.enabled = false;
		
		UI_Critical.renderer.enabled = false;

		UI_Saving.renderer.enabled = false;
		
		UI_LevelUp.renderer.enabled = false;
		
		//set RPG
		setLevel(1);
		
		UI_Joystick.SetValueChangedDelegate(SJUIButton_Delegate);
		
		// One entry longer than the buttons. SJUIButton_Delegate writes keyIndex-3, which reaches
		// 4 for "Skill5".
		isSkill = new bool[UI_Skill.Length+1];
		
		for(int idx=0;idx<UI_Skill.Length;idx++) {
			UI_Skill[idx].SetValueChangedDelegate(SJUIButton_Delegate);
		}
		UI_Fire.SetValueChangedDelegate(SJUIButton_Delegate);
		
		if(UI_Parents == null) {
			UI_Parents = transform.root.gameObject;
		}
		
		// Lower-left corner of the joystick, found by subtracting half its size from its centre.
		// For example, a centre at (-100,-70) with size 40 gives a Rect at (-120,-90) that is 40
		// by 40.
		float x = UI_Parents.transform.position.x + UI_Joystick.transform.localPosition.x - UI_Joystick.width/2;
		float y = UI_Parents.transform.position.y + UI_Joystick.transform.localPosition.y - UI_Joystick.height/2;
		PixelInset = new Rect(x, y, UI_Joystick.width, UI_Joystick.height);
		defaultRect = PixelInset;
		
		guiTouchOffset.x = defaultRect.width*0.5f;
		guiTouchOffset.y = defaultRect.height*0.5f;
		guiCenter.x = defaultRect.x+guiTouchOffset.x;
		guiCenter.y = defaultRect.y +guiTouchOffset.y;
		
		// Limits for the rectangle's corner: it may slide half its size either way from rest. That
		// range is what keeps JoystickPosition within -1 to 1.
		guiBoundary.min = new Vector2(defaultRect.x-guiTouchOffset.x, defaultRect.y-guiTouchOffset.y);
		
		guiBoundary.max = new Vector2(defaultRect.x+guiTouchOffset.x, defaultRect.y+guiTouchOffset.y);
		
		UI_CheatDamage.renderer.enabled = false;
	}
	
	void Disable() {
		gameObject.active = false;
	}
	
	Boundary guiBoundary = new Boundary();
	
	/// <summary>
	/// Touch-loop scratch values kept between frames. The mouse branch declares its own local
	/// guiTouchPos instead.
	/// </summary>
	Touch touch;
	Vector3 BorderPos;
	Vector2 TouchPos;
	Vector2 guiTouchPos;
	
	/// <summary>
	/// Gauge widths shown on screen. Each frame they ease toward their targets.
	/// </summary>
	float nowHpGauge = 0;
	float nowMpGauge = 0;
	Rect temRect;
	float nowMonHpGauge = 0;
	int nowMonHp = 0;
	
	void Update() {
		if(AManager.instance.PlayUICheck) {
			return;
		}
		
		if(GManagerCS.instance.isEventScript)
		{
			return;
		}
		
		// The emulator uses the mouse path, and devices use the touch path.
		bool isMouse = true;
		if(AManager.instance.getEmulater()) {
			isMouse = true;
		} else {
			isMouse = false;
		}
		
		if(isMouse) {
			if (Input.GetMouseButton(0)) {
				if(UI_Camera == null) {
					GameObject camera = GameObject.Find("EZGUI_Camera");
					UI_Camera = camera.GetComponent<Camera>();
				}
				
				Vector3 mp = UI_Camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
				Vector2 MouseVec = new Vector2(mp.x, mp.y);
				
				Vector2 guiTouchPos = MouseVec - guiTouchOffset;
				
				// The mouse grabs the joystick only by pressing inside the rest rectangle while
				// nothing else holds it. After that, dragging outside keeps it held until the
				// button is released. The else branch hides the knob, but the held branch below
				// shows it again in the same frame.
				if (HitTest(MouseVec, defaultRect) && lastFingerID == -1) {
					lastFingerID = 0;
				} else {
					UI_OnJoystick.renderer.enabled = false;
				}

				if (lastFingerID == 0) {
					float x = Mathf.Clamp(guiTouchPos.x, guiBoundary.min.x, guiBoundary.max.x);
					float y = Mathf.Clamp(guiTouchPos.y, guiBoundary.min.y, guiBoundary.max.y);
					
					PixelInset = new Rect(x,
					                      y,
					                      PixelInset.width,
					                      PixelInset.height);
					
					// Example: a rest corner at x=0 with width 40 gives an offset of 20 and a
					// centre of 20. A pointer at 30 gives a corner of 10, so JoystickPosition.x =
					// (10+20-20)/20 = 0.5. A pointer at 80 clamps to a corner of 20, which gives
					// 1.
					JoystickPosition.x = ((PixelInset.x + guiTouchOffset.x) - guiCenter.x)/guiTouchOffset.x;
					JoystickPosition.y = ((PixelInset.y + guiTouchOffset.y) - guiCenter.y)/guiTouchOffset.y;
					
					float absJoyPosX = Mathf.Abs(JoystickPosition.x);
					float absJoyPosY = Mathf.Abs(JoystickPosition.y);
					if (absJoyPosX < deadzone.x)
					{
						JoystickPosition.x = 0;
					}
					if (absJoyPosY < deadzone.y)
					{
						JoystickPosition.y = 0;
					}
					
					UI_OnJoystick.renderer.enabled = true;
					
					
					//Touch 위치에 따른 조이스틱 이동으로 구현
					float phytagoras_x = MouseVec.x - guiCenter.x;
					float phytagoras_y = MouseVec.y - guiCenter.y;
					
					float phytagoras_distance = Mathf.Abs(phytagoras_x*phytagoras_x) + Mathf.Abs(phytagoras_y * phytagoras_y);
					
					int radius = 20;
					float phytagoras_x3 = 0;
					float phytagoras_y3 = 0;
					if (phytagoras_distance >= radius * radius)
					{
						float theta = Mathf.Atan2(phytagoras_y, phytagoras_x);
						
						phytagoras_x3 = radius * Mathf.Cos(theta);
						phytagoras_y3 = radius * Mathf.Sin(theta);
						UI_OnJoystick.transform.position = new Vector3(guiCenter.x + phytagoras_x3, guiCenter.y + phytagoras_y3, -20);
					}
					else
					{
						UI_OnJoystick.transform.position = new Vector3(MouseVec.x, MouseVec.y, -20);
					}
				}
			} else {
				Reset();
			}
		} else {
			if(UI_Camera == null) {
				GameObject camera = GameObject.Find("EZGUI_Camera");
				UI_Camera = camera.GetComponent<Camera>();
			}
			// With no touches at all, the joystick is released.
			if (Input.touchCount == 0)
			{
				Reset();
			} else {
				for(int i=0; i< Input.touchCount; i++) {
					touch = Input.GetTouch(i);
					BorderPos = UI_Camera.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 10));
					TouchPos = new Vector2(BorderPos.x, BorderPos.y);
					guiTouchPos = TouchPos - guiTouchOffset;
					// A touch that ends or is cancelled lets go of the joystick if it is the joystick
					// finger, and skips the rest of Update this frame, including the gauge refresh.
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
							LatchedFinger(touch.fingerId);
							return;
					}

					// Any touch inside the rest rectangle takes the joystick, even from another
					// finger that is already holding it.
					if (HitTest(TouchPos, defaultRect))
					{
						if (lastFingerID  == -1 || lastFingerID  != touch.fingerId)
						{
							lastFingerID  = touch.fingerId;
						}
					}
					
					// Only the holding finger moves the knob. The break below stops the loop after
					// it, so later touches are not examined this frame.
					if (lastFingerID  == touch.fingerId)
					{
				
						float x = Mathf.Clamp(guiTouchPos.x, guiBoundary.min.x, guiBoundary.max.x);
						float y = Mathf.Clamp(guiTouchPos.y, guiBoundary.min.y, guiBoundary.max.y);
						
						PixelInset = new Rect(x,
										  y,
										  PixelInset.width,
										  PixelInset.height);

						JoystickPosition.x = ((PixelInset.x + guiTouchOffset.x) - guiCenter.x)/guiTouchOffset.x;
						JoystickPosition.y = ((PixelInset.y + guiTouchOffset.y) - guiCenter.y)/guiTouchOffset.y;

						float absJoyPosX = Mathf.Abs(JoystickPosition.x);
						float absJoyPosY = Mathf.Abs(JoystickPosition.y);
						if (absJoyPosX < deadzone.x)
						{
							JoystickPosition.x = 0;
						}
						if (absJoyPosY < deadzone.y)
						{
							JoystickPosition.y = 0;
						}
						
						UI_OnJoystick.renderer.enabled = true;
						
						UI_OnJoystick.transform.position = new Vector3(x+guiTouchOffset.x, y+guiTouchOffset.y, -20);
						
							//Touch 위치에 따른 조이스틱 이동으로 구현
							float phytagoras_x = TouchPos.x - guiCenter.x;
							float phytagoras_y = TouchPos.y - guiCenter.y;
							
							float phytagoras_distance = Mathf.Abs(phytagoras_x*phytagoras_x) + Mathf.Abs(phytagoras_y * phytagoras_y);
							
							int radius = 20;
							// setIPad scales the joystick to half size on pads, so the knob's
							// travel is halved too.
							if(isPad) {
								radius = 10;
							}
							float phytagoras_x3 = 0;
							float phytagoras_y3 = 0;
							if (phytagoras_distance >= radius * radius)
							{
								float theta = Mathf.Atan2(phytagoras_y, phytagoras_x);
								
								phytagoras_x3 = radius * Mathf.Cos(theta);
								phytagoras_y3 = radius * Mathf.Sin(theta);
								UI_OnJoystick.transform.position = new Vector3(guiCenter.x + phytagoras_x3, guiCenter.y + phytagoras_y3, -20);
							}
							else
							{
								UI_OnJoystick.transform.position = new Vector3(TouchPos.x, TouchPos.y, -20);
							}
						
							break;
					} 
				}
			}
		}
		
		// The gauges refresh only when Update gets this far. A release return or one of the early
		// returns skips them for that frame.
		setHP_MP();
		setExp();
		setCoolTime();
		setFailSkill();
		setMonsterHpCalc();
		// Each pop-up hides itself two seconds after its set method stamped its start time.
		if(UI_Hit.renderer.enabled) {
			if(Time.time - HitStartTime > 2) {
				UI_Hit.renderer.enabled = false;
				UI_HitText.renderer.enabled = false;
			}
		}
		
		if(UI_Critical.renderer.enabled) {
			if(Time.time - CriticalStartTime > 2) {
				UI_Critical.renderer.enabled = false;
			}
		}

		if(UI_Saving.renderer.enabled) {
			if(Time.time - SavingStartTime > 2) {
				UI_Saving.renderer.enabled = false;
			}
		}
		
		if(UI_LevelUp.renderer.enabled) {
			if(Time.time - LevelUpStartTime > 2) {
				UI_LevelUp.renderer.enabled = false;
			}
		}
		
		if(AManager.instance.isCheat) {
			if(UI_CheatDamage.renderer.enabled) {
				if(Time.time - DamageStartTime > 2) {
					UI_CheatDamage.renderer.enabled = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Inclusive on all four edges. The rectangle's x and y are its lower-left corner.
	/// </summary>
	private bool HitTest(Vector2 temposition, Rect targetRect)
	{
		if (temposition.x >= targetRect.x && temposition.x <= targetRect.x+targetRect.width &&
			temposition.y >= targetRect.y && temposition.y <= targetRect.y+targetRect.height)
		{
			return true;
		}
		return false;
	}
	
	
	/// <summary>
	/// Start registers this for the joystick, skill and fire buttons. The name loop starts at index
	/// 1, so "JoystickBG" leaves keyIndex at 0 and sets nothing. Flags are only set here, never
	/// cleared.
	/// </summary>
	public void SJUIButton_Delegate(IUIObject uiobj)
	{
		int keyIndex = 0;
		for(int i=1; i<keyname.Length;i++) {
			if(uiobj.gameObject.name.Equals(keyname[i])) {
				keyIndex = i;
			}
		}
		
		if(keyIndex == 1) {
		
			isFire = true;
		} else if(keyIndex == 2) {
		} else if(keyIndex > 2) {
			// Skill buttons map to keyname entries 3 to 7, so "Skill1" sets isSkill[0]. Pause
			// (index 2) sets no flag, and an unmatched name leaves keyIndex at 0, which sets
			// nothing.
			isSkill[keyIndex-3] = true;
		}
	}
	
	/// <summary>
	/// Clears every skill flag, including the extra last entry, and the fire flag.
	/// </summary>
	public void initKeyButton() {
		for(int i=0; i<isSkill.Length; i++) {
			isSkill[i] = false;
		}
		isFire = false;
	}
	
	/// <summary>
	/// Plays the face sprite's animation with index type.
	/// </summary>
	public void setFace(int type) {
		UI_Face.PlayAnim(type);
	}
	
	/// <summary>
	/// The HP width is Health over PlayerStatArray[0] scaled to 76 units, and the MP width is
	/// Energy over PlayerStatArray[1] scaled to 62. Each clip rectangle starts half the full width
	/// left of the sprite's centre, so the bars fill from their left end.
	/// </summary>
	private void setHP_MP() {
		
		int heroPlayIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
		float hpPixel = AManager.instance.HeroClass[heroPlayIndex].Health/AManager.instance.PlayerStatArray[0]*76;
		float mpPixel = AManager.instance.HeroClass[heroPlayIndex].Energy/AManager.instance.PlayerStatArray[1]*62;

		temRect = new Rect(UI_HP[1].gameObject.transform.position.x-38, UI_HP[1].gameObject.transform.position.y-2, hpPixel, 4);
		UI_HP[1].ClippingRect = new Rect3D(temRect);

		temRect = new Rect(UI_MP[1].gameObject.transform.position.x-31, UI_MP[1].gameObject.transform.position.y-1.25f, mpPixel, 2.5f);
		UI_MP[1].ClippingRect = new Rect3D(temRect);
		
		// The trailing gauge closes deltaTime's share of the remaining gap each frame. For
		// example, a gap of 10 at 0.02 s per frame shrinks by 0.2.
		nowHpGauge -= (nowHpGauge - hpPixel) * Time.deltaTime;
		temRect = new Rect(UI_HP[0].gameObject.transform.position.x-38, UI_HP[0].gameObject.transform.position.y-2, nowHpGauge, 4);
		UI_HP[0].ClippingRect = new Rect3D(temRect);
		
		nowMpGauge -= (nowMpGauge - mpPixel) * Time.deltaTime;
		temRect = new Rect(UI_MP[0].gameObject.transform.position.x-31, UI_MP[0].gameObject.transform.position.y-1.25f, nowMpGauge, 2.5f);
		UI_MP[0].ClippingRect = new Rect3D(temRect);
	}
	
	public void setLevel(int level) {
		UI_LevelText.Text = level+"";
	}
	
	/// <summary>
	/// One segment lights for each full ten percent of maxExp, with integer division. For example,
	/// 450 of 1000 gives 45000/1000 = 45, then 45/10 = 4 segments. The count is capped at the
	/// number of segments.
	/// </summary>
	private void setExp() {
		int heroPlayIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
		int curExp = AManager.instance.HeroClass[heroPlayIndex].Exp;
		int maxExp = GManagerCS.instance.getPlayerMaxExp();
		
		int maxLen = curExp * 100 / maxExp / 10; 
		if(maxLen > UI_Exp.Length) {
			maxLen = UI_Exp.Length;
		}
		// All segments are hidden first, so the ones past the new count go dark after a level-up.
		for(int i=0; i< UI_Exp.Length; i++) {
			UI_Exp[i].renderer.enabled = false;
		}
		for(int j=0; j< maxLen; j++) {
			UI_Exp[j].renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// Shows the monster bar and restarts its three-second timer. The width is computed in ints
	/// over 78 units, so 30 of 60 HP gives 39. The clip rectangle's right edge stays at the
	/// sprite's centre plus 39, and the bar shrinks from the left. The trailing bar restarts from
	/// monPreHp and eases to the new value in setMonsterHpCalc.
	/// </summary>
	public void setMonsterHp(int monPreHp, int monHp, int MaxHp) {
		
		UI_MonBack.renderer.enabled = true;
		for(int i=0; i<UI_MonHP.Length; i++) { UI_MonHP[i].renderer.enabled = true; }
		
		monsterHPcnt = 0;
		float hpPixel = monHp*78/MaxHp;
		temRect = new Rect(UI_MonHP[1].gameObject.transform.position.x-39 + (78-hpPixel), UI_MonHP[1].gameObject.transform.position.y-1.5f, (int)hpPixel, 3);
		UI_MonHP[1].ClippingRect = new Rect3D(temRect);
		
		nowMonHp = (int)hpPixel;
		nowMonHpGauge = monPreHp*78/MaxHp;
		
		
	}
	
	
	/// <summary>
	/// Runs only while the timer is under 3 seconds. The frame it reaches 3 hides both bars, and
	/// that frame still eases the trailing bar once more.
	/// </summary>
	private void setMonsterHpCalc() {
		if(monsterHPcnt < 3) {
			monsterHPcnt += Time.deltaTime;
			if(monsterHPcnt >= 3) {
				UI_MonBack.renderer.enabled = false;
				for(int i=0; i<UI_MonHP.Length; i++) { UI_MonHP[i].renderer.enabled = false; }
			}
			
			nowMonHpGauge -= (nowMonHpGauge - nowMonHp) * Time.deltaTime;
			temRect = new Rect(UI_MonHP[0].gameObject.transform.position.x-39 + (78-nowMonHpGauge), UI_MonHP[0].gameObject.transform.position.y-1.5f, nowMonHpGauge, 3);
			UI_MonHP[0].ClippingRect = new Rect3D(temRect);
		}
	}
	
	/// <summary>
	/// Shows the hit count with its animation. Update hides both the sprite and the text two
	/// seconds after HitStartTime.
	/// </summary>
	public void setHit(int hitNum) {

		UI_Hit.renderer.enabled = true;
		UI_HitText.renderer.enabled = true;
		UI_HitText.Text = hitNum+"";
		HitStartTime = Time.time;
		
		UI_HitText.gameObject.animation.Play("UI_hit_ani");
		
		
	}
	
	public void setCritical() {
		UI_Critical.renderer.enabled = true;
		CriticalStartTime = Time.time;
	}

	public void setSaving() {
		UI_Saving.renderer.enabled = true;
		SavingStartTime = Time.time;
	}
	
	public void setLevelUp() {
		UI_LevelUp.renderer.enabled = true;
		LevelUpStartTime = Time.time;
	}
	
	/// <summary>
	/// A slot value of -1 means empty: the button and icons are hidden and the off-skill
	/// placeholder is shown. Otherwise both icons play animation heroPlayIndex*6 plus the slot
	/// value, so hero 2 with skill 3 plays 15.
	/// </summary>
	public void setSkill_Icon() {
		int heroPlayIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
		int tem = 0;
		for(int i=0; i< 5; i++) {
			tem = AManager.instance.HeroClass[heroPlayIndex].SkillSlot[i];
			
			if (tem == -1) {
				UI_Skill[i].Hide(true);
				UI_OffSkill[i].Hide(false);
				UI_Skill_OnImg[i].Hide(true);
				UI_Skill_OffImg[i].Hide(true);
			} else {
				UI_Skill[i].Hide(false);
				UI_OffSkill[i].Hide(true);
				UI_Skill_OnImg[i].Hide(false);
				UI_Skill_OffImg[i].Hide(false);
			
				UI_Skill_OnImg[i].PlayAnim(heroPlayIndex * 6 + tem);
				UI_Skill_OffImg[i].PlayAnim(heroPlayIndex * 6 + tem);
			}
		}
	}
	
	/// <summary>
	/// Besides drawing, this advances each equipped skill's ActiveSkillCoolTime on the hero data by
	/// deltaTime, so cooldowns tick only while Update reaches this call. For example, 1.5 of 3
	/// seconds gives a clip height of 10. At or past the maximum the height is 20, and a value
	/// above the maximum is set back to it.
	/// </summary>
	private void setCoolTime() {
		if(AManager.instance.PlayUICheck) {
			return;
		}
		int heroPlayIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
		temRect = new Rect();
		int tem = 0;
		float coolTime = 0;
		float maxTime = 0;
		float cooldiv = 0;
		for(int i=0; i< 5; i++) {
			tem = AManager.instance.HeroClass[heroPlayIndex].SkillSlot[i];
			
			
			
			if (tem == -1) {
				continue;
			}
			
		
			coolTime = AManager.instance.HeroClass[heroPlayIndex].ActiveSkillCoolTime[tem];
			maxTime = AManager.instance.HeroClass[heroPlayIndex].ActiveSkillMaxTime[tem];
			cooldiv = 20;
			if(coolTime < maxTime) {
				cooldiv = coolTime*20/maxTime;
				AManager.instance.HeroClass[heroPlayIndex].ActiveSkillCoolTime[tem] += Time.deltaTime;
			} else if(coolTime > maxTime) {
				AManager.instance.HeroClass[heroPlayIndex].ActiveSkillCoolTime[tem] = maxTime;
			}
			temRect = new Rect(UI_Skill_OnImg[i].gameObject.transform.position.x-10, UI_Skill_OnImg[i].gameObject.transform.position.y-10, 20, cooldiv);
			UI_Skill_OnImg[i].ClippingRect = new Rect3D(temRect);
		}
	}
	
	
	/// <summary>
	/// The overlay shows when Energy is below the value getActiveSkillData returns for this hero
	/// and skill with argument 2. Empty slots and hero 3's skill 3 never show it.
	/// </summary>
	private void setFailSkill() {
		if(AManager.instance.PlayUICheck) {
			return;
		}
		
		//skill setting
		int heroPlayIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
		float nowMp = AManager.instance.HeroClass[heroPlayIndex].Energy;
		
		float needMp = 0;
		int tem = 0;
		for(int i=0; i< 5; i++) {
			tem = AManager.instance.HeroClass[heroPlayIndex].SkillSlot[i];
			
			if(heroPlayIndex == 3 && tem == 3) {
				UI_FailSkill[i].renderer.enabled = false;
			} else if (tem == -1) {
				UI_FailSkill[i].renderer.enabled = false;
			} else {
				needMp = GManagerCS.instance.getActiveSkillData(heroPlayIndex, tem, 2);
				
				if(nowMp >= needMp) {
					UI_FailSkill[i].renderer.enabled = false;
				} else {
					UI_FailSkill[i].renderer.enabled = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Turns the full-screen sprite on with alpha 1 or off with alpha 0, keeping its colour.
	/// </summary>
	public void setScreen(bool isBlack) {
		GameObject obj = UI_Screen.transform.gameObject;
		Renderer rend = obj.transform.renderer;
		if(isBlack) {
			rend.renderer.enabled = true;
			rend.material.color = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b, 1);
		} else {
			rend.renderer.enabled = false;
			rend.material.color = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b, 0);
		}
	}
	

	/// <summary>
	/// Slot value -2 hides both the button and the card, and -1 shows an empty button. Any other
	/// value shows the card with that value as its animation index.
	/// </summary>
	public void setScard() {
		int heroPlayIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
		int tem = 0;
		for(int i=0; i< 3; i++) {
			tem = AManager.instance.HeroClass[heroPlayIndex].SupportCardSlot[i];
			
			if (tem == -2) {
				UI_SCard_Button[i].renderer.enabled = false;
				UI_SCard[i].renderer.enabled = false;
			} else if (tem == -1) {
				UI_SCard_Button[i].renderer.enabled = true;
				UI_SCard[i].renderer.enabled = false;
			} else {
				UI_SCard_Button[i].renderer.enabled = true;
				UI_SCard[i].renderer.enabled = true;
				UI_SCard[i].PlayAnim(tem);
			}
		}
		
	}
	
	
	/// <summary>
	/// Only when cheat mode is on. The text reads as the number followed by " Damage", and Update
	/// hides it two seconds later.
	/// </summary>
	public void setDamageNumber(int hitDamage) {
		if(AManager.instance.isCheat) {
			UI_CheatDamage.Text = hitDamage+ " Damage";
			DamageStartTime = Time.time;
			UI_CheatDamage.renderer.enabled = true;
		}
	}
	
	private float DamageStartTime;
	
	/// <summary>
	/// Chooses the layout from the screen size. A width of 1024 or 2048 with a height of 768 or
	/// 1536 counts as a pad: the joystick is halved and the skills are scaled to 0.7 at fixed local
	/// positions. Other sizes shift left-side widgets by leftMove and right-side ones by rightMove.
	/// For example, 1280x720 uses -22 and 22. Widths of 960 and 480 keep zero shifts.
	/// </summary>
	private void setIPad() {
		Vector3 leftMove = Vector3.zero;
		Vector3 rightMove = Vector3.zero;
		isPad = false;
		if(Screen.width == 1024 || Screen.width == 2048) {
			if(Screen.height == 768 || Screen.height == 1536) {
				leftMove = new Vector3(15, 0, 0);
				rightMove = new Vector3(-15, 0, 0);
				isPad = true;
			} else {
				leftMove = new Vector3(-14, 0, 0);
				rightMove = new Vector3(14, 0, 0);
			}
		} else if(Screen.width != 960 && Screen.width != 480) {
			if(Screen.width > 1200) {
				if(Screen.height > 720) {
					leftMove = new Vector3(-12, 0, 0);
					rightMove = new Vector3(12, 0, 0);
				} else {
					leftMove = new Vector3(-22, 0, 0);
					rightMove = new Vector3(22, 0, 0);
				}
			} else {
				leftMove = new Vector3(-14, 0, 0);
				rightMove = new Vector3(14, 0, 0);
			}
		}
		
		if(isPad) {
			UI_Joystick.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			UI_OnJoystick.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			UI_Joystick.transform.localPosition = new Vector3(-103.6f, -74.7f, -10);
			UI_OnJoystick.transform.localPosition = new Vector3(-107, -75, -10);
		} else {
			UI_Joystick.transform.position += leftMove;
			UI_OnJoystick.transform.position += leftMove;
		}
		
		UI_PlayerBack.transform.position += leftMove;
		UI_Level.transform.position += leftMove;
		UI_Face.transform.position += leftMove;
		for(int i=0; i<UI_HP.Length; i++) { UI_HP[i].transform.position += leftMove; }
		for(int i=0; i<UI_MP.Length; i++) { UI_MP[i].transform.position += leftMove; }
		for(int i=0; i<UI_Exp.Length; i++) { UI_Exp[i].transform.position += leftMove; }
		UI_LevelText.transform.position += leftMove;
		for(int i=0; i<UI_SCard_Button.Length; i++) { UI_SCard_Button[i].transform.position += leftMove; }
		for(int i=0; i<UI_SCard.Length; i++) { UI_SCard[i].transform.position += leftMove; }
		UI_Pause.transform.position += leftMove;
		UI_LevelUp.transform.position += leftMove;
		
		if(isPad) {
			// One x,y pair for each skill button, five pairs in all.
			float[] skillPos = {120, -29, 120, -53, 95, -58, 87, -83, 63, -83};
			Vector3 skillScale = new Vector3(0.7f, 0.7f, 0.7f);
			for(int i=0; i<UI_Skill.Length; i++) {
				UI_Skill[i].transform.localScale = skillScale;
				UI_OffSkill[i].transform.localScale = skillScale;
				UI_FailSkill[i].transform.localScale = skillScale;
				UI_Skill_OnImg[i].transform.localScale = skillScale;
				UI_Skill_OffImg[i].transform.localScale = skillScale;
				
				// The z value comes from the world position but is written as a local position.
				UI_Skill[i].transform.localPosition = new Vector3(skillPos[i*2], skillPos[i*2+1], UI_Skill[i].transform.position.z);
				UI_OffSkill[i].transform.localPosition = new Vector3(skillPos[i*2], skillPos[i*2+1], UI_OffSkill[i].transform.position.z);
				UI_FailSkill[i].transform.localPosition = new Vector3(skillPos[i*2], skillPos[i*2+1], UI_FailSkill[i].transform.position.z);
				UI_Skill_OnImg[i].transform.localPosition = new Vector3(skillPos[i*2], skillPos[i*2+1], UI_Skill_OnImg[i].transform.position.z);
				UI_Skill_OffImg[i].transform.localPosition = new Vector3(skillPos[i*2], skillPos[i*2+1], UI_Skill_OffImg[i].transform.position.z);
			}
			UI_Fire.transform.localScale = skillScale;
			UI_Fire.transform.localPosition = new Vector3(117.4f, -83, -10);
		} else {
			for(int i=0; i<UI_Skill.Length; i++) {
				UI_Skill[i].transform.position += rightMove;
				UI_OffSkill[i].transform.position += rightMove;
				UI_FailSkill[i].transform.position += rightMove;
				UI_Skill_OnImg[i].transform.position += rightMove;
				UI_Skill_OffImg[i].transform.position += rightMove;
			}
			UI_Fire.transform.position += rightMove;
		}
		
		UI_MonBack.transform.position += rightMove;
		for(int i=0; i<UI_MonHP.Length; i++) { UI_MonHP[i].transform.position += rightMove; }
		UI_Hit.transform.position += rightMove;
		UI_HitText.transform.position += rightMove;
		UI_Critical.transform.position += rightMove;
	}
}
