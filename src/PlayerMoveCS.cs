/*
 * Drives the playable hero as a per-frame state machine keyed by the integer PlayerState. That
 * number indexes the ACT clip-name table in setAnimation and picks a MotionData child in getMD.
 * Update feeds input through eventIdle, eventAttack or eventSkill; those start motions with
 * setAnimation and stamp AttackStartTime, which the move, effect, sound and cancel helpers then
 * measure against MotionData times. setHit and the grab methods are the public entry points for
 * incoming attacks, and setHpDown turns them into health loss. Health, energy, stats and cooldowns
 * live in the AManager and GManagerCS singletons, and nothing runs until a costume has set
 * isSetHeroCostume.
 */
using System;
using System.Collections;
using UnityEngine;
/// <summary>
/// Start fetches this CharacterController, and every Move call in the class goes through it, so the
/// attribute makes sure GetComponent finds one.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class PlayerMoveCS : MonoBehaviour
{
    [HideInInspector]
    public bool isSpeedUp;
    [HideInInspector]
    public bool isEffectSoundON;
    [HideInInspector]
    public int PlayerState;
    [HideInInspector]
    public float AttackStartTime;
    [HideInInspector]
    public Transform playerTransform;
    /// <summary>
    /// When set, Awake and Start return at once. Update then returns right after the hero-centre
    /// and camera updates, and OnTriggerEnter does nothing.
    /// </summary>
    public bool isTest;
    /// <summary>
    /// Filled in Start from MDData's children. getMD searches this array by child name on every
    /// call.
    /// </summary>
    public MotionData[] MD;
    public GameObject MDData;
    public AnimationClip testClip;
    /// <summary>
    /// Timed attack bonus flag, set by one hero's skill in setSkill when passive 2 is learned.
    /// setAthenaPunishTime clears it after AthenaTime seconds, and setAthenaPunishAttack reads it.
    /// </summary>
    private bool isAthenaPunish;
    /// <summary>
    /// A queued combo press. eventAttack sets it, and setContinueAttack consumes it once the
    /// current step reaches its cancel time. Starting a fresh attack clears it.
    /// </summary>
    private bool isContinueAttack;
    private bool isFlowerAttack;
    /// <summary>
    /// Whether the low-health screen effect is active. It survives a pause, so setPause can
    /// recreate the effect on resume.
    /// </summary>
    private bool isHpAlert;
    /// <summary>
    /// False during the 2 s stillness wait before idle regeneration starts. setRecoverState clears
    /// it and restarts RecoverStartTime together.
    /// </summary>
    private bool isRecoverState;
    /// <summary>
    /// Set on the first frame after the costume is ready, when health and energy are filled from
    /// the renewed stats.
    /// </summary>
    private bool isStart;
    /// <summary>
    /// True while the white hit flash from setHitColor is showing. Update clears it after 0.3 s.
    /// </summary>
    private bool isColor;
    /// <summary>
    /// True while hero 4 is building up the moving-time charge in setThunderbolt.
    /// </summary>
    private bool isThunderboltCnt;
    /// <summary>
    /// Number of extra bounces done in the bounce skill. Setting it to 3 makes the next 0.3 s tick
    /// end the chain.
    /// </summary>
    private int BounceAttackCnt;
    /// <summary>
    /// Current combo hit count. setHitCnt keeps it, and getAttackDamage reads it for hero 4's combo
    /// passive.
    /// </summary>
    private int HitCnt;
    /// <summary>
    /// Damage given by setGrabed_Link and applied through setHpDown when setGrabed_Unlink releases
    /// the hero.
    /// </summary>
    private int MonsterGrabDamage;
    private float AttackWaitTime;
    private float AthenaStartTime;
    private float AthenaTime;
    /// <summary>
    /// Forward speed in units per second for the current bounce, set by setBounceAttack and applied
    /// by setBounceMove.
    /// </summary>
    private float BounceAttackLength;
    /// <summary>
    /// Accumulated downward step for the dive attack. It is reset to 0 whenever a dive starts, so
    /// each dive accelerates from rest.
    /// </summary>
    private float DownAcceleration;
    /// <summary>
    /// Start time for down and lying timing. setHit also stamps it, so the first 0.6 s of state 5
    /// uses the knockback speed HitLength.
    /// </summary>
    private float DownWaitTime;
    private float FlowerStartTime;
    private float FlyDownStartTime;
    private float FlyAngleY;
    /// <summary>
    /// Takeoff height during the climb of state 37, then the hover offset above the ground once the
    /// climb ends.
    /// </summary>
    private float FlyStart;
    /// <summary>
    /// Yaw passed in when grabbed. The release rotation is based on it.
    /// </summary>
    private float GrabRotateY;
    private float GrabStartTime;
    /// <summary>
    /// Seconds the hero stays held in state 18 before setGrabed_Unlink runs.
    /// </summary>
    private float GrabUnlinkTime;
    private float HitCntStartTime;
    /// <summary>
    /// Knockback speed in units per second, used by states 5, 8 and 9 while they slide backward.
    /// </summary>
    private float HitLength;
    private float HitStartTime;
    private float RecoverStartTime;
    /// <summary>
    /// Walk and run speeds saved when speed force starts, and restored when it ends.
    /// </summary>
    private float SaveRunSpeed;
    private float SaveWalkSpeed;
    /// <summary>
    /// Speed force duration, read from skill data when speed force starts.
    /// </summary>
    private float SpeedForceTime;
    private float SpeedStartTime;
    private float ColorStartTime;
    private float ThunderboltStartTime;
    /// <summary>
    /// Shadow plane under the hero. It is repositioned and rescaled at the end of every Update and
    /// hidden while the hero is grabbed.
    /// </summary>
    private Transform PlaneTransform;
    private GameObject mCamera;
    private GameObject AniObject;
    private GameObject HpUpObject;
    private GameObject HpAlertObject;
    private CharacterController controller;
    private UIManagerCS uiManage;
    private HeroCenterCS HeroCenterObject;
    private CameraMoveCS CameraMoveObject;
    /// <summary>
    /// Material color of the first skinned mesh, saved in initAnimation and restored after the hit
    /// flash.
    /// </summary>
    private Color playerColor;
    /// <summary>
    /// Position where the hero was grabbed. Release puts the hero back there.
    /// </summary>
    private Vector3 GrabSaveLoc;
    /// <summary>
    /// Reused buffer for the ground raycast at the end of Update.
    /// </summary>
    private RaycastHit[] temray;
    public float WalkSpeed = 1f;
    public float RunSpeed = 2.2f;
    public float FlySpeed = 2.5f;
    /// <summary>
    /// Slerp factor per second for turning. At 60 fps, 20 × 1/60 gives about a third of the
    /// remaining angle each frame.
    /// </summary>
    private float Rotatation_Speed = 20f;
    /// <summary>
    /// Clip names indexed by state number. setAnimation plays ACT[state], so state numbers and this
    /// order must stay in step: 43 entries, indexes 0 to 42. Index 17 is the idle clip, 4
    /// attack-idle, and 42 the speed-force run.
    /// </summary>
    private string[] ACT = new string[] {
        "Attack_01",
        "Attack_02",
        "Attack_03",
        "Attack_04",
        "Attackidle_01",
        "Down_S0",
        "Down_L",
        "Down_E",
        "Hit_01",
        "Hit_02",
        "Jump_S",
        "Jump_L",
        "Jump_E",
        "Skill_01",
        "Skill_02",
        "Walk_01",
        "Run_01",
        "Idle_01",
        "Grab_01",
        "Throw_01",
        "Skill_03",
        "Skill_03_01",
        "Skill_03_02",
        "Skill_04",
        "Skill_04_S",
        "Skill_04_L",
        "Skill_04_E",
        "Skill_05",
        "Skill_05_01",
        "Skill_05_02",
        "Skill_06",
        "Skill_06_01",
        "Skill_06_02",
        "Heatvision_G",
        "Heatvision_F",
        "Machinegun_G",
        "Machinegun_F",
        "Fly_S",
        "Flyattack_01",
        "Flyidle_01",
        "Flymove_01",
        "Flyhit_01",
        "SpeedForce"
    };
    /// <summary>
    /// Finds scene objects by name. Start needs uiManage from here, and Unity runs every Awake
    /// before Start.
    /// </summary>
    private void Awake()
    {
        if (isTest)
            return;
        // The scene must contain objects named Main Camera and HeroCenter. GameObject.Find returns
        // null otherwise, and the GetComponent calls that follow would then throw.
        mCamera = GameObject.Find("Main Camera");
        HeroCenterObject = GameObject.Find("HeroCenter").GetComponent<HeroCenterCS>();
        CameraMoveObject = mCamera.GetComponent<CameraMoveCS>();
        playerTransform = transform;
        uiManage = GManagerCS.instance.getUIManager();
        isStart = false;
    }
    private void Start()
    {
        if (isTest)
            return;
        // PlayHeroIndex picks the hero's row in HeroClass and in getAttackDamage's base damage
        // table.
        int INDEX = AManager.instance.GameSaveClass.PlayHeroIndex;
        uiManage.setFace (INDEX);
        uiManage.setScreen (true);
        // The costume loads at once from Resources, or downloads as an asset bundle in a
        // coroutine. The coroutine falls back to the Resources path if the bundle is missing.
        if (!AManager.instance.isAssetBundles) {
            setCostume (INDEX, AManager.instance.HeroClass [INDEX].NowCostume);
        } else {
            StartCoroutine (WWWsetCostume (INDEX, AManager.instance.HeroClass [INDEX].NowCostume));
        }
        // Gathered after costume loading starts. setCostume only touches the model, clip settings
        // and state, not MD or the controller, so this order is enough.
        MD = MDData.GetComponentsInChildren<MotionData> ();
        controller = GetComponent<CharacterController> ();
        // The plane child is found by name under the hero, so the hero prefab must contain an
        // object named Plane.
        PlaneTransform = GManagerCS.instance.FindTransform (playerTransform, "Plane");
        isContinueAttack = false;
        // All timers start at 0 so that no timed check fires on the first frames.
        AttackStartTime = (AttackWaitTime = (AthenaStartTime = (FlyDownStartTime = (FlowerStartTime = (GrabStartTime = (HitCntStartTime = (HitStartTime = (RecoverStartTime = (SpeedStartTime = 0f)))))))));
        isSpeedUp = false;
        isRecoverState = false;
        isHpAlert = false;
        isThunderboltCnt = false;
        GManagerCS.instance.isManOfSteel = false;
        GManagerCS.instance.isThunderboltON = false;
        // Regeneration particle effect, kept on the hero and switched on and off through
        // setHpUpEffect.
        HpUpObject = Instantiate (Resources.Load ("Effect0/hp_up")) as GameObject;
        // Keeps the prefab's own offset, but as a local offset from the player once parented.
        Vector3 tempPosition = HpUpObject.transform.position;
        HpUpObject.transform.parent = playerTransform;
        HpUpObject.transform.position = playerTransform.position;
        HpUpObject.transform.rotation = Quaternion.identity;
        HpUpObject.transform.localPosition = tempPosition;
        // Starts every skill off cooldown by making cool time equal to max time, which setSkill
        // treats as ready.
        for (int i = 0; i < 6; i++) {
            AManager.instance.HeroClass [INDEX].ActiveSkillCoolTime [i] = AManager.instance.HeroClass [INDEX].ActiveSkillMaxTime [i];
        }
        // Starts the 2 s idle-stillness timer used by setHpMpUp.
        setRecoverState ();
    }
    /// <summary>
    /// Per-frame order: hero centre and camera, one-time stat fill, timers and passives, the
    /// PlayerState branch, the fall-death check, and finally shadow placement and ground snapping.
    /// Most branches end a motion by waiting for the clip to stop playing, then switching to
    /// attack-idle state 4 with AttackWaitTime stamped.
    /// </summary>
    private void Update()
    {
        // Nothing runs until a costume is loaded. The asset bundle path clears this flag while it
        // downloads.
        if (!GManagerCS.instance.isSetHeroCostume)
            return;
        HeroCenterObject.setUpdate ();
        CameraMoveObject.setUpdate ();
        if (isTest)
            return;
        // Health and energy are filled from the renewed stats on the first ready frame, not in
        // Start, because the costume may still be loading then.
        if (!isStart) {
            GManagerCS.instance.GameStartTime = Time.time;
            // Recomputes PlayerStatArray. Index 0 acts as max health and index 1 as max energy, as
            // every clamp in this class shows.
            AManager.instance.RenewalPlayerStat();
            int INDEX = AManager.instance.GameSaveClass.PlayHeroIndex;
            AManager.instance.HeroClass[INDEX].Health = AManager.instance.PlayerStatArray[0];
            AManager.instance.HeroClass[INDEX].Energy = AManager.instance.PlayerStatArray[1];
            uiManage.setLevel (AManager.instance.HeroClass [INDEX].Level);
            isStart = true;
        }
        // Gameplay stops while the play UI or event scripts are active. Hero center and camera
        // updates above still run.
        if (AManager.instance.PlayUICheck)
            return;
        if (GManagerCS.instance.isEventScript)
            return;
        if (uiManage == null)
            return;
        // Speed force ends after SpeedForceTime: its trail effects on five bones are stopped, or
        // destroyed when they have no emitter. Speed and collision layers are then restored.
        if (isSpeedUp && Time.time - SpeedStartTime > SpeedForceTime) {
            // Bones and effect names pair by index: the effect at position i is searched under
            // bone i.
            string[] THEBONE = new string[] {
                "Bip01 Spine1",
                "Bip01 L Calf",
                "Bip01 R Calf",
                "Bip01 L Foot",
                "Bip01 R Foot"
            };
            string[] EffectName = new string[] {
                "e_flash_light01(Clone)",
                "e_flash_light02(Clone)",
                "e_flash_light02(Clone)",
                "e_flash_skill6_light(Clone)",
                "e_flash_skill6_light(Clone)"
            };
            for (int i = 0; i < 5; i++) {
                Transform childTransform = GManagerCS.instance.FindTransform (playerTransform, THEBONE [i]);
                Transform effectTransform = GManagerCS.instance.FindTransform (childTransform, EffectName [i]);
                if (effectTransform != null) {
                    // Turning emit off stops new particles, while the particles already alive
                    // finish their lifetime.
                    if (effectTransform.gameObject.particleEmitter != null) {
                        effectTransform.gameObject.particleEmitter.emit = false;
                    } else {
                        Destroy (effectTransform.gameObject);
                    }
                }
            }
            // Restores the saved speeds and idle clip speeds, resets the collision layer and lifts
            // the monster slowdown.
            setSpeedUp (false);
            resetCrashMoveController ();
        }
        // Ends the 0.3 s white hit flash by restoring the color saved in initAnimation.
        if (isColor && Time.time - ColorStartTime > 0.3000f) {
            // Every skinned mesh gets back the one color saved from the first mesh in
            // initAnimation, matching setHitColor, which whitened them all.
            SkinnedMeshRenderer[] onChildren = AniObject.GetComponentsInChildren<SkinnedMeshRenderer> ();
            for (int k = 0; k < onChildren.Length; k++) {
                    SkinnedMeshRenderer item = onChildren [k];
                    item.renderer.material.SetColor ("_Color", playerColor);
            }
            isColor = false;
        }
        // These ticks run every ready frame in any state. Each one checks its own hero index or
        // state before doing anything.
        setRecoverSkill ();
        setHpMpUp ();
        setHPAlert ();
        setAthenaPunishTime ();
        setTheManOfSteel ();
        setThunderbolt ();
        // Set when input this frame already started a new motion. The branch then skips its normal
        // per-frame work, so it does not act on a state that was just replaced.
        bool checkEvent = false;
        // Position at the start of the frame, used to undo movement that ran into a wall.
        Vector3 meposition = playerTransform.position;
        switch (PlayerState)
        {
        // Combo steps 0 to 3. Input is read first, then motion, effects and sounds run for
        // whatever state is current, then setContinueAttack chains or ends the combo.
        case 0:
        case 1:
        case 2:
        case 3:
            // The return value is ignored here. A skill started by this call changes PlayerState,
            // so the helpers below already work on the new motion.
            eventAttack ();
            setGravity (7);
            setAttackTotal ();
            setContinueAttack ();
            // When attack movement hits a wall sideways, the hero is rolled back to this frame's
            // start and stepped forward only to the nearest blocking collider, within 1.5. Map,
            // area and camera volumes are ignored.
            if (controller.collisionFlags == CollisionFlags.Sides) {
                RaycastHit[] raycastDAll;
                int l;
                // Example: with a wall 0.8 ahead, the hero goes back to meposition and then moves
                // 0.8 forward through the controller, which stops at contact.
                raycastDAll = Physics.RaycastAll (meposition + Vector3.up * 0.5000f, playerTransform.forward, 1.5000f);
                l = 0;
                // 1000 is a marker meaning nothing solid was found within the ray's 1.5 reach. In
                // that case the hero only rolls back.
                float checkLength = 1000f;
                while (l < raycastDAll.Length) {
                    if (!(raycastDAll [l].transform.collider.isTrigger)) {
                        if (raycastDAll [l].transform.root.name != "Map_Prefab" && raycastDAll [l].transform.root.name != "Area_Map" && raycastDAll [l].transform.root.name != "Area_Camera") {
                            if (raycastDAll [l].distance < checkLength) {
                                checkLength = raycastDAll [l].distance;
                            }
                        }
                    }
                    l++;
                }
                // Rollback cancels this frame's attack movement before the limited step forward.
                playerTransform.position = meposition;
                if (checkLength < 1000f) {
                    controller.Move (playerTransform.forward * checkLength);
                }
            }
            break;
        // Attack-idle. After 2 s without a new attack or skill, the hero drops to the idle clip
        // and the idle regeneration timer restarts.
        case 4:
            if (Time.time - AttackWaitTime > 2.0000f) {
                    setAnimation (17, true);
                    setRecoverState ();
            }
            // eventIdle returns true when it started an attack or a skill. Rotation and movement
            // are then skipped so they do not touch the new motion.
            checkEvent = eventIdle ();
            if (!checkEvent) {
                setRotate (false);
                setMove (0);
                setGravity (7);
            }
            break;
        // Knocked down. The hero slides backward at HitLength units per second for the first 0.6 s
        // after DownWaitTime, then at 1 unit per second until the down clip ends. Example:
        // HitLength 3 at 60 fps moves 0.05 each frame.
        case 5:
            Vector3 controlMotion = Vector3.zero;
            if (Time.time - DownWaitTime <= 0.6000f) {
                    controlMotion = -playerTransform.forward * Time.deltaTime * HitLength;
            } else {
                    controlMotion = -playerTransform.forward * Time.deltaTime * 1f;
            }
            controller.Move (controlMotion);
            // A side collision cancels this frame's slide, so the hero is not pushed along a wall.
            if (controller.collisionFlags == CollisionFlags.Sides) {
                    playerTransform.position = meposition;
            }
            setGravity (7);
            // Effects and sounds come from the DOWN motion, which getMD returns for state 5.
            setAttackEffect ();
            setAttackSound ();
            // The down animation ends and moves to the lying state. DownWaitTime then times how
            // long the hero stays down.
            if (!AniObject.animation.isPlaying) {
                    DownWaitTime = Time.time;
                    setAnimation (6, true);
            }
            break;
        case 6:
            setGravity (7);
            // With health left, the hero gets up after 0.5 s. With none, the death popup appears
            // after 2 s.
            if (AManager.instance.HeroClass [AManager.instance.GameSaveClass.PlayHeroIndex].Health > 0f) {
                if (Time.time - DownWaitTime >= 0.5000f) {
                    setAnimation (7, true);
                }
            } else if (Time.time - DownWaitTime >= 2.0000f) {
                Debug.Log ("--Die--");
                AManager.instance.PlayUICheck = true;
                GManagerCS.instance.setPlayUI (false);
                uiManage.initKeyButton ();
                // Music is lowered only when it is at full volume, so a muted or already lowered
                // setting is kept.
                if (SoundBGM.instance.GetVolume () == 1f) {
                    SoundBGM.instance.SetVolume (0.3000f);
                }
                resetHPAlert ();
                // The name check prevents a second popup when both death paths or several frames
                // reach this point.
                if (GameObject.Find ("DiePopup") == null) {
                    (Instantiate (Resources.Load ("SJ_UI/DiePopup")) as GameObject).name = "DiePopup";
                    GameObject DiePopup = GameObject.Find ("DiePopup");
                    DiePopup.transform.parent = GameObject.Find ("PlayUI_Files").transform;
                    DiePopup.transform.localPosition = Vector3.zero;
                }
            }
            break;
        // Getting up. When the clip ends, control returns in attack-idle with its 2 s timer
        // started.
        case 7:
            setGravity (7);
            if (!AniObject.animation.isPlaying) {
                AttackWaitTime = Time.time;
                uiManage.initKeyButton ();
                setAnimation (4, true);
            }
            break;
        // Light and heavy hit reactions. A second hit during them restarts HitStartTime in setHit
        // and so restarts both windows.
        case 8:
        case 9:
            setGravity (7);
            // Knockback lasts 0.2 s, and input stays blocked until 0.4 s.
            if (Time.time - HitStartTime < 0.2000f) {
                Vector3 hitMotion = -playerTransform.forward * Time.deltaTime * HitLength;
                controller.Move (hitMotion);
                if (controller.collisionFlags == CollisionFlags.Sides) {
                    playerTransform.position = meposition;
                }
            }
            if (Time.time - HitStartTime >= 0.4000f) {
                checkEvent = eventIdle ();
                if (!checkEvent) {
                    setRotate (false);
                    setMove (0);
                    setGravity (7);
                }
            } else {
                uiManage.initKeyButton ();
            }
            // Checked again because eventIdle above may already have moved the hero to another
            // state this frame.
            if (PlayerState == 8 || PlayerState == 9) {
                if (!AniObject.animation.isPlaying) {
                    AttackWaitTime = Time.time;
                    uiManage.initKeyButton ();
                    setAnimation (4, true);
                }
            }
            break;
        // Skill states. One hero's state 27 runs the bounce chain. Every other case here cancels
        // on input after the motion's cancel time, moves along the motion's move windows, and ends
        // in attack-idle when the clip stops.
        case 13:
        case 14:
        case 20:
        case 23:
        case 27:
        case 30:
            // Flash's state 27 chains up to 3 extra bounces, each 0.3 s apart, before ending with
            // smoke.
            if (PlayerState == 27 && playerTransform.name == "Flash") {
                setGravity (7);
                setAttackEffect ();
                setBounceMove ();
                setAttackSound ();
                if (Time.time - AttackStartTime > 0.3000f) {
                    if (BounceAttackCnt < 3) {
                            setBounceAttack ();
                            BounceAttackCnt++;
                            setAnimation (27, true);
                            initCrash ();
                            AttackStartTime = Time.time;
                    } else {
                        // The chain ends with a smoke effect at the hero's position and a return
                        // to attack-idle.
                        Instantiate (Resources.Load ("Effect/e_Smoke_02"), playerTransform.position, playerTransform.rotation);
                        AttackWaitTime = Time.time;
                        resetCrashMoveController ();
                        setAnimation (4, true);
                    }
                }
            } else {
                checkEvent = eventSkill ();
                setGravity (7);
                if (!checkEvent) {
                    setAttackEffect ();
                    setAttackMove ();
                    setAttackSound ();
                    if (!AniObject.animation.isPlaying) {
                        AttackWaitTime = Time.time;
                        resetCrashMoveController ();
                        setAnimation (4, true);
                    }
                }
            }
            break;
        // Walk, run, idle and speed-force run. Input is checked first, then the hero turns to the
        // stick at once and moves on the ground.
        case 15:
        case 16:
        case 17:
        case 42:
            checkEvent = eventIdle ();
            if (!checkEvent) {
                setRotate (false);
                setMove (0);
                setGravity (7);
            }
            break;
        case 18:
            // Held by a monster until its unlink time, then thrown and damaged in
            // setGrabed_Unlink.
            if (Time.time - GrabStartTime > GrabUnlinkTime) {
                setGrabed_Unlink ();
            }
            break;
        // Thrown after a grab. When the throw clip ends, the hero goes straight to the lying state
        // 6 and its timer starts.
        case 19:
            if (!AniObject.animation.isPlaying) {
                // The controller was disabled when the hero was attached to the monster. It is
                // turned back on once the throw animation ends.
                controller.enabled = true;
                setAnimation (6, true);
                DownWaitTime = Time.time;
            }
            break;
        // Ground beam or gun skills. Gravity is not applied and the hero does not move, and the
        // skill ends in attack-idle.
        case 33:
        case 35:
            checkEvent = eventSkill ();
            if (!checkEvent) {
                setAttackEffect ();
                setAttackSound ();
                if (!AniObject.animation.isPlaying) {
                    resetCrashMoveController ();
                    setAnimation (4, true);
                }
            }
            break;
        // Airborne beam or gun. When the clip ends, the hero hard-plays flight idle 39 and stays
        // airborne.
        case 34:
        case 36:
            checkEvent = eventSkill ();
            if (!checkEvent) {
                setAttackEffect ();
                setAttackSound ();
                if (!AniObject.animation.isPlaying) {
                    resetCrashMoveController ();
                    setAnimation (39, false);
                }
            }
            break;
        // Climb after takeoff at 1.8 units per second, so the 0.6 rise takes about a third of a
        // second.
        case 37:
            float moveY = 1.8000f * Time.deltaTime;
            Vector3 moveFlyY = new Vector3 (0f, moveY, 0f);
            setAttackEffect ();
            setAttackSound ();
            playerTransform.Translate (moveFlyY, Space.World);
            // FlyStart holds the takeoff height. Once the hero has risen more than 0.6 above it,
            // FlyStart is overwritten with that rise. The flight branch then uses it as the hover
            // height above the ground.
            moveY = Mathf.Abs (FlyStart - playerTransform.position.y);
            if (moveY > 0.6000f) {
                FlyStart = moveY;
                resetCrashMoveController ();
                setAnimation (39, false);
            }
            break;
        // Dive attack from the air. After the per-hero delay, setAcceleration pulls the hero down
        // faster every frame until ground or the clip's end.
        case 38:
            checkEvent = eventSkill ();
            if (!checkEvent) {
                setAttackTotal ();
                if (playerTransform.name == "Greenlantern") {
                    // Green Lantern's dive waits 0.15 s before falling, and others wait 0.1 s.
                    if (Time.time - FlyDownStartTime > 0.1500f) {
                        setAcceleration (4f);
                    }
                } else if (Time.time - FlyDownStartTime > 0.1000f) {
                    setAcceleration (4f);
                }
                if (!AniObject.animation.isPlaying) {
                    AttackWaitTime = Time.time;
                    resetCrashMoveController ();
                    setAnimation (4, true);
                }
            }
            break;
        // Flight idle and flight move. Rotation slerps instead of snapping, and setMove(1) picks
        // state 39 or 40 from stick strength.
        case 39:
        case 40:
            checkEvent = eventIdle ();
            if (!checkEvent) {
                setRotate (true);
                // The save stores zero-based chapter and mission indexes. Adding 1 gives the
                // numbers compared below.
                int chapterNum = AManager.instance.GameSaveClass.ChapterNowIndex + 1;
                int missionNum = AManager.instance.GameSaveClass.MissionNowIndex + 1;
                bool isBoatMap = false;
                if (chapterNum == 2) {
                    if (missionNum == 4) {
                        isBoatMap = true;
                    } else if (missionNum == 5) {
                        isBoatMap = true;
                    }
                } else if (chapterNum == 3) {
                    if (missionNum == 2) {
                        isBoatMap = true;
                    } else if (missionNum == 5) {
                        isBoatMap = true;
                    }
                } else if (chapterNum == 4) {
                    if (missionNum == 4) {
                        isBoatMap = true;
                    } else if (missionNum == 5) {
                        isBoatMap = true;
                    }
                }
                // On the listed chapter and mission maps, hovering height is pinned to the map
                // surface under the hero plus FlyStart. On other maps, height is not adjusted
                // while flying.
                if (isBoatMap) {
                    // The downward ray reaches 2 units. With no Map_Prefab hit within that range,
                    // the height is left as it is this frame.
                    int l = 0;
                    for (RaycastHit[] raycastHit = Physics.RaycastAll (playerTransform.position, Vector3.down, 2f); l < raycastHit.Length; l++) {
                        if (raycastHit[l].transform.root.name == "Map_Prefab") {
                            playerTransform.position = new Vector3 (playerTransform.position.x, raycastHit[l].point.y + FlyStart, playerTransform.position.z);
                            break;
                        }
                    }
                }
                setMove (1);
            }
            break;
        // Hit while flying. The hero stays airborne and returns to flight idle when the clip ends.
        case 41:
            if (!AniObject.animation.isPlaying) {
                    setAnimation (39, false);
            }
            break;
        // Grab attempt. If the clip ends while still in state 21, no follow-up state was set, and
        // the hero goes back to idle with the regeneration timer restarted.
        case 21:
            checkEvent = eventSkill ();
            setGravity (7);
            if (!checkEvent) {
                setAttackTotal ();
                if (!AniObject.animation.isPlaying) {
                    Debug.Log ("Grab FAil");
                    AttackWaitTime = Time.time;
                    setAnimation (17, true);
                    setRecoverState ();
                }
            }
            break;
        // Grab follow-up spin. setSpinMove keeps the hero off nearby walls while it plays.
        case 22:
            checkEvent = eventSkill ();
            setGravity (7);
            if (!checkEvent) {
                setAttackEffect ();
                setAttackSound ();
                setSpinMove ();
                if (!AniObject.animation.isPlaying) {
                    AttackWaitTime = Time.time;
                    setAnimation (4, true);
                }
            }
            break;
        // Start of the looping skill. When its opening clip ends, the loop clip 25 cross-fades in.
        case 24:
            checkEvent = eventSkill ();
            setGravity (7);
            if (!checkEvent) {
                setAttackEffect ();
                setAttackSound ();
                setMove (2);
                if (!AniObject.animation.isPlaying) {
                    setAnimation (25, true);
                }
            }
            break;
        // AttackStartTime is not reset when state 24 switches to 25. The 3 s therefore count from
        // the skill's start, opening clip included.
        case 25:
            checkEvent = eventSkill ();
            setGravity (7);
            if (!checkEvent) {
                setAttackEffect ();
                setAttackSound ();
                setMove (2);
                if (Time.time - AttackStartTime > 3.0000f) {
                    setAnimation (26, true);
                }
            }
            break;
        // Closing clip of the looping skill, which returns to attack-idle.
        case 26:
            checkEvent = eventSkill ();
            setGravity (7);
            if (!checkEvent) {
                setAttackTotal ();
                if (!AniObject.animation.isPlaying) {
                    AttackWaitTime = Time.time;
                    resetCrashMoveController ();
                    setAnimation (4, true);
                }
            }
            break;
        // Counter stance. A hit during it is routed by setHit to setConterAttack instead of
        // dealing damage.
        case 28:
            checkEvent = eventSkill ();
            setGravity (7);
            if (!checkEvent) {
                setAttackTotal ();
                if (!AniObject.animation.isPlaying) {
                    AttackWaitTime = Time.time;
                    resetCrashMoveController ();
                    setAnimation (4, true);
                }
            }
            break;
        case 29:
            checkEvent = eventSkill ();
            setGravity (7);
            if (!checkEvent) {
                setAttackTotal ();
                if (!AniObject.animation.isPlaying) {
                    AttackWaitTime = Time.time;
                    resetCrashMoveController ();
                    setAnimation (4, true);
                }
            }
            break;
        // Only the branch for one hero stamps AttackWaitTime here. The other branch keeps the
        // older stamp, so state 4's 2 s timeout counts from that earlier time.
        case 31:
            checkEvent = eventSkill ();
            setGravity (7);
            if (!checkEvent) {
                setAttackTotal ();
                if (!AniObject.animation.isPlaying) {
                    resetCrashMoveController ();
                    if (playerTransform.name == "Wonder Woman") {
                        AttackWaitTime = Time.time;
                        setAnimation (4, true);
                    } else {
                        setAnimation (4, true);
                    }
                }
            }
            break;
        // Second-stage spin skill, handled like state 22 but with the collision layer reset when
        // it ends.
        case 32:
            checkEvent = eventSkill ();
            setGravity (7);
            if (!checkEvent) {
                setAttackEffect ();
                setAttackSound ();
                setSpinMove ();
                if (!AniObject.animation.isPlaying) {
                    AttackWaitTime = Time.time;
                    resetCrashMoveController ();
                    setAnimation (4, true);
                }
            }
            break;
        }
        // Falling below y = −10 is treated as death, regardless of health.
        if (playerTransform.position.y < -10f) {
            Debug.Log ("-- drop Die --");
            AManager.instance.PlayUICheck = true;
            GManagerCS.instance.setPlayUI (false);
            uiManage.initKeyButton ();
            if (SoundBGM.instance.GetVolume () == 1f) {
                SoundBGM.instance.SetVolume (0.3000f);
            }
            resetHPAlert ();
            if (GameObject.Find ("DiePopup") == null) {
                (Instantiate (Resources.Load ("SJ_UI/DiePopup")) as GameObject).name = "DiePopup";
                GameObject DiePopup = GameObject.Find ("DiePopup");
                DiePopup.transform.parent = GameObject.Find ("PlayUI_Files").transform;
                DiePopup.transform.localPosition = Vector3.zero;
            }
        }
        int j = 0;
        // The ray starts 0.2 above the feet and reaches 1.2 down, so ground is found only within
        // 1.0 below the feet.
        temray = Physics.RaycastAll (playerTransform.position + new Vector3(0f, 0.2000f, 0f), Vector3.down, 1.2000f);
        while (j < temray.Length) {
            if (temray [j].transform.root.name == "Map_Prefab") {
                // The shadow sits 0.005 above the hit point so it does not share the ground's
                // exact depth.
                PlaneTransform.position = new Vector3 (temray [j].point.x, temray [j].point.y + 0.0050f, temray [j].point.z);
                // Shadow scale shrinks 4 per unit of height: 13 on the ground, 8.2 at the ray's
                // 1.2 reach.
                float planeSize = 13f - temray [j].distance * 4f;
                PlaneTransform.localScale = new Vector3 (planeSize, planeSize, 0.1000f);
                // Euler(90, 0, 0) lays the plane flat, facing up.
                PlaneTransform.rotation = Quaternion.Euler (90f, 0f, 0f);
                // Grounded states are snapped down onto the detected surface each frame. Flight
                // states keep their height.
                bool isGroundState = true;
                switch (PlayerState) {
                case 34:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                case 41:
                    isGroundState = false;
                    break;
                default:
                    break;
                }
                if (isGroundState) {
                    // The controller is disabled while the hero is held by a monster, so no
                    // snapping happens then.
                    if (controller.enabled) {
                        // Example: feet 0.3 above the hit point gives yy = 0.295, and the hero is
                        // moved that far down. The controller stops at contact.
                        float yy = playerTransform.position.y - PlaneTransform.position.y;
                        Vector3 downMove = new Vector3 (0f, -yy, 0f);
                        controller.Move (downMove);
                    }
                }
                // RaycastAll results are not sorted by distance, so the first map hit in the array
                // is used, not necessarily the nearest.
                break;
            }
            j++;
        }
    }
    /// <summary>
    /// Handles entering area triggers (camera, locks, doors, save, clear goals, events) and item
    /// pickups. Both are told apart by the other object's tag.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (isTest)
            return;
        if (other.gameObject.tag == "Area") {
                uiManage.setScreen (false);
                AreaSetCS AreaSet = other.gameObject.GetComponent<AreaSetCS> ();
                if (AreaSet != null) {
                    CameraMoveCS CameraScript = mCamera.GetComponent<CameraMoveCS> ();
                    CameraScript.setCameraData (AreaSet.CameraType, AreaSet.distance, AreaSet.WidthAngle, AreaSet.HeightAngle, AreaSet.TargetCamera);
                    // Area effects (locks, doors, save, clear goals, events) run once per area.
                    // The camera data is applied on every entry.
                    if (!AreaSet.isEnter) {
                        AreaSet.isEnter = true;
                        int i;
                        // Making the lock colliders solid turns them into walls that keep the hero
                        // inside the area.
                        for (i = 0; i < AreaSet.LockArea.Length; i++) {
                            if (AreaSet.LockArea [i] != null) {
                                AreaSet.LockArea [i].collider.isTrigger = false;
                            } else {
                                Debug.Log ("LockArea Error! " + i);
                            }
                        }
                        if (AreaSet.LockDoor != null) {
                            for (i = 0; i < AreaSet.LockDoor.Length; i++) {
                                if (AreaSet.LockDoor [i] != null) {
                                    DoorMoveCS DoorMove = AreaSet.LockDoor [i].DoorLocation.GetComponent<DoorMoveCS> ();
                                    if (DoorMove != null) {
                                        if (AreaSet.LockDoor [i].isView) {
                                            DoorMove.setView ();
                                        } else {
                                            DoorMove.setHide ();
                                        }
                                    }
                                } else {
                                    Debug.Log ("LockDoor Error! " + i);
                                }
                            }
                        }
                        // Autosave is skipped for the area reached by loading a save, so loading
                        // does not save again at once. The load flag is cleared on the first area
                        // entered.
                        if (AreaSet.isSave && !GManagerCS.instance.isGameLoad) {
                            AManager.instance.GameSaveClass.SaveCheck = true;
                            AManager.instance.GameSaveClass.PLLocation [0] = playerTransform.position.x;
                            AManager.instance.GameSaveClass.PLLocation [1] = playerTransform.position.y;
                            AManager.instance.GameSaveClass.PLLocation [2] = playerTransform.position.z;
                            AManager.instance.GameSaveClass.PLRotation [0] = playerTransform.rotation.eulerAngles.x;
                            AManager.instance.GameSaveClass.PLRotation [1] = playerTransform.rotation.eulerAngles.y;
                            AManager.instance.GameSaveClass.PLRotation [2] = playerTransform.rotation.eulerAngles.z;
                            AManager.instance.GameSaveClass.CALocation [0] = mCamera.transform.position.x;
                            AManager.instance.GameSaveClass.CALocation [1] = mCamera.transform.position.y;
                            AManager.instance.GameSaveClass.CALocation [2] = mCamera.transform.position.z;
                            AManager.instance.GameSaveClass.CARotation [0] = mCamera.transform.rotation.eulerAngles.x;
                            AManager.instance.GameSaveClass.CARotation [1] = mCamera.transform.rotation.eulerAngles.y;
                            AManager.instance.GameSaveClass.CARotation [2] = mCamera.transform.rotation.eulerAngles.z;
                            // Play time accumulates in whole seconds per segment, and the timer
                            // restarts so that no time is counted twice.
                            AManager.instance.GameSaveClass.ClearTime += (int)(Time.time - GManagerCS.instance.GameStartTime);
                            GManagerCS.instance.GameStartTime = Time.time;
                            uiManage.setSaving ();
                            AManager.instance.FileSave ();
                            AManager.instance.LocationSave ();
                            Debug.Log ("게임중 세이브 !!");
                        }
                        GManagerCS.instance.isGameLoad = false;
                        AreaClearCS myClear = other.gameObject.GetComponent<AreaClearCS> ();
                        if (myClear != null) {
                            GManagerCS.instance.initAreaClear (myClear);	
                            if (isSpeedUp) {
                                    setMonsterSlowDown (true);
                            }
                        }
                        // Runs after any save, so a saved entry comes before any event the area
                        // opens.
                        GManagerCS.instance.setEvent (AreaSet.OpenEventName, false);
                    }
                }
        } else if (other.gameObject.tag == "Item") {
                // Items are told apart by their clone names, so item prefabs must keep these exact
                // names.
                if (other.gameObject.name == "Item_Effect_01(Clone)") {
                        int heroNum = AManager.instance.GameSaveClass.PlayHeroIndex;
                        // Pickups restore 25% of the max, clamped to the max. Example: max health
                        // 800 restores 200.
                        float healthUpPoint = AManager.instance.PlayerStatArray [0] * 25f / 100f;
                        AManager.instance.HeroClass [heroNum].Health += healthUpPoint;
                        if (AManager.instance.HeroClass [heroNum].Health > AManager.instance.PlayerStatArray [0])
                                AManager.instance.HeroClass [heroNum].Health = AManager.instance.PlayerStatArray [0];
                        GameObject healthUpEffect = Instantiate (Resources.Load ("Effect0/e_red")) as GameObject;
                        // The position is added to the prefab's own offset, not assigned, and then
                        // lowered by 0.4.
                        healthUpEffect.transform.position += other.gameObject.transform.position + new Vector3 (0f, -0.4000f, 0f);
                } else if (other.gameObject.name == "Item_Effect_02(Clone)") {
                        int heroNum = AManager.instance.GameSaveClass.PlayHeroIndex;
                        // Example: max energy 400 restores 100, and the sum is clamped to 400.
                        float energyUpPoint = AManager.instance.PlayerStatArray [1] * 25f / 100f;
                        AManager.instance.HeroClass [heroNum].Energy += energyUpPoint;
                        if (AManager.instance.HeroClass [heroNum].Energy > AManager.instance.PlayerStatArray [1])
                                AManager.instance.HeroClass [heroNum].Energy = AManager.instance.PlayerStatArray [1];
                        GameObject energyUpEffect = Instantiate (Resources.Load ("Effect0/e_blue")) as GameObject;
                        energyUpEffect.transform.position += other.gameObject.transform.position + new Vector3 (0f, -0.4000f, 0f);
                }
                // Every item is destroyed on touch, including names not matched above.
                Destroy (other.gameObject);
        }
    }
    /// <summary>
    /// Input handler for free states such as idle, move, flight and hit recovery. It returns true
    /// when a skill or attack started. A fire press begins combo step 0 on the ground or the dive
    /// 38 in the air, then faces the best target and applies the motion's collision layer.
    /// </summary>
    private bool eventIdle()
    {
        // Input is ignored during speed force. Movement then continues without skills or attacks.
        if (isSpeedUp)
            return false;
        setEventKey ();
        // The first pressed skill button wins. Only that flag is cleared, and later ones stay set
        // for a later frame.
        for (int i = 0; i < 6; i++) {
            if (uiManage.isSkill [i]) {
                    uiManage.isSkill [i] = false;
                    bool setSkillRe = setSkill (i);
                    setHpUpEffect (false);
                    return setSkillRe;
            }
        }
        if (uiManage.isFire) {
            uiManage.isFire = false;
            isContinueAttack = false;
            // A fire press in a flight or airborne beam state turns into the dive attack. Every
            // other state starts combo step 0.
            if (PlayerState == 34 || PlayerState == 39 || PlayerState == 40 || PlayerState == 36) {
                    DownAcceleration = 0f;
                    FlyDownStartTime = Time.time;
                    // Clears the flight bank roll on the model before the dive starts.
                    initAniLocation ();
                    if (playerTransform.name == "Greenlantern") {
                        setAnimation (38, false);
                    } else {
                        isEffectSoundON = false;
                        setAnimation (38, true);
                    }
            } else {
                    isEffectSoundON = false;
                    setAnimation (0, true);
            }
            // Clears hit and effect bookkeeping for the new state, so the fresh motion can hit and
            // play its effects again.
            initCrash ();
            AttackStartTime = Time.time;
            // getMD reads the PlayerState that setAnimation has just set, so it returns the new
            // motion.
            MotionData myMD = getMD (PlayerState);
            if (myMD == null) {
                    Debug.Log ("eventAttack MD NULL");
                    return false;
            }
            // Turns the hero to the chosen target, or keeps its facing if none qualifies, before
            // the motion moves it forward.
            float playerAngle = getPlayerAngle (myMD.TargetLength, myMD.TargetAngle);
            playerTransform.rotation = Quaternion.Euler (0f, playerAngle, 0f);
            setCrashMoveController (myMD.isCrash);
            setHpUpEffect (false);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Input handler during combo steps. Unlike eventSkill, a skill press here starts at once
    /// without a cancel check, and a fire press only queues the next step.
    /// </summary>
    private bool eventAttack()
    {
        if (isSpeedUp)
            return false;
        setEventKey ();
        for (int i = 0; i < 6; i++) {
            if (uiManage.isSkill [i]) {
                    uiManage.isSkill [i] = false;
                    return setSkill (i);
            }
        }
        if (uiManage.isFire) {
            uiManage.isFire = false;
            // The fourth combo step cannot chain. The tap is consumed.
            if (PlayerState == 3) {
                return false;
            }
            // A tap queues the next combo step only after 0.2 s into the current one.
            // setContinueAttack then plays it at the cancel time.
            if (!isContinueAttack) {
                    float attTime = Time.time - AttackStartTime;
                    if (attTime >= 0.2000f) {
                        isContinueAttack = true;
                        return true;
                    }
            }
        }
        return false;
    }
    /// <summary>
    /// Input handler during skills. Skill and fire presses both wait for the motion's cancel time.
    /// A press before that is consumed and lost, and getMotionCancel resets the collision layer
    /// when it allows a cancel.
    /// </summary>
    private bool eventSkill()
    {
        if (isSpeedUp)
            return false;
        setEventKey ();
        for (int i = 0; i < 6; i++) {
            if (uiManage.isSkill [i]) {
                    uiManage.isSkill [i] = false;
                    // During a skill, new input takes effect only after the motion's cancel time.
                    // A press before that is dropped.
                    if (getMotionCancel ()) {
                        return setSkill (i);
                    }
            }
        }
        if (uiManage.isFire) {
            uiManage.isFire = false;
            isContinueAttack = false;
            if (!getMotionCancel ()) {
                return false;
            }
            if (PlayerState == 34 || PlayerState == 39 || PlayerState == 40 || PlayerState == 36) {
                    DownAcceleration = 0f;
                    FlyDownStartTime = Time.time;
                    initAniLocation ();
                    if (playerTransform.name == "Greenlantern") {
                        setAnimation (38, false);
                    } else {
                        isEffectSoundON = false;
                        setAnimation (38, true);
                    }
            } else {
                    isEffectSoundON = false;
                    setAnimation (0, true);
            }
            initCrash ();
            AttackStartTime = Time.time;
            MotionData myMD = getMD (PlayerState);
            if (myMD == null) {
                    Debug.Log ("eventAttack MD NULL");
                    return false;
            }
            float playerAngle = getPlayerAngle (myMD.TargetLength, myMD.TargetAngle);
            playerTransform.rotation = Quaternion.Euler (0f, playerAngle, 0f);
            setCrashMoveController (myMD.isCrash);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Clears the flight bank roll applied to the model by setRotate.
    /// </summary>
    public void initAniLocation()
    {
        AniObject.transform.localRotation = Quaternion.identity;
    }
    /// <summary>
    /// Sets layer, speed and wrap mode for the clips this hero uses. The first 20 ACT entries are
    /// set for every hero, and the rest are chosen by the hero's name.
    /// </summary>
    private void initAnimation(string heroname)
    {
        // Only the first 20 clips are shared by all heroes. Hero-specific clips are set up below,
        // by hero name.
        for (int i = 0; i < 20; i++) {
            AniObject.animation [ACT [i]].layer = 0;
            AniObject.animation [ACT [i]].speed = 1f;
            // Loop clips are the jump middle, walk, run, idle, grab, attack-idle and lying clips.
            // All others play once, which the isPlaying checks in Update rely on to detect the end
            // of a motion.
            switch (i) {
            case 11:
            case 15:
            case 16:
            case 17:
            case 18:
            case 4:
            case 6:
                    AniObject.animation [ACT [i]].wrapMode = WrapMode.Loop;
                    break;
            default:
                    AniObject.animation [ACT [i]].wrapMode = WrapMode.Once;
                    break;
            }
        }
        if (heroname == "Superman") {
            AniObject.animation [ACT [33]].speed = 1f;
            AniObject.animation [ACT [33]].layer = 0;
            AniObject.animation [ACT [33]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [34]].speed = 1f;
            AniObject.animation [ACT [34]].layer = 0;
            AniObject.animation [ACT [34]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [37]].speed = 1f;
            AniObject.animation [ACT [37]].layer = 0;
            AniObject.animation [ACT [37]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [38]].speed = 1f;
            AniObject.animation [ACT [38]].layer = 0;
            AniObject.animation [ACT [38]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [39]].speed = 1f;
            AniObject.animation [ACT [39]].layer = 0;
            AniObject.animation [ACT [39]].wrapMode = WrapMode.Loop;
            AniObject.animation [ACT [40]].speed = 1f;
            AniObject.animation [ACT [40]].layer = 0;
            AniObject.animation [ACT [40]].wrapMode = WrapMode.Loop;
            AniObject.animation [ACT [41]].speed = 1f;
            AniObject.animation [ACT [41]].layer = 0;
            AniObject.animation [ACT [41]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [20]].speed = 1f;
            AniObject.animation [ACT [20]].layer = 0;
            AniObject.animation [ACT [20]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [23]].speed = 1f;
            AniObject.animation [ACT [23]].layer = 0;
            AniObject.animation [ACT [23]].wrapMode = WrapMode.Once;
        } else if (heroname == "Batman") {
            AniObject.animation [ACT [20]].speed = 1f;
            AniObject.animation [ACT [20]].layer = 0;
            AniObject.animation [ACT [20]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [23]].speed = 1f;
            AniObject.animation [ACT [23]].layer = 0;
            AniObject.animation [ACT [23]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [27]].speed = 1f;
            AniObject.animation [ACT [27]].layer = 0;
            AniObject.animation [ACT [27]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [30]].speed = 1f;
            AniObject.animation [ACT [30]].layer = 0;
            AniObject.animation [ACT [30]].wrapMode = WrapMode.Once;
        } else if (heroname == "Wonder Woman") {
            AniObject.animation [ACT [20]].speed = 1f;
            AniObject.animation [ACT [20]].layer = 0;
            AniObject.animation [ACT [20]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [23]].speed = 1f;
            AniObject.animation [ACT [23]].layer = 0;
            AniObject.animation [ACT [23]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [28]].speed = 1f;
            AniObject.animation [ACT [28]].layer = 0;
            AniObject.animation [ACT [28]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [29]].speed = 1f;
            AniObject.animation [ACT [29]].layer = 0;
            AniObject.animation [ACT [29]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [31]].speed = 1f;
            AniObject.animation [ACT [31]].layer = 0;
            AniObject.animation [ACT [31]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [32]].speed = 1f;
            AniObject.animation [ACT [32]].layer = 0;
            AniObject.animation [ACT [32]].wrapMode = WrapMode.Once;
        } else if (heroname == "Greenlantern") {
            AniObject.animation [ACT [35]].speed = 1f;
            AniObject.animation [ACT [35]].layer = 0;
            AniObject.animation [ACT [35]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [36]].speed = 1f;
            AniObject.animation [ACT [36]].layer = 0;
            AniObject.animation [ACT [36]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [37]].speed = 1f;
            AniObject.animation [ACT [37]].layer = 0;
            AniObject.animation [ACT [37]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [38]].speed = 1f;
            AniObject.animation [ACT [38]].layer = 0;
            AniObject.animation [ACT [38]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [39]].speed = 1f;
            AniObject.animation [ACT [39]].layer = 0;
            AniObject.animation [ACT [39]].wrapMode = WrapMode.Loop;
            AniObject.animation [ACT [40]].speed = 1f;
            AniObject.animation [ACT [40]].layer = 0;
            AniObject.animation [ACT [40]].wrapMode = WrapMode.Loop;
            AniObject.animation [ACT [41]].speed = 1f;
            AniObject.animation [ACT [41]].layer = 0;
            AniObject.animation [ACT [41]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [20]].speed = 1f;
            AniObject.animation [ACT [20]].layer = 0;
            AniObject.animation [ACT [20]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [23]].speed = 1f;
            AniObject.animation [ACT [23]].layer = 0;
            AniObject.animation [ACT [23]].wrapMode = WrapMode.Once;
        } else if (heroname == "Flash") {
            AniObject.animation [ACT [21]].speed = 1f;
            AniObject.animation [ACT [21]].layer = 0;
            AniObject.animation [ACT [21]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [22]].speed = 1f;
            AniObject.animation [ACT [22]].layer = 0;
            AniObject.animation [ACT [22]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [24]].speed = 1f;
            AniObject.animation [ACT [24]].layer = 0;
            AniObject.animation [ACT [24]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [25]].speed = 1f;
            AniObject.animation [ACT [25]].layer = 0;
            AniObject.animation [ACT [25]].wrapMode = WrapMode.Loop;
            AniObject.animation [ACT [26]].speed = 1f;
            AniObject.animation [ACT [26]].layer = 0;
            AniObject.animation [ACT [26]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [27]].speed = 1f;
            AniObject.animation [ACT [27]].layer = 0;
            AniObject.animation [ACT [27]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [31]].speed = 1f;
            AniObject.animation [ACT [31]].layer = 0;
            AniObject.animation [ACT [31]].wrapMode = WrapMode.Once;
            AniObject.animation [ACT [42]].speed = 1f;
            AniObject.animation [ACT [42]].layer = 0;
            AniObject.animation [ACT [42]].wrapMode = WrapMode.Loop;
        }
        // The color is read from the first skinned mesh only and used later to restore every mesh
        // after the hit flash.
        SkinnedMeshRenderer onChildren = AniObject.GetComponentInChildren<SkinnedMeshRenderer> ();
        playerColor = onChildren.renderer.material.GetColor ("_Color");
    }
    /// <summary>
    /// Resets per-motion bookkeeping for the current state's MotionData. It must run after
    /// setAnimation, because it looks the motion up by the new state.
    /// </summary>
    private void initCrash()
    {
        MotionData TheMD = getMD (PlayerState);
        if (TheMD == null) {
            return;
        }
        // Per-hit bookkeeping is reset for the new motion: up to 5 struck monster IDs per hit
        // window, plus effect and sound flags. Without this, a motion would not hit again.
        TheMD.HitMonsterID = new int[TheMD.AttStartTime.Length, 5];
        TheMD.isHitBox = new bool[TheMD.AttStartTime.Length];
        for (int i = 0; i < TheMD.AttStartTime.Length; i++) {
            TheMD.isHitBox [i] = false;
            for (int j = 0; j < 5; j++) {
                TheMD.HitMonsterID [i, j] = 0;
            }
        }
        TheMD.isGrab = false;
        TheMD.isEffect = new bool[TheMD.EffectSet.Length];
        for (int k = 0; k < TheMD.EffectSet.Length; k++) {
            TheMD.isEffect [k] = false;
        }
        if (TheMD.SoundSetting == null) {
            return;
        }
        for (int l = 0; l < TheMD.SoundSetting.Length; l++) {
            TheMD.SoundSetting [l].isSoundOn = false;
        }
    }
    /// <summary>
    /// Public check for super armor. It returns true only for attack and skill states whose
    /// MotionData has ArmorType 2 or higher, and false for every other state or a missing motion.
    /// </summary>
    public bool getArmorType()
    {
        switch (PlayerState)
        {
        case 0:
        case 1:
        case 2:
        case 3:
        case 13:
        case 14:
        case 20:
        case 21:
        case 22:
        case 23:
        case 24:
        case 25:
        case 26:
        case 27:
        case 29:
        case 30:
        case 31:
        case 32:
        case 33:
        case 34:
        case 35:
        case 36:
        case 38:
        case 42:
        {
            MotionData TheMD = getMD (PlayerState);
            if (TheMD == null) {
                return false;
            }
            // ArmorType 2 or more means super armor. setHit's switch handles only types 0 and 1,
            // so such states take no damage there.
            if (TheMD.ArmorType > 1) {
                return true;
            }
            break;
        }
        default:
            break;
        }
        return false;
    }
    /// <summary>
    /// A charged thunderbolt makes every check critical. A new random roll is made on every call,
    /// so each effect fired gets the result of its own frame.
    /// </summary>
    public bool getAttackCritical()
    {
        // Range(0, 100) returns 0..99, and the comparison is <=. A crit stat of 10 therefore gives
        // an 11% chance, and a stat of 99 or more always crits.
        int myCritical = UnityEngine.Random.Range(0, 100);
        if (GManagerCS.instance.isThunderboltON) {
            return true;
        } else if (myCritical <= AManager.instance.PlayerStatArray[4]) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Combines a per-state percent rate with base attack, adds hero-specific passive bonuses in
    /// turn, then applies the critical multiplier. Each bonus builds on the value already raised.
    /// Example: rate 130 on attack 400 gives 520, a 20% passive makes 624, and a 150 critical gives
    /// 936.
    /// </summary>
    public int getAttackDamage(bool isCritical)
    {
        // Rows are hero index 0–4, and columns are combo steps ATT1–ATT4 (states 0–3).
        // PlayHeroIndex must stay below 5.
        int[,] myBasicDamage = new int[,] {
            {
                80,
                90,
                100,
                130
            },
            {
                80,
                90,
                110,
                120
            },
            {
                80,
                90,
                100,
                130
            },
            {
                75,
                85,
                100,
                140
            },
            {
                60,
                55,
                65,
                100
            }
        };
        // Percent rate for the current state. 0 means no rate applies and the plain attack stat is
        // used.
        int temDmageRate = 0;
        int totalAtt = 0;
        int playerIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
        switch (PlayerState)
        {
        case 0:
            temDmageRate = myBasicDamage [AManager.instance.GameSaveClass.PlayHeroIndex, 0];
            break;
        case 1:
            temDmageRate = myBasicDamage [AManager.instance.GameSaveClass.PlayHeroIndex, 1];
            break;
        case 2:
            temDmageRate = myBasicDamage [AManager.instance.GameSaveClass.PlayHeroIndex, 2];
            break;
        case 3:
            temDmageRate = myBasicDamage [AManager.instance.GameSaveClass.PlayHeroIndex, 3];
            break;
        // Which skill-data column gives the rate depends on the hero index. Any index with no
        // branch keeps rate 0 and falls back to the plain attack stat.
        case 13:
            if (playerIndex == 0) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 4, 0);
            } else if (playerIndex == 1) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 0, 0);
            } else if (playerIndex != 2) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 1, 0);
            }
            break;
        case 14:
            if (playerIndex == 0) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 1, 0);
            } else if (playerIndex == 1) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 1, 0);
            } else if (playerIndex == 2) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 5, 0);
            } else if (playerIndex != 3) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 0, 0);
            }
            break;
        case 20:
            if (playerIndex == 0) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 3, 0);
            } else if (playerIndex == 1) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 2, 0);
            } else if (playerIndex == 2) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 1, 0);
            } else if (playerIndex == 3) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 4, 0);
            }
            break;
        case 21:
        case 22:
            if (playerIndex == 4) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 3, 0);
            }
            break;
        case 23:
            if (playerIndex == 0) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 5, 0);
            } else if (playerIndex == 1) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 3, 0);
            } else if (playerIndex == 2) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 0, 0);
            } else if (playerIndex == 3) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 5, 0);
            }
            break;
        case 24:
        case 25:
        case 26:
            if (playerIndex == 4) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 4, 0);
            }
            break;
        case 27:
            if (playerIndex == 1) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 4, 0);
            } else if (playerIndex == 4) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 2, 0);
            }
            break;
        case 28:
        case 29:
            if (playerIndex == 2) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 3, 0);
            }
            break;
        case 30:
            if (playerIndex == 1) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 5, 0);
            }
            break;
        case 31:
        case 32:
            if (playerIndex == 2) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 4, 0);
            } else if (playerIndex == 4) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 5, 0);
            }
            break;
        case 33:
        case 34:
            if (playerIndex == 0) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 2, 0);
            }
            break;
        case 35:
        case 36:
            if (playerIndex == 3) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 2, 0);
            }
            break;
        case 38:
            if (playerIndex == 0) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 0, 0);
            } else if (playerIndex == 3) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 0, 0);
            }
            break;
        case 42:
            if (playerIndex == 4) {
                temDmageRate = (int)GManagerCS.instance.getActiveSkillData (playerIndex, 5, 0);
            }
            break;
        default:
            break;
        }
        if (temDmageRate > 0) {
            // A skill's rate is a percent of base attack. When no rate applies (0), the plain
            // attack stat is used. Example: attack 400 at rate 130 gives 520.
            totalAtt = (int)(AManager.instance.PlayerStatArray [2] * (float)temDmageRate / 100f);
        } else {
            totalAtt = (int)AManager.instance.PlayerStatArray [2];
        }
        // Each passive adds a percent of the current total, truncated to an int. Example: 520 with
        // a 20% bonus adds 104.
        if (playerIndex == 0) {
            if (AManager.instance.HeroClass [playerIndex].PassiveSkillLevel [2] > 0) {
                if (PlayerState == 14 || PlayerState == 20) {
                    float oldExtraPower = GManagerCS.instance.getPassiveSkillData (0, 2, 0);
                    totalAtt += (int)((float)totalAtt * oldExtraPower / 100f);
                }
            }
        } else if (playerIndex == 1) {
            if (AManager.instance.HeroClass [playerIndex].PassiveSkillLevel [1] > 0) {
                if (PlayerState == 13 || PlayerState == 20 || PlayerState == 30) {
                    float extraAttPower = GManagerCS.instance.getPassiveSkillData (1, 1, 0);
                    totalAtt += (int)((float)totalAtt * extraAttPower / 100f);
                }
            }
        } else if (playerIndex == 2) {
            // Hero 2's bonus comes from setAthenaPunishAttack, which adds only while its timed
            // flag is on.
            totalAtt = setAthenaPunishAttack (totalAtt);
        } else if (playerIndex == 3) {
            if (PlayerState == 13 || PlayerState == 20 || PlayerState == 23 || PlayerState == 35 || PlayerState == 36) {
                if (AManager.instance.HeroClass [playerIndex].PassiveSkillLevel [1] > 0) {
                    float tempValue = GManagerCS.instance.getPassiveSkillData (3, 1, 0);
                    totalAtt += (int)((float)totalAtt * tempValue / 100f);
                }
            }
        } else if (playerIndex == 4) {
            if (PlayerState == 14 || PlayerState == 27) {
                if (AManager.instance.HeroClass [playerIndex].PassiveSkillLevel [2] > 0) {
                    float grabPlusRate = GManagerCS.instance.getPassiveSkillData (4, 2, 0);
                    totalAtt += (int)((float)totalAtt * grabPlusRate / 100f);
                }
            }
            if (AManager.instance.HeroClass [playerIndex].PassiveSkillLevel [4] > 0) {
                // Combo bonus from HitCnt: 10 or more hits uses tier 1 of the passive, and 5 to 9
                // hits uses tier 0.
                if (HitCnt >= 10) {
                    float hitCntRate = GManagerCS.instance.getPassiveSkillData (4, 4, 1);
                    totalAtt += (int)((float)totalAtt * hitCntRate / 100f);
                } else if (HitCnt >= 5) {
                    float hitCntRate = GManagerCS.instance.getPassiveSkillData (4, 4, 0);
                    totalAtt += (int)((float)totalAtt * hitCntRate / 100f);
                }
            }
        }
        if (isCritical) {
            // PlayerStatArray[5] is the critical multiplier as a percent. A value of 150 turns 200
            // damage into 300.
            totalAtt = (int)((float)totalAtt * AManager.instance.PlayerStatArray [5] / 100f);
        }
        return totalAtt;
    }
    /// <summary>
    /// Linear search by child name on every call. Several states share one motion: 20 and 21 use
    /// SKILL3, 23 to 26 use SKILL4, 27 and 28 use SKILL5, and 30, 31 and 42 use SKILL6. Idle, walk,
    /// run, hit and flight-idle states have no motion and get null.
    /// </summary>
    public MotionData getMD(int state)
    {
        // Maps each state to its MotionData by child name. States not listed, and state 22 for
        // heroes other than Flash, return null, so callers must handle null.
        if (state == 0) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "ATT1") {
                    return MD [i];
                }
            }
        } else if (state == 1) {
            for (int j = 0; j < this.MD.Length; j++) {
                if (!(MD [j] == null) && MD [j].name == "ATT2") {
                    return MD [j];
                }
            }
        } else if (state == 2) {
            for (int k = 0; k < this.MD.Length; k++) {
                if (!(MD [k] == null) && MD [k].name == "ATT3") {
                    return MD [k];
                }
            }
        } else if (state == 3) {
            for (int l = 0; l < this.MD.Length; l++) {
                if (!(MD [l] == null) && MD [l].name == "ATT4") {
                    return MD [l];
                }
            }
        } else if (state == 13) {
            for (int m = 0; m < this.MD.Length; m++) {
                if (!(MD [m] == null) && MD [m].name == "SKILL1") {
                    return MD [m];
                }
            }
        } else if (state == 14) {
            for (int n = 0; n < this.MD.Length; n++) {
                if (!(MD [n] == null) && MD [n].name == "SKILL2") {
                    return MD [n];
                }
            }
        } else if (state == 20 || state == 21) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "SKILL3") {
                    return MD [i];
                }
            }
        } else if (state == 22) {
            if (playerTransform.name == "Flash") {
                for (int i = 0; i < this.MD.Length; i++) {
                    if (!(MD [i] == null) && MD [i].name == "SKILL3_2") {
                        return MD [i];
                    }
                }
            }
        } else if (state == 23 || state == 24 || state == 25 || state == 26) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "SKILL4") {
                    return MD [i];
                }
            }
        } else if (state == 27 || state == 28) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "SKILL5") {
                    return MD [i];
                }
            }
        } else if (state == 29) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "SKILL5_2") {
                    return MD [i];
                }
            }
        } else if (state == 30 || state == 31) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "SKILL6") {
                    return MD [i];
                }
            }
        } else if (state == 32) {
            // State 32 uses SKILL6_2 for one hero and SKILL6 for the rest.
            if (playerTransform.name == "Wonder Woman") {
                for (int i = 0; i < this.MD.Length; i++) {
                    if (!(MD [i] == null) && MD [i].name == "SKILL6_2") {
                        return MD [i];
                    }
                }
            } else {
                for (int i = 0; i < this.MD.Length; i++) {
                    if (!(MD [i] == null) && MD [i].name == "SKILL6") {
                        return MD [i];
                    }
                }
            }
        } else if (state == 38) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "FLYATT") {
                    return MD [i];
                }
            }
        } else if (state == 34) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "HV_F") {
                    return MD [i];
                }
            }
        } else if (state == 33) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "HV_G") {
                    return MD [i];
                }
            }
        } else if (state == 37) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "FLYSTART") {
                    return MD [i];
                }
            }
        } else if (state == 35) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "GUN_G") {
                    return MD [i];
                }
            }
        } else if (state == 36) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "GUN_F") {
                    return MD [i];
                }
            }
        } else if (state == 42) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "SKILL6") {
                    return MD [i];
                }
            }
        } else if (state == 5) {
            for (int i = 0; i < this.MD.Length; i++) {
                if (!(MD [i] == null) && MD [i].name == "DOWN") {
                    return MD [i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Returns true once the time since AttackStartTime reaches the motion's CancelTime. A true
    /// result also resets the collision layer. Example: CancelTime 0.5 under speed force becomes
    /// 0.25, so input can interrupt after a quarter second.
    /// </summary>
    private bool getMotionCancel()
    {
        float chikTime = Time.time - AttackStartTime;
        MotionData TheMD = getMD (PlayerState);
        if (TheMD == null) {
            return false;
        }
        float checkTime = TheMD.CancelTime;
        // Speed force halves the cancel, effect and sound times, matching the doubled animation
        // speed.
        if (isSpeedUp)
            checkTime /= 2f;
        if (chikTime >= checkTime) {
            resetCrashMoveController ();
            return true;
        }
        return false;
    }
    /// <summary>
    /// Auto-aim. Returns an absolute yaw: the current one if an item box is ahead or no monster
    /// qualifies, otherwise the yaw toward the qualifying monster closest to straight ahead.
    /// </summary>
    private float getPlayerAngle(float temlength, float temangle)
    {
        float playerAngle = playerTransform.eulerAngles.y;
        float minAngle = 360f;
        int i = 0;
        // A zero target length uses 1 unit for the item box ray and the lock-on range.
        if (temlength == 0f) {
            temlength = 1f;
        }
        // The ray starts 0.2 above the feet and runs forward for the motion's target length.
        RaycastHit[] raycastHit = Physics.RaycastAll (playerTransform.position + new Vector3(0f, 0.2000f, 0f), playerTransform.forward, temlength);
        while (i < raycastHit.Length) {
            string hitTag = raycastHit [i].transform.tag;
            // When an item box is directly ahead, the hero keeps facing it and monsters are not
            // targeted.
            if (hitTag == "ItemBox") {
                return playerAngle;
            }
            i++;
        }
        GameObject[] monsterObject = GManagerCS.instance.getMonsterObject ();
        if (monsterObject == null) {
            return playerAngle;
        }
        for (int j = 0; j < monsterObject.Length; j++) {
            if (!(monsterObject [j] == null)) {
                MonsterMoveCS monster = monsterObject [j].GetComponent<MonsterMoveCS> ();
                // Monsters in state 4 or 5 are not auto-targeted. Among the rest within range and
                // the angle cone, the hero turns toward the one nearest straight ahead.
                if (monster.monsterState != 4 && monster.monsterState != 5) {
                    float checkLength = Vector3.Distance (playerTransform.position, monsterObject [j].transform.position);
                    if (checkLength < temlength) {
                        Vector3 diff = playerTransform.InverseTransformPoint (monsterObject [j].transform.position);
                        // Atan2(x, z) in the hero's local frame gives the target's signed yaw
                        // offset, positive to the right. Example: a monster at local (1, 0, 1)
                        // gives 45°. 57.29578 converts radians to degrees.
                        float valueY = Mathf.Atan2 (diff.x, diff.z) * 57.29578f;
                        float absY = Mathf.Abs (valueY);
                        // temangle is the half-width of the cone, so TargetAngle 60 accepts
                        // targets within ±60°. On an equal angle, the later monster in the array
                        // wins.
                        if (absY < temangle && minAngle >= absY) {
                            minAngle = absY;
                            playerAngle = playerTransform.eulerAngles.y + valueY;
                        }
                    }
                }
            }
        }
        return playerAngle;
    }
    /// <summary>
    /// Point on the ground under the hero, as last placed by Update's ground raycast.
    /// </summary>
    public Vector3 getPlaneLocation()
    {
        return this.PlaneTransform.position;
    }
    /// <summary>
    /// Spawns the hit spark 0.1 to 0.4 up and up to 0.2 to either side of the hero, plus the screen
    /// damage effect.
    /// </summary>
    private void setAttackedEffect()
    {
        float yy = UnityEngine.Random.Range(0.1000f, 0.4000f);
        float xx = UnityEngine.Random.Range(-0.2000f, 0.2000f);
        Instantiate (Resources.Load ("Effect0/Damage_N"), playerTransform.position + playerTransform.up * yy + playerTransform.right * xx, Quaternion.identity);
        // The far-off position appears to keep the damage-screen effect out of the world view.
        Instantiate (Resources.Load ("Effect0/e__PC_damage_screen"), new Vector3(500f, 0f, -50f), Quaternion.identity);
    }
    /// <summary>
    /// Incoming attack from outside. It returns true when the hit was taken (damage or grab) and
    /// false when ignored. isTurnAngle turns the hero to face back along direction, Hittype picks
    /// grab, light, heavy or knockdown, and temLength is the knockback speed.
    /// </summary>
    public bool setHit(bool isTurnAngle, Vector3 dirVector, Quaternion direction, int attackPower, int Hittype, float temLength)
    {
        bool beohitting = false;
        int HitState = 0;
        int hitHeroNum = AManager.instance.GameSaveClass.PlayHeroIndex;
        // Hits before the costume is ready are ignored.
        if (!GManagerCS.instance.isSetHeroCostume) {
            return false;
        }
        // A hero with no health left ignores further hits, so the death sequence is not restarted.
        if (AManager.instance.HeroClass [hitHeroNum].Health <= 0f) {
            return false;
        }
        // Speed force makes the hero ignore every hit.
        if (isSpeedUp) {
            return false;
        }
        // Hero 4's dodge passive: a roll at or below the rate skips the hit entirely. It returns
        // false, as if the hit never happened.
        if (hitHeroNum == 4 && AManager.instance.HeroClass [hitHeroNum].PassiveSkillLevel [5] > 0) {
            float dodgeRate = GManagerCS.instance.getPassiveSkillData (4, 5, 0);
            float random = UnityEngine.Random.Range (0, 100);
            // Range with int bounds returns 0 to 99, and the comparison is <=, so a rate of 99 or more
            // always dodges.
            if (random <= dodgeRate) {
                return false;
            }
        }
        // Attack and skill states: the reaction depends on the motion's ArmorType. Armor 2 or
        // higher breaks out of the switch and returns false without damage.
        switch (PlayerState) {
        case 0:
        case 1:
        case 2:
        case 3:
        case 13:
        case 14:
        case 20:
        case 21:
        case 23:
        case 24:
        case 25:
        case 26:
        case 27:
        case 29:
        case 30:
        case 31:
        case 33:
        case 34:
        case 35:
        case 36:
        case 38:
        case 42:
        {
                MotionData TheMD = getMD (PlayerState);
                if (TheMD == null) {
                    return false;
                } else if (TheMD.ArmorType == 0) {
                    // Armor 0 can be interrupted: Hittype 0 is a grab, 1 and 2 are light and heavy
                    // hit states 8 and 9, and any other value knocks down. A lethal hit always
                    // knocks down, with HitLength 1.
                    if (Hittype == 0) {
                            Debug.Log ("setHit Grab 4");
                            setAnimation (18, false);
                            // Saved so that the later grab can return the hero to this spot.
                            GrabSaveLoc = playerTransform.position;
                            if (isTurnAngle) {
                                // Faces the yaw opposite to the attack direction. Example: an
                                // attack with yaw 30 turns the hero to 210.
                                playerTransform.rotation = Quaternion.Euler (0f, direction.eulerAngles.y + 180f, 0f);
                            }
                    } else {
                            beohitting = setHpDown (attackPower);
                            setHitColor (beohitting);
                            if (AManager.instance.HeroClass [hitHeroNum].Health <= 0f) {
                                HitLength = 1f;
                                HitState = 5;
                            } else {
                                HitLength = temLength;
                                if (Hittype == 1) {
                                    HitState = 8;
                                } else if (Hittype == 2) {
                                    HitState = 9;
                                } else {
                                    HitState = 5;
                                }
                            }
                            setAnimation (HitState, false);
                            initCrash ();
                            if (isTurnAngle) {
                                playerTransform.rotation = Quaternion.Euler (0f, direction.eulerAngles.y + 180f, 0f);
                            }
                            setAttackedEffect ();
                            HitStartTime = Time.time;
                            DownWaitTime = Time.time;
                            return true;
                    }
                } else if (TheMD.ArmorType == 1) {
                        beohitting = setHpDown (attackPower);
                        setHitColor (beohitting);
                        setAttackedEffect ();
                        if (AManager.instance.HeroClass [hitHeroNum].Health <= 0f) {
                            HitLength = 1f;
                            DownWaitTime = Time.time;
                            setAnimation (5, false);
                            initCrash ();
                        }
                        return true;
                }
                break;
        }
        // Idle, walk, run and attack-idle are always interrupted. The regeneration effect is also
        // switched off, and a grab here returns true without damage.
        case 4:
        case 15:
        case 16:
        case 17:
                    if (Hittype == 0) {
                        Debug.Log ("setHit Grab 1");
                        setAnimation (18, false);
                        GrabSaveLoc = playerTransform.position;
                        if (isTurnAngle) {
                            playerTransform.rotation = Quaternion.Euler (0f, direction.eulerAngles.y + 180f, 0f);
                        }
                    } else {
                        beohitting = setHpDown (attackPower);
                        setHitColor (beohitting);
                        if (AManager.instance.HeroClass [hitHeroNum].Health <= 0f) {
                        HitLength = 1f;
                        HitState = 5;
                        } else {
                            HitLength = temLength;
                            if (Hittype == 1) {
                            HitState = 8;
                            } else if (Hittype == 2) {
                            HitState = 9;
                            } else {
                            HitState = 5;
                            }
                        }
                        setAnimation (HitState, false);
                        initCrash ();
                        if (isTurnAngle) {
                            playerTransform.rotation = Quaternion.Euler (0f, direction.eulerAngles.y + 180f, 0f);
                        }
                        setAttackedEffect ();
                        HitStartTime = Time.time;
                        DownWaitTime = Time.time;
                    }
                    setHpUpEffect (false);
                    return true;
        // Already reeling. A new hit restarts the reaction, its knockback and its timers.
        case 8:
        case 9:
                    if (Hittype == 0) {
                        Debug.Log ("setHit Grab 2");
                        setAnimation (18, false);
                        GrabSaveLoc = playerTransform.position;
                        if (isTurnAngle) {
                            playerTransform.rotation = Quaternion.Euler (0f, direction.eulerAngles.y + 180f, 0f);
                        }
                    } else {
                        beohitting = setHpDown (attackPower);
                        setHitColor (beohitting);
                        if (AManager.instance.HeroClass [hitHeroNum].Health <= 0f) {
                        HitLength = 1f;
                        HitState = 5;
                        } else {
                            HitLength = temLength;
                            if (Hittype == 1) {
                            HitState = 8;
                            } else if (Hittype == 2) {
                            HitState = 9;
                            } else {
                            HitState = 5;
                            }
                        }
                        setAnimation (HitState, false);
                        initCrash ();
                        if (isTurnAngle) {
                            playerTransform.rotation = Quaternion.Euler (0f, direction.eulerAngles.y + 180f, 0f);
                        }
                        setAttackedEffect ();
                        HitStartTime = Time.time;
                        DownWaitTime = Time.time;
                    }
                    return true;
        // While knocked down, a hit only deals damage. A grab cross-fades into the grab clip
        // instead of hard-playing it.
        case 5:
                    if (Hittype == 0) {
                        Debug.Log ("setHit Grab 3");
                        setAnimation (18, true);
                        GrabSaveLoc = playerTransform.position;
                    } else {
                        beohitting = setHpDown (attackPower);
                        setHitColor (beohitting);
                        setAttackedEffect ();
                    }
                    return true;
        // While held, hits only deal damage. A lethal one drops the hero into the down state.
        case 18:
                    beohitting = setHpDown (attackPower);
                    setHitColor (beohitting);
                    setAttackedEffect ();
                    if (AManager.instance.HeroClass [hitHeroNum].Health <= 0f) {
                        HitLength = 1f;
                        DownWaitTime = Time.time;
                        setAnimation (5, false);
                        initCrash ();
                    }
                    return true;
        // During the counter stance (state 28), a hit triggers the counter follow-up instead of
        // damage. The method then falls through to return false.
        case 28:
                    setConterAttack (29);
                    break;
        // Flying states get the flight hit clip with no knockback. A lethal hit knocks down with
        // HitLength 1. Hittype is not checked, so a grab counts as damage here.
        case 39:
        case 40:
                    beohitting = setHpDown (attackPower);
                    setHitColor (beohitting);
                    if (AManager.instance.HeroClass [hitHeroNum].Health <= 0f) {
                        HitLength = 1f;
                        DownWaitTime = Time.time;
                        HitState = 5;
                    } else {
                        HitState = 41;
                    }
                    setAnimation (HitState, false);
                    initCrash ();
                    if (isTurnAngle) {
                        playerTransform.rotation = Quaternion.Euler (0f, direction.eulerAngles.y + 180f, 0f);
                    }
                    setAttackedEffect ();
                    return true;
        }
        return false;
    }
    /// <summary>
    /// Whitens every skinned mesh when damage was taken. Update restores the saved color 0.3 s
    /// later.
    /// </summary>
    private void setHitColor(bool isAttacked)
    {
        if (isAttacked == true) {
            SkinnedMeshRenderer[] onChildren = AniObject.GetComponentsInChildren<SkinnedMeshRenderer> ();
            for (int i = 0; i < onChildren.Length; i++) {
                    SkinnedMeshRenderer item = onChildren [i];
                    item.renderer.material.SetColor ("_Color", new Color(1f, 1f, 1f));
            }
            this.isColor = true;
            this.ColorStartTime = Time.time;
        }
    }
    /// <summary>
    /// Applies defense to the raw attack, subtracts the result from health floored at 0, and adds
    /// it to the saved damage total. It returns false only while invincible.
    /// </summary>
    private bool setHpDown(int attackPower)
    {
        int myDamage = 0;
        int playerIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
        // While invincible, no damage is dealt and false is returned, so setHitColor does not
        // flash the hero.
        if (AManager.instance.isInvincible)
            return false;
        // Defense becomes a percent reduction, (def − 18) / (def + 12), kept to one decimal and
        // then truncated to a whole percent. Example: defense 48 gives 30/60 = 50%, so an attack
        // of 200 deals 100. Defense below 18 gives a negative percent, which raises the damage
        // taken.
        myDamage = (int)((AManager.instance.PlayerStatArray [3] - 18f) / (AManager.instance.PlayerStatArray [3] + 12f) * 100f * 10f);
        myDamage /= 10;
        // Integer arithmetic: the multiply comes before the divide, so small attacks do not round
        // to zero early.
        attackPower = attackPower * (100 - myDamage) / 100;
        // DamagePoint adds damage after defense, not the raw attack.
        AManager.instance.GameSaveClass.DamagePoint += attackPower;
        AManager.instance.HeroClass[playerIndex].Health -= attackPower;
        if (AManager.instance.HeroClass [playerIndex].Health < 0f) {
            AManager.instance.HeroClass [playerIndex].Health = 0f;
        }
        // Hero 0's passive refunds energy on every hit, as a percent of max energy. This path does
        // not clamp energy to its max.
        if (playerIndex == 0 && AManager.instance.HeroClass [playerIndex].PassiveSkillLevel [1] > 0) {
            float tempValue1 = GManagerCS.instance.getPassiveSkillData (0, 1, 1);
            AManager.instance.HeroClass [playerIndex].Energy += AManager.instance.PlayerStatArray [1] * tempValue1 / 100f;
        }
        return true;
    }
    /// <summary>
    /// Replaces the hero model from Resources. The path is the hero's directory string with the
    /// costume number appended. The new model is created at the origin, parented to the hero,
    /// zeroed locally, and given its clip settings before the idle clip starts.
    /// </summary>
    public void setCostume(int heroNum, int costumeNum)
    {
        if (AniObject != null) {
            Destroy (AniObject);
        }
        UnityEngine.Object heroObject = Resources.Load (AManager.instance.HeroDir [heroNum] + costumeNum);
        AniObject = (Instantiate (heroObject, Vector3.zero, Quaternion.identity) as GameObject);
        AniObject.transform.parent = playerTransform.transform;
        AniObject.transform.localPosition = Vector3.zero;
        initAniLocation ();
        initAnimation (playerTransform.name);
        setAnimation (17, false);
        setRecoverState ();
        // This flag releases Update and setHit, which both wait for it.
        GManagerCS.instance.isSetHeroCostume = true;
    }
    /// <summary>
    /// Coroutine that downloads the costume bundle. It clears isSetHeroCostume first so Update
    /// stops while waiting, and falls back to setCostume when no bundle arrives.
    /// </summary>
    public IEnumerator WWWsetCostume(int heroNum, int costumeNum)
    {
        UnityEngine.Object temobj = null;
        string HeroURL = null;
        if (AniObject != null) {
                Destroy (AniObject);
        }
        // Clearing the flag here makes Update and setHit wait until the model below is ready.
        GManagerCS.instance.isSetHeroCostume = false;
        HeroURL = AManager.instance.getAssetBundleURL () + AManager.instance.HeroDir [heroNum] + costumeNum + ".unity3d";
        WWW download = new WWW(HeroURL);
        yield return download;
        AssetBundle bundle = download.assetBundle;
        if (bundle == null) {
            download.Dispose ();
            setCostume (heroNum, costumeNum);
            yield break;
        }
        // The asset inside the bundle is named by the costume number, which the concatenation
        // turns into a string.
        temobj = bundle.Load(string.Empty + costumeNum);
        // Unload(false) frees the bundle but keeps objects already loaded from it, so temobj can
        // still be instantiated.
        if (download != null) {download.assetBundle.Unload (false); download.Dispose (); download = null;}
        AniObject = (Instantiate (temobj, Vector3.zero, Quaternion.identity) as GameObject);
        AniObject.transform.parent = playerTransform.transform;
        AniObject.transform.localPosition = Vector3.zero;
        initAniLocation ();
        initAnimation (playerTransform.name);
        setAnimation (17, false);
        setRecoverState ();
        GManagerCS.instance.isSetHeroCostume = true;
    }
    /// <summary>
    /// Turns the hero toward the stick direction relative to the camera. It snaps on the ground and
    /// slerps when isSlerp is true, and in flight move it also banks the model.
    /// </summary>
    private void setRotate(bool isSlerp)
    {
        float moveX = 0f;
        float moveZ = 0f;
        // On the emulator, each axis falls back to the keyboard axis only while the virtual stick
        // reads zero on that axis.
        if (AManager.instance.getEmulater ()) {
            if (uiManage.JoystickPosition.x == 0f) {
                    moveX = Input.GetAxis ("Horizontal");
            } else {
                    moveX = uiManage.JoystickPosition.x;
            }
            if (uiManage.JoystickPosition.y == 0f) {
                    moveZ = Input.GetAxis ("Vertical");
            } else {
                    moveZ = uiManage.JoystickPosition.y;
            }
        } else {
            moveX = uiManage.JoystickPosition.x;
            moveZ = uiManage.JoystickPosition.y;
        }
        // Squared stick magnitude is compared to a deadzone of 0.05 on pads and 0.1 otherwise.
        // That is about 0.22 or 0.32 of stick travel.
        float M = moveX * moveX + moveZ * moveZ;
        float checkM = 0f;
        if (GManagerCS.instance.isPad) {
            checkM = 0.0500f;
        } else {
            checkM = 0.1000f;
        }
        if (M >= checkM) {
            // Turns the stick angle (counterclockwise from +X) into a Unity yaw (clockwise from
            // +Z), relative to the camera. Example: stick straight up gives 90°, then 270°, plus
            // camera yaw, plus 90°, which equals the camera yaw once wrapped.
            float playerRY = Mathf.Atan2 (moveZ, moveX) * 57.29578f;
            if (playerRY < 0f) {
                playerRY = 360f + playerRY;
            }
            playerRY = 360f - playerRY;
            playerRY = playerRY + mCamera.transform.eulerAngles.y + 90f;
            if (playerRY > 360f) {
                playerRY -= 360f;
            }
            Quaternion tempRot = Quaternion.Euler (0f, playerRY, 0f);
            if (PlayerState == 40) {
                float diffRY = 0f;
                // Works out the signed difference current − target, wrapped to ±180. Example:
                // target 10 and current 350 differ by 340, so the result is −(360 − 340) = −20.
                float tempRY = Mathf.Abs (tempRot.eulerAngles.y - playerTransform.rotation.eulerAngles.y);
                if (tempRY > 180f) {
                    if (tempRot.eulerAngles.y > playerTransform.rotation.eulerAngles.y) {
                            diffRY = 360f - (tempRot.eulerAngles.y - playerTransform.rotation.eulerAngles.y);
                    } else {
                            diffRY = -(360f - (playerTransform.rotation.eulerAngles.y - tempRot.eulerAngles.y));
                    }
                } else {
                    diffRY = playerTransform.rotation.eulerAngles.y - tempRot.eulerAngles.y;
                }
                // While flying, body roll follows the turn amount, limited to ±8° and doubled, so
                // the mesh banks up to 16°.
                if (diffRY > 8f) {
                    diffRY = 8f;
                } else if (diffRY < -8f) {
                    diffRY = -8f;
                }
                // Quaternion x/y/z components are fed in as Euler angles here. The bank therefore
                // starts from near-zero values, not from the current rotation.
                Quaternion tempBody = Quaternion.Euler (AniObject.transform.localRotation.x, AniObject.transform.localRotation.y, AniObject.transform.localRotation.z + diffRY * 2f);
                AniObject.transform.localRotation = Quaternion.Slerp (AniObject.transform.localRotation, tempBody, Time.deltaTime * Rotatation_Speed);
            } else {
                initAniLocation ();
            }
            // Flight turns are smoothed, while ground turns face the stick at once.
            if (isSlerp) {
                playerTransform.rotation = Quaternion.Slerp (playerTransform.rotation, tempRot, Time.deltaTime * Rotatation_Speed);
            } else {
                playerTransform.rotation = tempRot;
            }
        } else {
            initAniLocation ();
        }
    }
    /// <summary>
    /// movetype 0 moves on the ground and picks idle, walk or run. 1 flies and picks flight idle or
    /// move. Any other value walks at WalkSpeed with no state change, as the looping skills use it.
    /// </summary>
    private void setMove(int movetype)
    {
        switch (PlayerState) {
        // Hit, down and flight-hit states ignore the stick completely.
        case 5:
        case 8:
        case 9:
        case 41:
            return;
        default:
            float checkX = 0f;
            float checkZ = 0f;
            if (AManager.instance.getEmulater ()) {
                if (uiManage.JoystickPosition.x == 0f) {
                    checkX = Input.GetAxis ("Horizontal");
                } else {
                    checkX = uiManage.JoystickPosition.x;
                }
                if (uiManage.JoystickPosition.y == 0f) {
                    checkZ = Input.GetAxis ("Vertical");
                } else {
                    checkZ = uiManage.JoystickPosition.y;
                }
            } else {
                checkX = uiManage.JoystickPosition.x;
                checkZ = uiManage.JoystickPosition.y;
            }
            Quaternion rotateDirection = Quaternion.Euler (0f, mCamera.transform.eulerAngles.y, 0f);
            Vector3 forwardAngle = rotateDirection * Vector3.forward;
            Vector3 rightAngle = rotateDirection * Vector3.right;
            // Normalized, so stick strength only chooses walk or run and the speed itself is
            // fixed. Example: a half push (0.5, squared 0.25) walks at WalkSpeed.
            Vector3 charPosition = (checkX * rightAngle + checkZ * forwardAngle).normalized;
            float moveDistance = 0f;
            // Thresholds are scaled for pads by 0.5. On other devices, below 0.1 idles, up to 0.3
            // walks, and above 0.3 runs (squared magnitude).
            float movePower = checkX * checkX + checkZ * checkZ;
            int PStateIndex = 0;
            float checkPower = 0f;
            if (GManagerCS.instance.isPad) {
                checkPower = 0.5000f;
            } else {
                checkPower = 1f;
            }
            if (movetype == 0) {
                // Example on a pad: below 0.05 idles, up to 0.15 walks, and above 0.15 runs.
                if (movePower < 0.1000f * checkPower) {
                    // Staying in state 4 keeps the attack-idle pose. Its 2 s timeout in Update
                    // returns the hero to plain idle.
                    if (PlayerState == 4) {
                        PStateIndex = 4;
                        setRecoverState ();
                    } else if (PlayerState == 17) {
                        PStateIndex = 17;
                    } else {
                        PStateIndex = 17;
                        setRecoverState ();
                    }
                    charPosition = Vector3.zero;
                } else if (movePower <= 0.3000f * checkPower) {
                    moveDistance = WalkSpeed * Time.deltaTime;
                    charPosition *= moveDistance;
                    PStateIndex = 15;
                    setHpUpEffect (false);
                } else {
                    moveDistance = RunSpeed * Time.deltaTime;
                    charPosition *= moveDistance;
                    if (isSpeedUp) {
                        PStateIndex = 42;
                    } else {
                        PStateIndex = 16;
                    }
                    setHpUpEffect (false);
                }
                // The animation changes only on a state change, so the cross-fade is not restarted
                // every frame.
                if (PlayerState != PStateIndex) {
                    setAnimation (PStateIndex, true);
                }
            } else if (movetype == 1) {
                if (movePower < 0.1000f * checkPower) {
                    PStateIndex = 39;
                    charPosition = Vector3.zero;
                } else {
                    moveDistance = FlySpeed * Time.deltaTime;
                    charPosition *= moveDistance;
                    PStateIndex = 40;
                }
                setHpUpEffect (false);
                if (PlayerState != PStateIndex) {
                    setAnimation (PStateIndex, true);
                }
            } else {
                moveDistance = WalkSpeed * Time.deltaTime;
                charPosition *= moveDistance;
            }
            // Vertical movement is dropped here. Gravity and ground snapping handle the height
            // separately.
            charPosition = new Vector3(charPosition.x, 0f, charPosition.z);
            controller.Move (charPosition);
            return;
        }
    }
    /// <summary>
    /// Moves the hero forward during the first MotionData move window that contains the current
    /// time. Only one window applies per frame.
    /// </summary>
    private void setAttackMove()
    {
        MotionData TheMD = getMD (PlayerState);
        if (TheMD == null) {
            Debug.Log ("set AttackMove MD NULL" + PlayerState);
            return;
        }
        float chikTime = Time.time - AttackStartTime;
        for (int i = 0; i < TheMD.MoveLength.Length; i++) {
            if (chikTime >= TheMD.MoveStartTime [i] && chikTime <= TheMD.MoveEndTime [i]) {
                // MoveLength is a speed. Example: 3 units per second over a 0.1 to 0.3 s window
                // moves about 0.6.
                float tempMove = TheMD.MoveLength [i] * Time.deltaTime;
                Vector3 attMove = playerTransform.forward.normalized * tempMove;
                controller.Move (attMove);
                break;
            }
        }
    }
    /// <summary>
    /// Fires each MotionData effect once, when its start time is reached. Damage and critical are
    /// worked out this frame and handed to the effect.
    /// </summary>
    private void setAttackEffect()
    {
        MotionData TheMD = getMD (PlayerState);
        float chikTime = Time.time - AttackStartTime;
        if (TheMD == null) {
            Debug.Log (PlayerState + "== setAttackEffect() MD NULL");
            return;
        }
        float effectTime = 0f;
        bool isCritical = getAttackCritical ();
        int myDamage = getAttackDamage (isCritical);
        // isEffect must match EffectSet's length. initCrash sizes it, so it has to run before this
        // on every new motion.
        for (int i = 0; i < TheMD.EffectSet.Length; i++) {
            if (isSpeedUp) {
                effectTime = TheMD.EffectStartTime [i] / 2f;
            } else {
                effectTime = TheMD.EffectStartTime [i];
            }
            if (chikTime >= effectTime && !TheMD.isEffect [i]) {
                TheMD.isEffect [i] = true;
                EffectDataCS tempEffect = TheMD.EffectSet [i].GetComponent<EffectDataCS> ();
                tempEffect.SetEffect (true, playerTransform, myDamage, isCritical, false);
            }
        }
    }
    /// <summary>
    /// Plays each MotionData sound once, at its start time, and marks it played until initCrash
    /// clears the marks.
    /// </summary>
    private void setAttackSound()
    {
        MotionData TheMD = getMD (PlayerState);
        float chikTime = Time.time - AttackStartTime;
        float soundTime = 0f;
        if (TheMD == null) {
            return;
        }
        if (TheMD.SoundSetting == null) {
            return;
        }
        for (int i = 0; i < TheMD.SoundSetting.Length; i++) {
            if (isSpeedUp) {
                soundTime = TheMD.SoundSetting [i].SoundStartTime / 2f;
            } else {
                soundTime = TheMD.SoundSetting [i].SoundStartTime;
            }
            if (chikTime >= soundTime && !TheMD.SoundSetting[i].isSoundOn) {
                    SoundEFF1.instance.Play (TheMD.SoundSetting [i].SoundNum);
                    TheMD.SoundSetting [i].isSoundOn = true;
            }
        }
    }
    /// <summary>
    /// Combines attack movement, effects and sounds in one pass, with the same timing rules as
    /// setAttackMove, setAttackEffect and setAttackSound.
    /// </summary>
    private void setAttackTotal()
    {
        MotionData TheMD = getMD (PlayerState);
        float chikTime = Time.time - AttackStartTime;
        float effectTime = 0f;
        if (TheMD == null) {
            return;
        }
        for (int i = 0; i < TheMD.MoveLength.Length; i++) {
            if (chikTime >= TheMD.MoveStartTime [i] && chikTime <= TheMD.MoveEndTime [i]) {
                float tempMove = Time.deltaTime * TheMD.MoveLength [i];
                Vector3 attMove = playerTransform.forward * tempMove;
                controller.Move (attMove);
                break;
            }
        }
        bool isCritical = getAttackCritical ();
        int myDamage = getAttackDamage (isCritical);
        for (int j = 0; j < TheMD.EffectSet.Length; j++) {
            if (isSpeedUp) {
                effectTime = TheMD.EffectStartTime [j] / 2f;
            } else {
                effectTime = TheMD.EffectStartTime [j];
            }
            if (chikTime >= effectTime && !TheMD.isEffect [j]) {
                TheMD.isEffect [j] = true;
                EffectDataCS tempEffect = TheMD.EffectSet [j].GetComponent<EffectDataCS> ();
                tempEffect.SetEffect (true, playerTransform, myDamage, isCritical, false);
            }
        }
        if (TheMD.SoundSetting == null) {
            return;
        }
        for (int i = 0; i < TheMD.SoundSetting.Length; i++) {
            if (isSpeedUp) {
                effectTime = TheMD.SoundSetting [i].SoundStartTime / 2f;
            } else {
                effectTime = TheMD.SoundSetting [i].SoundStartTime;
            }
            if (chikTime >= effectTime && !TheMD.SoundSetting[i].isSoundOn) {
                    SoundEFF1.instance.Play (TheMD.SoundSetting [i].SoundNum);
                    TheMD.SoundSetting [i].isSoundOn = true;
            }
        }
    }
    /// <summary>
    /// Called from setHit during the counter stance. It starts the follow-up state passed in only
    /// when the hit lands inside an attack window marked with location 4.
    /// </summary>
    private void setConterAttack(int nextstate)
    {
        MotionData TheMD = getMD (PlayerState);
        float chikTime = Time.time - AttackStartTime;
        if (TheMD == null) {
            return;
        }
        for (int i = 0; i < TheMD.AttStartTime.Length; i++) {
            // The counter only fires inside an attack window whose AttackLocation is 4. The loop
            // keeps running after it fires, so TheMD is re-read for the new state.
            if (TheMD.AttackLocation [i] == 4 && chikTime >= TheMD.AttStartTime [i] && chikTime <= TheMD.AttEndTime [i]) {
                setAnimation (nextstate, false);
                initCrash ();
                AttackStartTime = Time.time;
                TheMD = getMD (PlayerState);
                if (TheMD == null) {
                    return;
                }
                float playerAngle = getPlayerAngle (TheMD.TargetLength, TheMD.TargetAngle);
                playerTransform.rotation = Quaternion.Euler (0f, playerAngle, 0f);
                setCrashMoveController (TheMD.isCrash);
            }
        }
    }
    /// <summary>
    /// Chains combo steps 0 to 1 to 2 to 3 once a queued press meets the cancel time. Without a
    /// queued press, the step ends in attack-idle when its clip stops. Step 3 never chains.
    /// </summary>
    private void setContinueAttack()
    {
        if (PlayerState == 0) {
            if (isContinueAttack) {
                if (getMotionCancel ()) {
                    isContinueAttack = false;
                    isEffectSoundON = false;
                    // The hero first snaps to the stick direction, then auto-aim may turn it
                    // further toward a monster.
                    setRotate (false);
                    setAnimation (1, true);
                    initCrash ();
                    AttackStartTime = Time.time;
                    MotionData TheMD = getMD (PlayerState);
                    if (TheMD != null) {
                        float playerAngle = getPlayerAngle (TheMD.TargetLength, TheMD.TargetAngle);
                        playerTransform.rotation = Quaternion.Euler (0f, playerAngle, 0f);
                        setCrashMoveController (TheMD.isCrash);
                    }
                }
            } else if (!AniObject.animation.isPlaying) {
                    AttackWaitTime = Time.time;
                    resetCrashMoveController ();
                    setAnimation (4, true);
            }
        } else if (PlayerState == 1) {
            if (isContinueAttack) {
                if (getMotionCancel ()) {
                    isContinueAttack = false;
                    isEffectSoundON = false;
                    setRotate (false);
                    // For one hero, steps 2 and 3 are hard-played, not cross-faded.
                    if (playerTransform.name == "Batman") {
                        setAnimation (2, false);
                    } else {
                        setAnimation (2, true);
                    }
                    initCrash ();
                    AttackStartTime = Time.time;
                    MotionData TheMD = getMD (PlayerState);
                    if (TheMD != null) {
                        float playerAngle = getPlayerAngle (TheMD.TargetLength, TheMD.TargetAngle);
                        playerTransform.rotation = Quaternion.Euler (0f, playerAngle, 0f);
                        setCrashMoveController (TheMD.isCrash);
                    }
                }
            } else if (!AniObject.animation.isPlaying) {
                    AttackWaitTime = Time.time;
                    resetCrashMoveController ();
                    setAnimation (4, true);
            }
        } else if (PlayerState == 2) {
            if (isContinueAttack) {
                if (getMotionCancel ()) {
                    isContinueAttack = false;
                    isEffectSoundON = false;
                    setRotate (false);
                    if (playerTransform.name == "Batman") {
                        setAnimation (3, false);
                    } else {
                        setAnimation (3, true);
                    }
                    initCrash ();
                    AttackStartTime = Time.time;
                    MotionData TheMD = getMD (PlayerState);
                    if (TheMD != null) {
                        float playerAngle = getPlayerAngle (TheMD.TargetLength, TheMD.TargetAngle);
                        playerTransform.rotation = Quaternion.Euler (0f, playerAngle, 0f);
                        setCrashMoveController (TheMD.isCrash);
                    }
                }
            } else if (!AniObject.animation.isPlaying) {
                    AttackWaitTime = Time.time;
                    resetCrashMoveController ();
                    setAnimation (4, true);
            }
        } else if (PlayerState == 3) {
            if (!AniObject.animation.isPlaying) {
                    AttackWaitTime = Time.time;
                    resetCrashMoveController ();
                    setAnimation (4, true);
            }
        }
    }
    /// <summary>
    /// Starts the skill in the given button's slot. In order: slot and readiness, mapping the skill
    /// to a state for this hero, refusing a restart, paying energy, side effects, animation,
    /// cooldown, then aiming. It returns true only when the skill started.
    /// </summary>
    private bool setSkill(int buttonNum)
    {
        int skillNum = 0;
        int SumSkillState = 0;
        bool iscrosspade = true;
        int heroNum = AManager.instance.GameSaveClass.PlayHeroIndex;
        // SkillSlot maps a button to a skill index. −1 marks an empty slot.
        skillNum = AManager.instance.HeroClass [heroNum].SkillSlot [buttonNum];
        if (skillNum == -1) {
            return false;
        }
        // A skill is ready only when its cool time has climbed back to exactly its max time. Start
        // sets them equal for all six slots, so every skill begins ready.
        if (AManager.instance.HeroClass [heroNum].ActiveSkillMaxTime [skillNum] != AManager.instance.HeroClass [heroNum].ActiveSkillCoolTime [skillNum]) {
            return false;
        }
        if (playerTransform.name == "Superman") {
            // Superman can use only flight and heat vision while airborne or in heat vision from
            // the air. Other skills are refused there.
            if (skillNum != 0 && skillNum != 2) {
                if (PlayerState == 34 || PlayerState == 39 || PlayerState == 40) {
                    return false;
                }
            }
            // Maps skill index to state for this hero. Index 0 climbs on the ground or dives in
            // the air, and index 2 fires the ground or air beam depending on the current state.
            switch (skillNum) {
            case 0:
                if (PlayerState == 39 || PlayerState == 40) {
                    SumSkillState = 38;
                } else {
                    SumSkillState = 37;
                }
                break;
            case 2:
                if (PlayerState == 34 || PlayerState == 39 || PlayerState == 40) {
                    SumSkillState = 34;
                } else {
                    SumSkillState = 33;
                }
                break;
            case 1:
                SumSkillState = 14;
                break;
            case 3:
                SumSkillState = 20;
                break;
            case 4:
                SumSkillState = 13;
                break;
            default:
                SumSkillState = 23;
                break;
            }
        } else if (playerTransform.name == "Batman") {
            if (PlayerState == 39 || PlayerState == 40) {
                return false;
            }
            switch (skillNum) {
            case 0:
                SumSkillState = 13;
                break;
            case 1:
                SumSkillState = 14;
                break;
            case 2:
                SumSkillState = 20;
                break;
            case 3:
                SumSkillState = 23;
                break;
            case 4:
                SumSkillState = 27;
                break;
            default:
                SumSkillState = 30;
                break;
            }
        } else if (playerTransform.name == "Wonder Woman") {
            if (PlayerState == 39 || PlayerState == 40) {
                return false;
            }
            switch (skillNum) {
            case 0:
                SumSkillState = 23;
                break;
            case 2:
                SumSkillState = 13;
                break;
            case 1:
                SumSkillState = 20;
                break;
            case 3:
                SumSkillState = 28;
                break;
            case 4:
                SumSkillState = 31;
                break;
            default:
                SumSkillState = 14;
                break;
            }
        } else if (playerTransform.name == "Greenlantern") {
            if (skillNum != 0 && skillNum != 2) {
                if (PlayerState == 39 || PlayerState == 40) {
                    return false;
                }
            }
            switch (skillNum) {
            case 0:
                if (PlayerState == 39 || PlayerState == 40) {
                    SumSkillState = 38;
                } else {
                    SumSkillState = 37;
                }
                break;
            case 2:
                if (PlayerState == 36 || PlayerState == 39 || PlayerState == 40) {
                    SumSkillState = 36;
                } else {
                    SumSkillState = 35;
                }
                break;
            case 1:
                SumSkillState = 13;
                break;
            case 3:
                SumSkillState = 14;
                break;
            case 4:
                SumSkillState = 20;
                break;
            default:
                SumSkillState = 23;
                break;
            }
        } else if (playerTransform.name == "Flash") {
            if (PlayerState == 39 || PlayerState == 40) {
                return false;
            }
            switch (skillNum) {
            case 0:
                SumSkillState = 14;
                break;
            case 1:
                SumSkillState = 13;
                break;
            case 2:
                SumSkillState = 27;
                break;
            case 3:
                SumSkillState = 21;
                break;
            case 4:
                SumSkillState = 24;
                break;
            default:
                SumSkillState = 31;
                break;
            }
        }
        // A skill does not restart itself while its state is already running.
        if (PlayerState == SumSkillState) {
            return false;
        }
        // Energy is spent before any skill side effects. Failing here leaves no changes and no
        // cooldown.
        bool EnergyRe = setSkillEnergy (SumSkillState);
        if (EnergyRe == false) {
            return false;
        }
        if (playerTransform.name == "Superman") {
            // The climb stores the takeoff height and is hard-played.
            if (SumSkillState == 37) {
                FlyStart = playerTransform.position.y;
                iscrosspade = false;
            } else if (SumSkillState == 34) {
                initAniLocation ();
            } else if (SumSkillState == 38) {
                initAniLocation ();
            }
        } else if (playerTransform.name == "Batman") {
        } else if (playerTransform.name == "Wonder Woman") {
            if (SumSkillState == 13) {
                // The heal is a percent of max health. Example: 20 on 800 heals 160, clamped to
                // the max.
                float healthUp = GManagerCS.instance.getActiveSkillData (2, 2, 0) * AManager.instance.PlayerStatArray [0] / 100f;
                AManager.instance.HeroClass [heroNum].Health += healthUp;
                if (AManager.instance.HeroClass [heroNum].Health > AManager.instance.PlayerStatArray [0])
                    AManager.instance.HeroClass [heroNum].Health = AManager.instance.PlayerStatArray [0];
                if (AManager.instance.HeroClass [heroNum].PassiveSkillLevel [2] > 0) {
                        AthenaTime = GManagerCS.instance.getPassiveSkillData (2, 2, 0);
                        AthenaStartTime = Time.time;
                        isAthenaPunish = true;
                }
            } else if (SumSkillState == 20) {
                isEffectSoundON = false;
            } else if (SumSkillState == 31) {
                iscrosspade = false;
            }
        } else if (playerTransform.name == "Greenlantern") {
            if (SumSkillState == 37) {
                FlyStart = playerTransform.position.y;
                iscrosspade = false;
            } else if (SumSkillState == 36) {
                initAniLocation ();
            } else if (SumSkillState == 14) {
                float energyUp = GManagerCS.instance.getActiveSkillData (3, 3, 0) * AManager.instance.PlayerStatArray [1] / 100f;
                AManager.instance.HeroClass [heroNum].Energy += energyUp;
                if (AManager.instance.HeroClass [heroNum].Energy > AManager.instance.PlayerStatArray [1])
                    AManager.instance.HeroClass [heroNum].Energy = AManager.instance.PlayerStatArray [1];
            } else if (SumSkillState == 38) {
                initAniLocation ();
            }
            // Green Lantern's passive heals a flat amount on every successful skill use.
            if (AManager.instance.HeroClass [heroNum].PassiveSkillLevel [4] > 0) {
                float itemPoint = GManagerCS.instance.getPassiveSkillData (3, 4, 0);
                AManager.instance.HeroClass [heroNum].Health += itemPoint;
                if (AManager.instance.HeroClass [heroNum].Health > AManager.instance.PlayerStatArray [0]) {
                    AManager.instance.HeroClass [heroNum].Health = AManager.instance.PlayerStatArray [0];
                }
            }
        } else if (playerTransform.name == "Flash") {
            if (SumSkillState == 13) {
                isEffectSoundON = false;
            } else if (SumSkillState == 27) {
                BounceAttackCnt = 0;
                iscrosspade = false;
                setBounceAttack ();
            } else if (SumSkillState == 21) {
                iscrosspade = false;
            } else if (SumSkillState == 31) {
                setSpeedUp (true);
            }
        }
        // iscrosspade is false for the hard-started skills above, and true for all others.
        setAnimation (SumSkillState, iscrosspade);
        initCrash ();
        // FlyDownStartTime is reset as well, so a dive starting here waits its full delay.
        AttackStartTime = (FlyDownStartTime = Time.time);
        // Cooldown starts only after energy was paid and the state set, so a refused skill keeps
        // its readiness.
        setSkillCoolDown (SumSkillState, skillNum);
        MotionData TheMD = getMD (PlayerState);
        if (TheMD == null) {
            Debug.Log (PlayerState + " = setSkill() MD NULL");
            return false;
        }
        float playerAngle = getPlayerAngle (TheMD.TargetLength, TheMD.TargetAngle);
        playerTransform.rotation = Quaternion.Euler (0f, playerAngle, 0f);
        setCrashMoveController (TheMD.isCrash);
        return true;
    }
    /// <summary>
    /// Sets PlayerState before the clip starts, so callers can look up the new motion right away.
    /// Cross-fade blends from the current clip, while the other path stops every clip and restarts
    /// this one from the beginning.
    /// </summary>
    public void setAnimation(int state, bool isCrosspade)
    {
        PlayerState = state;
        if (isCrosspade == true) {
            AniObject.animation.CrossFade (ACT [state]);
        } else {
            AniObject.animation.Stop ();
            AniObject.animation.Play (ACT [state]);
        }
    }
    /// <summary>
    /// Restarts the stillness wait that comes before idle regeneration.
    /// </summary>
    public void setRecoverState()
    {
        this.isRecoverState = false;
        this.RecoverStartTime = Time.time;
    }
    /// <summary>
    /// Public hook for a landed hit. On a critical, hero 1 with passive 2 gains flat health and
    /// energy, each clamped to its max.
    /// </summary>
    public void setBatmanPassive_3(bool isCritical)
    {
        if (!isCritical)
            return;
        int temInt = AManager.instance.GameSaveClass.PlayHeroIndex;
        if (temInt == 1 && AManager.instance.HeroClass [temInt].PassiveSkillLevel [2] > 0) {
            float hpPluscheck = GManagerCS.instance.getPassiveSkillData (1, 2, 0);
            float mpPluscheck = GManagerCS.instance.getPassiveSkillData (1, 2, 1);
            AManager.instance.HeroClass [temInt].Health += hpPluscheck;
            AManager.instance.HeroClass [temInt].Energy += mpPluscheck;
            if (AManager.instance.HeroClass [temInt].Health > AManager.instance.PlayerStatArray [0]) {
                AManager.instance.HeroClass [temInt].Health = AManager.instance.PlayerStatArray [0];
            }
            if (AManager.instance.HeroClass [temInt].Energy > AManager.instance.PlayerStatArray [1]) {
                AManager.instance.HeroClass [temInt].Energy = AManager.instance.PlayerStatArray [1];
            }
        }
    }
    /// <summary>
    /// Reads the cost for the state from skill data column 2 and pays it if there is enough energy.
    /// Example: cost 30 with energy 25 refuses and leaves energy at 25.
    /// </summary>
    private bool setSkillEnergy(int temState)
    {
        float checkEnergy = 0f;
        int PlayHeroIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
        if (playerTransform.name == "Superman") {
            if (temState == 37) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 0, 2);
            } else if (temState == 34 || temState == 33) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 2, 2);
            } else if (temState == 14) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 1, 2);
            } else if (temState == 20) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 3, 2);
            } else if (temState == 13) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 4, 2);
            } else if (temState == 23) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 5, 2);
            }
        } else if (playerTransform.name == "Batman") {
            if (temState == 13) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 0, 2);
            } else if (temState == 14) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 1, 2);
            } else if (temState == 20) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 2, 2);
            } else if (temState == 23) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 3, 2);
            } else if (temState == 27) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 4, 2);
            } else if (temState == 30) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 5, 2);
            }
        } else if (playerTransform.name == "Wonder Woman") {
            if (temState == 23) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 0, 2);
            } else if (temState == 13) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 2, 2);
            } else if (temState == 20) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 1, 2);
            } else if (temState == 28) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 3, 2);
            } else if (temState == 31) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 4, 2);
            } else if (temState == 14) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 5, 2);
            }
        } else if (playerTransform.name == "Greenlantern") {
            if (temState == 37) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 0, 2);
            } else if (temState == 36 || temState == 35) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 2, 2);
            } else if (temState == 13) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 1, 2);
            } else if (temState == 14) {
                // Green Lantern's skill state 14 is free.
                return true;
            } else if (temState == 20) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 4, 2);
            } else if (temState == 23) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 5, 2);
            }
        } else if (playerTransform.name == "Flash") {
            if (temState == 14) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 0, 2);
            } else if (temState == 13) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 1, 2);
            } else if (temState == 27) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 2, 2);
            } else if (temState == 21) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 3, 2);
            } else if (temState == 24) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 4, 2);
            } else if (temState == 31) {
                checkEnergy = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 5, 2);
            }
        }
        // A cost of 0 means no skill matched this hero and state, and the skill is refused.
        if (checkEnergy == 0f) {
            return false;
        }
        // The passive is checked against the current state, not the skill being started, so the
        // extra cost applies only when casting from one of those states.
        if (PlayHeroIndex == 3) {
            if (PlayerState == 13 || PlayerState == 20 || PlayerState == 23 || PlayerState == 35 || PlayerState == 36) {
                if (AManager.instance.HeroClass [PlayHeroIndex].PassiveSkillLevel [1] > 0) {
                    float tempValue = GManagerCS.instance.getPassiveSkillData (3, 1, 1);
                    // Example: cost 30 with a 20 passive becomes 36.
                    checkEnergy += checkEnergy * tempValue / 100f;
                }
            }
        }
        if (checkEnergy > AManager.instance.HeroClass [PlayHeroIndex].Energy) {
            return false;
        }
        AManager.instance.HeroClass[PlayHeroIndex].Energy -= checkEnergy;
        return true;
    }
    /// <summary>
    /// Reads the base cooldown from skill data column 3 for this hero and state, applies the
    /// cooldown-reduction stat, and restarts the slot's cooldown from 0.
    /// </summary>
    private void setSkillCoolDown(int temState, int skillnum)
    {
        int PlayHeroIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
        float CoolTime = 0f;
        if (playerTransform.name == "Superman") {
            if (temState == 37) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 0, 3);
            } else if (temState == 34 || temState == 33) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 2, 3);
            } else if (temState == 14) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 1, 3);
            } else if (temState == 20) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 3, 3);
            } else if (temState == 13) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 4, 3);
            } else if (temState == 23) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 5, 3);
            }
        } else if (playerTransform.name == "Batman") {
            if (temState == 13) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 0, 3);
            } else if (temState == 14) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 1, 3);
            } else if (temState == 20) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 2, 3);
            } else if (temState == 23) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 3, 3);
            } else if (temState == 27) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 4, 3);
            } else if (temState == 30) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 5, 3);
            }
        } else if (playerTransform.name == "Wonder Woman") {
            if (temState == 23) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 0, 3);
            } else if (temState == 13) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 2, 3);
            } else if (temState == 20) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 1, 3);
            } else if (temState == 28) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 3, 3);
            } else if (temState == 31) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 4, 3);
            } else if (temState == 14) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 5, 3);
            }
        } else if (playerTransform.name == "Greenlantern") {
            if (temState == 37) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 0, 3);
            } else if (temState == 36 || temState == 35) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 2, 3);
            } else if (temState == 13) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 1, 3);
            } else if (temState == 14) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 3, 3);
            } else if (temState == 20) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 4, 3);
            } else if (temState == 23) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 5, 3);
            }
        } else if (playerTransform.name == "Flash") {
            if (temState == 14) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 0, 3);
            } else if (temState == 13) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 1, 3);
            } else if (temState == 27) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 2, 3);
            } else if (temState == 21) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 3, 3);
            } else if (temState == 24) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 4, 3);
            } else if (temState == 31) {
                CoolTime = GManagerCS.instance.getActiveSkillData (PlayHeroIndex, 5, 3);
            }
        }
        // Cooldown is shortened by PlayerStatArray[10] as a percent. Example: a 10 s cooldown with
        // a stat of 20 becomes 10 − 2 = 8 s. The new cooldown is stored only when it stays above
        // zero; otherwise the skill keeps its previous max time and its cool time is left
        // untouched.
        CoolTime -= CoolTime * AManager.instance.PlayerStatArray [10] / 100f;
        if (CoolTime > 0f) {
            AManager.instance.HeroClass [PlayHeroIndex].ActiveSkillMaxTime [skillnum] = CoolTime;
            AManager.instance.HeroClass [PlayHeroIndex].ActiveSkillCoolTime [skillnum] = 0f;
        }
    }
    /// <summary>
    /// Public: hold time for a grab follow-up, longer for one hero (0.955 s) than for the rest
    /// (0.75 s).
    /// </summary>
    public float setGrabAttack_UnlinkTime()
    {
        float UnlinkTime = 0f;
        if (playerTransform.name == "Wonder Woman") {
            UnlinkTime = 0.9550f;
        } else {
            UnlinkTime = 0.7500f;
        }
        return UnlinkTime;
    }
    /// <summary>
    /// Public: switches a successful grab into its follow-up (32 for one hero, 22 for the rest) and
    /// restarts motion timing.
    /// </summary>
    public void setGrabAttack_State()
    {
        if (playerTransform.name == "Wonder Woman") {
            setAnimation (32, true);
        } else {
            setAnimation (22, true);
        }
        initCrash ();
        AttackStartTime = Time.time;
    }
    /// <summary>
    /// Attaches the hero to a monster's transform. GRY is used for the release yaw, unTime is the
    /// hold time, and monDamage is applied on release. It always returns true.
    /// </summary>
    public bool setGrabed_Link(Transform LinkTr, float GRY, float unTime, int monDamage)
    {
        GrabSaveLoc = playerTransform.position;
        // Position is cleared before parenting so that local offsets apply to the grabbing bone.
        // The boss uses its own hold offset.
        this.playerTransform.position = Vector3.zero;
        this.playerTransform.rotation = Quaternion.identity;
        this.playerTransform.parent = LinkTr;
        this.playerTransform.localPosition = Vector3.zero;
        this.playerTransform.localRotation = Quaternion.identity;
        if (LinkTr.root.name == "Bos_Go") {
            this.playerTransform.localPosition = new Vector3(-0.1770f, -0.3400f, -0.2100f);
            this.playerTransform.localRotation = Quaternion.Euler (new Vector3(7.6000f, 330f, 325f));
        } else {
            this.playerTransform.localPosition = new Vector3(0f, -0.0600f, -0.3000f);
            this.playerTransform.localRotation = Quaternion.Euler (new Vector3(277f, 160f, 20f));
        }
        this.GrabRotateY = GRY;
        // With the controller disabled, gravity and ground snapping skip the hero while held.
        this.controller.enabled = false;
        setAnimation (18, false);
        Debug.Log ("setGrab_Link Grab");
        GrabStartTime = Time.time;
        GrabUnlinkTime = unTime;
        HitLength = 0f;
        MonsterGrabDamage = monDamage;
        Transform temTransform = GManagerCS.instance.FindTransform (playerTransform, "Plane");
        // The shadow is hidden while held, since the hero is not on the ground.
        temTransform.renderer.enabled = false;
        setHpUpEffect (false);
        return true;
    }
    /// <summary>
    /// Ends a grab: detaches the hero, puts it back where it was grabbed, applies the grab damage
    /// and starts the throw clip. Update's state 19 turns the controller back on when that clip
    /// ends.
    /// </summary>
    private void setGrabed_Unlink()
    {
        Transform temTransform = GManagerCS.instance.FindTransform (playerTransform, "Plane");
        temTransform.renderer.enabled = true;
        playerTransform.parent = null;
        // The hero is released facing the grab yaw plus 195° at the spot where it was grabbed.
        // Scale is reset because the parent may have changed it.
        playerTransform.rotation = Quaternion.Euler (0f, GrabRotateY + 195f, 0f);
        playerTransform.localScale = Vector3.one;
        playerTransform.position = GrabSaveLoc;
        bool beohitting = setHpDown (MonsterGrabDamage);
        setHitColor (beohitting);
        setAnimation (19, false);
    }
    /// <summary>
    /// Moves down by fallSpeed units per second while the controller is enabled and not grounded.
    /// Example: 7 at 60 fps is about 0.117 each frame.
    /// </summary>
    private void setGravity(int fallSpeed)
    {
        if (!controller.enabled) {
            return;
        }
        if (!controller.isGrounded) {
            // Gravity is a fixed 7 units/s downward while not grounded. It does not accelerate.
            float tempValue = -((float)fallSpeed * Time.deltaTime);
            Vector3 gravityMove = new Vector3(0f, tempValue, 0f);
            controller.Move (gravityMove);
        }
    }
    /// <summary>
    /// Adds acceleration × deltaTime to the stored step each frame, so the step is in units per
    /// frame. Example: 4 at 1/60 gives steps of about −0.133, then −0.2, then −0.267.
    /// </summary>
    private void setAcceleration(float acceleration)
    {
        float tempValue = -(acceleration * Time.deltaTime);
        this.DownAcceleration += tempValue;
        // Adds the accumulated downward speed to this frame's step, so the fall speeds up each
        // frame. The cap only limits upward values at 0.5, so a fall has no limit.
        tempValue += this.DownAcceleration;
        if (tempValue >= 0.5000f) {
            tempValue = 0.5000f;
        }
        Vector3 gravityMove = new Vector3(0f, tempValue, 0f);
        controller.Move (gravityMove);
    }
    /// <summary>
    /// Switches speed force on or off. Speeds, idle clip speeds and monster slowdown change
    /// together.
    /// </summary>
    private void setSpeedUp(bool upspeed)
    {
        this.isSpeedUp = upspeed;
        if (upspeed) {
            this.SaveWalkSpeed = this.WalkSpeed;
            this.SaveRunSpeed = this.RunSpeed;
            // Speed force doubles walk and run and the idle clips. The old speeds are saved first,
            // so this must not be called twice without ending.
            this.WalkSpeed *= 2f;
            this.RunSpeed *= 2f;
            this.SpeedStartTime = Time.time;
            this.AniObject.animation [this.ACT [17]].speed = 2f;
            this.AniObject.animation [this.ACT [4]].speed = 2f;
            // Duration comes from skill data of hero 4, skill 5, column 1.
            this.SpeedForceTime = GManagerCS.instance.getActiveSkillData (4, 5, 1);
        } else {
            this.WalkSpeed = this.SaveWalkSpeed;
            this.RunSpeed = this.SaveRunSpeed;
            this.AniObject.animation [this.ACT [17]].speed = 1f;
            this.AniObject.animation [this.ACT [4]].speed = 1f;
            resetCrashMoveController ();
        }
        // Monsters slow while speed force runs. Entering a clear area during speed force reapplies
        // it to new monsters.
        setMonsterSlowDown (upspeed);
    }
    /// <summary>
    /// Applies or lifts the slowdown on every monster GManagerCS lists.
    /// </summary>
    private void setMonsterSlowDown(bool isSlow)
    {
        GameObject[] monsterObject = GManagerCS.instance.getMonsterObject ();
        if (monsterObject == null) {
            return;
        }
        for (int i = 0; i < monsterObject.Length; i++) {
            if (monsterObject [i] != null) {
                MonsterMoveCS monster = monsterObject [i].GetComponent<MonsterMoveCS> ();
                monster.setMonsterSpeed (isSlow);
            }
        }
    }
    /// <summary>
    /// Emulator only: turns held axes into the same button flags the touch UI sets.
    /// </summary>
    private void setEventKey()
    {
        if (AManager.instance.getEmulater ()) {
            if (Input.GetAxis ("Fire1") == 1f) {
                // Emulator fire counts only with the virtual stick centered. Only one button is
                // read per frame, in this order.
                if (uiManage.JoystickPosition.x == 0f && uiManage.JoystickPosition.y == 0f) {
                    uiManage.isFire = true;
                }
            } else if (Input.GetAxis ("Fire2") == 1f) {
                uiManage.isSkill [0] = true;
            } else if (Input.GetAxis ("Fire3") == 1f) {
                uiManage.isSkill [1] = true;
            } else if (Input.GetAxis ("Fire4") == 1f) {
                uiManage.isSkill [2] = true;
            } else if (Input.GetAxis ("Fire5") == 1f) {
                uiManage.isSkill [3] = true;
            } else if (Input.GetAxis ("Fire6") == 1f) {
                uiManage.isSkill [4] = true;
            } else if (Input.GetAxis ("Fire7") == 1f) {
                uiManage.isSkill [5] = true;
            }
        }
    }
    /// <summary>
    /// Casts four rays, forward, back, right and left, 0.3 above the feet. The hero is pushed off
    /// each map wall closer than 1.2. Example: a wall 0.5 away pushes 0.7 away.
    /// </summary>
    private void setSpinMove()
    {
        Vector3 SpinTemVector = playerTransform.position + new Vector3(0f, 0.3000f, 0f);
        for (int i = 0; i < 4; i++) {
            Vector3 rayVector = Vector3.zero;
            if (i == 0) {
                rayVector = playerTransform.forward;
            } else if (i == 1) {
                rayVector = -playerTransform.forward;
            } else if (i == 2) {
                rayVector = playerTransform.right;
            } else {
                rayVector = -playerTransform.right;
            }
            RaycastHit[] raycastHit = Physics.RaycastAll (SpinTemVector, rayVector, 1.2000f);
            int temj = 0;
            while (temj < raycastHit.Length) {
                if (!(raycastHit [temj].transform.collider.isTrigger)) {
                    if (raycastHit [temj].transform.root.name == "Map_Prefab" || raycastHit [temj].transform.root.name == "Area_Map") {
                        // Pushes the hero away from walls found within 1.2 on four sides, by
                        // however far the wall is inside that range.
                        Vector3 moveDir = -rayVector * (1.2000f - raycastHit [temj].distance);
                        controller.Move (moveDir);
                        break;
                    }
                }
                temj++;
            }
        }
    }
    /// <summary>
    /// Picks a random monster within 4 units that is alive and not in state 4, turns the hero
    /// toward it and sets the bounce speed.
    /// </summary>
    private void setBounceAttack()
    {
        GameObject[] monsterObject = GManagerCS.instance.getMonsterObject ();
        // Holds at most 10 candidates. An eleventh monster within 4 units would index past the end
        // of the array.
        Transform[] checkTransform = new Transform[10];
        int checkNum = 0;
        BounceAttackLength = 10f;
        // No monsters, or none in range, sets the count to 3. The Flash bounce branch in Update
        // then ends the skill on its next 0.3 s tick.
        if (monsterObject == null) {
            BounceAttackCnt = 3;
            return;
        }
        for (int i = 0; i < monsterObject.Length; i++) {
            if (!(monsterObject [i] == null)) {
                MonsterMoveCS monster = monsterObject [i].GetComponent<MonsterMoveCS> ();
                if (monster.monsterState != 4) {
                    if (!monster.isDie) {
                        float checkLength = Vector3.Distance (playerTransform.position, monsterObject [i].transform.position);
                        if (checkLength < 4f) {
                            checkTransform [checkNum] = monsterObject [i].transform;
                            checkNum++;
                        }
                    }
                }
            }
        }
        if (checkNum == 0) {
            BounceAttackCnt = 3;
            return;
        }
        // Range with int bounds excludes the max, so the index is 0 to checkNum − 1.
        checkNum = UnityEngine.Random.Range(0, checkNum);
        if (checkTransform [checkNum] != null) {
            Vector3 diff = playerTransform.InverseTransformPoint (checkTransform [checkNum].position);
            float valueY = Mathf.Atan2 (diff.x, diff.z) * 57.29578f;
            playerTransform.Rotate (0f, valueY, 0f);
            BounceAttackLength = Vector3.Distance (playerTransform.position, checkTransform [checkNum].position);
            // A close target gets a larger overshoot. Example: 0.5 away gives (0.5 + 2) × 5 = 12.5
            // units per second, so about 2.5 units in 0.2 s.
            if (BounceAttackLength > 1f) {
                BounceAttackLength += 1.2000f;
            } else {
                BounceAttackLength += 2f;
            }
            // Bounce speed: the distance plus an overshoot, times 5, is applied for 0.2 s in
            // setBounceMove, so the hero moves about the full length. Example: a target 3 units
            // away gives (3 + 1.2) × 5 = 21 units/s, about 4.2 units in total.
            BounceAttackLength *= 5f;
        }
    }
    /// <summary>
    /// Moves forward at BounceAttackLength units per second, only during the first 0.2 s of each
    /// bounce.
    /// </summary>
    private void setBounceMove()
    {
        if (Time.time - AttackStartTime <= 0.2000f) {
            float tempMove = Time.deltaTime * BounceAttackLength;
            Vector3 tempDir = playerTransform.forward;
            controller.Move (tempDir * tempMove);
        }
    }
    public void setFlower()
    {
    }
    /// <summary>
    /// Public combo counter. It returns the new count after counting this hit.
    /// </summary>
    public int setHitCnt()
    {
        // A gap of more than 1 s restarts the combo at 1. Hits beyond 5 in the finished combo add
        // to ComboPoint. Example: a 9-hit streak adds 4.
        if (Time.time - HitCntStartTime > 1f) {
            if (HitCnt > 5) {
                AManager.instance.GameSaveClass.ComboPoint += HitCnt - 5;
            }
            HitCnt = 1;
        } else {
            HitCnt++;
        }
        HitCntStartTime = Time.time;
        return HitCnt;
    }
    /// <summary>
    /// Hero-specific passive regeneration on 1 s ticks. It shares RecoverStartTime with idle
    /// regeneration, which is why it skips the idle state.
    /// </summary>
    private void setRecoverSkill()
    {
        // Walking passives stop during idle, where setHpMpUp handles recovery.
        if (PlayerState == 17)
            return;
        int playerIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
        if (AManager.instance.HeroClass [playerIndex].Health <= 0f) {
            return;
        }
        // Hero 2 regenerates every second in any state except idle, as a percent of the regen
        // stats.
        if (playerIndex == 2) {
            if (AManager.instance.HeroClass [playerIndex].PassiveSkillLevel [1] > 0) {
                float tempRecoverPlus = GManagerCS.instance.getPassiveSkillData (2, 1, 1);
                // Example: health regen 10 with a passive of 50 adds 5 per second, clamped to max
                // health.
                if (Time.time - RecoverStartTime > 1f) {
                    AManager.instance.HeroClass [playerIndex].Health += AManager.instance.PlayerStatArray [8] * tempRecoverPlus / 100f;
                    AManager.instance.HeroClass [playerIndex].Energy += AManager.instance.PlayerStatArray [9] * tempRecoverPlus / 100f;
                    if (AManager.instance.HeroClass [playerIndex].Health > AManager.instance.PlayerStatArray [0]) {
                        AManager.instance.HeroClass [playerIndex].Health = AManager.instance.PlayerStatArray [0];
                    }
                    if (AManager.instance.HeroClass [playerIndex].Energy > AManager.instance.PlayerStatArray [1]) {
                        AManager.instance.HeroClass [playerIndex].Energy = AManager.instance.PlayerStatArray [1];
                    }
                    RecoverStartTime = Time.time;
                }
            }
            return;
        }
        if (playerIndex == 3) {
            if (AManager.instance.HeroClass [playerIndex].PassiveSkillLevel [0] > 0) {
                // Hero 3's energy regen pauses while flying.
                if (PlayerState != 38 && PlayerState != 39 && PlayerState != 41 && PlayerState != 40 && PlayerState != 37) {
                    float tempRecoverPlus = GManagerCS.instance.getPassiveSkillData (3, 0, 1);
                    if (Time.time - RecoverStartTime > 1f) {
                        AManager.instance.HeroClass [playerIndex].Energy += AManager.instance.PlayerStatArray [9] * tempRecoverPlus / 100f;
                        if (AManager.instance.HeroClass [playerIndex].Energy > AManager.instance.PlayerStatArray [1]) {
                            AManager.instance.HeroClass [playerIndex].Energy = AManager.instance.PlayerStatArray [1];
                        }
                        RecoverStartTime = Time.time;
                    }
                }
            }
            return;
        }
        // Hero 4 regenerates only while walking or running.
        if (playerIndex == 4 && (PlayerState == 16 || PlayerState == 15)) {
            if (AManager.instance.HeroClass [playerIndex].PassiveSkillLevel [3] > 0) {
                float tempRecoverPlus = GManagerCS.instance.getPassiveSkillData (4, 3, 0);
                if (Time.time - RecoverStartTime > 1f) {
                    AManager.instance.HeroClass [playerIndex].Health += AManager.instance.PlayerStatArray [8] * tempRecoverPlus / 100f;
                    AManager.instance.HeroClass [playerIndex].Energy += AManager.instance.PlayerStatArray [9] * tempRecoverPlus / 100f;
                    if (AManager.instance.HeroClass [playerIndex].Health > AManager.instance.PlayerStatArray [0]) {
                        AManager.instance.HeroClass [playerIndex].Health = AManager.instance.PlayerStatArray [0];
                    }
                    if (AManager.instance.HeroClass [playerIndex].Energy > AManager.instance.PlayerStatArray [1]) {
                        AManager.instance.HeroClass [playerIndex].Energy = AManager.instance.PlayerStatArray [1];
                    }
                    RecoverStartTime = Time.time;
                }
            }
        }
    }
    /// <summary>
    /// Ends the timed attack bonus once AthenaTime seconds have passed since the skill.
    /// </summary>
    private void setAthenaPunishTime()
    {
        if (isAthenaPunish) {
            if (Time.time - AthenaStartTime > AthenaTime) {
                isAthenaPunish = false;
            }
        }
    }
    public int setAthenaPunishAttack(int temAttack)
    {
        if (isAthenaPunish) {
            int PlayHeroIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
            if (PlayHeroIndex == 2 && AManager.instance.HeroClass [PlayHeroIndex].PassiveSkillLevel [2] > 0) {
                int astherPunish = (int)GManagerCS.instance.getPassiveSkillData (2, 2, 1);
                // Integer percent bonus. Attack 300 with a bonus of 25 adds 75.
                temAttack += temAttack * astherPunish / 100;
            }
        }
        return temAttack;
    }
    /// <summary>
    /// Switches the regeneration particles on or off. It does nothing when the object has no
    /// emitter.
    /// </summary>
    private void setHpUpEffect(bool isOn)
    {
        ParticleEmitter HpUpParticle = HpUpObject.GetComponent<ParticleEmitter> ();
        if (HpUpParticle == null) {
            return;
        }
        HpUpParticle.emit = isOn;
    }
    /// <summary>
    /// Example: regen stat 10 adds 2 every 0.2 s, so 10 per second, clamped to the max.
    /// </summary>
    private void setHpMpUp()
    {
        if (PlayerState != 17)
            return;
        if (!isRecoverState) {
            // Idle recovery starts after 2 s still, then adds a fifth of the per-second regen
            // every 0.2 s: full regen per second.
            if (Time.time - RecoverStartTime > 2f) {
                isRecoverState = true;
                RecoverStartTime = Time.time;
                setHpUpEffect (true);
            }
        } else if (Time.time - RecoverStartTime > 0.2000f) {
            int PlayHeroIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
            AManager.instance.HeroClass [PlayHeroIndex].Health += AManager.instance.PlayerStatArray [8] / 5f;
            AManager.instance.HeroClass [PlayHeroIndex].Energy += AManager.instance.PlayerStatArray [9] / 5f;
            if (AManager.instance.HeroClass [PlayHeroIndex].Health > AManager.instance.PlayerStatArray [0]) {
                AManager.instance.HeroClass [PlayHeroIndex].Health = AManager.instance.PlayerStatArray [0];
            }
            if (AManager.instance.HeroClass [PlayHeroIndex].Energy > AManager.instance.PlayerStatArray [1]) {
                AManager.instance.HeroClass [PlayHeroIndex].Energy = AManager.instance.PlayerStatArray [1];
            }
            RecoverStartTime = Time.time;
        }
    }
    /// <summary>
    /// Uses integer percent of max health. A max of 0 counts as 100%, so the alert stays off.
    /// </summary>
    private void setHPAlert()
    {
        int PlayHeroIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
        int nowHP = (int)AManager.instance.HeroClass [PlayHeroIndex].Health;
        int maxHP = (int)AManager.instance.PlayerStatArray [0];
        int checkPer = 100;
        if (maxHP > 0) {
            checkPer = nowHP * 100 / maxHP;
        }
        if (!isHpAlert) {
            // Alert is shown below 25% health and hidden again at 25% or more. Example: 199/800
            // gives 24.
            if (checkPer < 25) {
                isHpAlert = true;
                HpAlertObject = (Instantiate (Resources.Load ("Effect0/e__PC_damage_screen_alert"), new Vector3(500f, 0f, -50f), Quaternion.identity) as GameObject);
            }
        } else if (checkPer >= 25) {
            isHpAlert = false;
            // Hiding stops emission but keeps the object. The next drop below 25% creates a new
            // one, and resetHPAlert destroys only the last one stored.
            ParticleEmitter alertEmitter = HpAlertObject.GetComponent<ParticleEmitter> ();
            alertEmitter.emit = false;
        }
    }
    /// <summary>
    /// Pausing removes the alert effect and sets clip speeds to 0. Resuming shifts all timers,
    /// recreates the alert if it was on, and sets clip speeds back to 1.
    /// </summary>
    public void setPause(bool isPause)
    {
        int ANIPLAY = 0;
        if (isPause) {
            resetHPAlert ();
            ANIPLAY = 0;
        } else {
            // Must run on resume, before play goes on, so timed checks do not fire for the paused
            // time.
            setPauseTime ();
            if (isHpAlert) {
                HpAlertObject = (Instantiate (Resources.Load ("Effect0/e__PC_damage_screen_alert"), new Vector3(500f, 0f, -50f), Quaternion.identity) as GameObject);
            }
            ANIPLAY = 1;
        }
        // Pausing sets the clip speeds to 0 or 1. Resuming discards any speed-force double speed.
        for (int i = 0; i < 20; i++) {
            this.AniObject.animation [ACT [i]].speed = ANIPLAY;
        }
        if (playerTransform.name == "Superman") {
            this.AniObject.animation [this.ACT [33]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [34]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [37]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [38]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [39]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [40]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [41]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [20]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [23]].speed = ANIPLAY;
        } else if (playerTransform.name == "Batman") {
            this.AniObject.animation [this.ACT [20]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [23]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [27]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [30]].speed = ANIPLAY;
        } else if (playerTransform.name == "Wonder Woman") {
            this.AniObject.animation [this.ACT [20]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [23]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [28]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [29]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [31]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [32]].speed = ANIPLAY;
        } else if (playerTransform.name == "Greenlantern") {
            this.AniObject.animation [this.ACT [35]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [36]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [37]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [38]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [39]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [40]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [41]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [20]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [23]].speed = ANIPLAY;
        } else if (playerTransform.name == "Flash") {
            this.AniObject.animation [this.ACT [21]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [22]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [24]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [25]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [26]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [27]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [31]].speed = ANIPLAY;
            this.AniObject.animation [this.ACT [42]].speed = ANIPLAY;
        }
    }
    /// <summary>
    /// Example: a 5 s pause moves an AttackStartTime of 10 to 15, so the motion continues where it
    /// stopped.
    /// </summary>
    public void setPauseTime()
    {
        // Shifts every timer by the paused time so that no timer expires during a pause.
        float chikTime = Time.time - GManagerCS.instance.noConutStartTime;
        AttackStartTime += chikTime;
        AttackWaitTime += chikTime;
        AthenaStartTime += chikTime;
        ColorStartTime += chikTime;
        DownWaitTime += chikTime;
        FlyDownStartTime += chikTime;
        FlowerStartTime += chikTime;
        GrabStartTime += chikTime;
        HitCntStartTime += chikTime;
        HitStartTime += chikTime;
        RecoverStartTime += chikTime;
        SpeedStartTime += chikTime;
        ThunderboltStartTime += chikTime;
    }
    /// <summary>
    /// Layer 12 is used only when the motion is marked isCrash. Otherwise the layer is left alone.
    /// </summary>
    private void setCrashMoveController(bool temCrash)
    {
        // The crash layer lets the hero pass through monsters during this motion.
        // resetCrashMoveController must run when it ends.
        if (temCrash) {
            base.gameObject.layer = 12;
            GManagerCS.instance.setMonsterLayer (true);
        }
    }
    /// <summary>
    /// Hero 0's passive 5 switches attack and defense when health crosses 35%, tracked by
    /// GManagerCS.isManOfSteel.
    /// </summary>
    private void setTheManOfSteel()
    {
        int playerIndex = AManager.instance.GameSaveClass.PlayHeroIndex;
        int playerLevel = AManager.instance.HeroClass [playerIndex].Level;
        if (playerIndex > 0) {
            return;
        }
        if (AManager.instance.HeroClass [playerIndex].PassiveSkillLevel [5] > 0) {
            // Hero 0 at 35% health or less swaps attack and defense for basic plus level-up stats.
            // Recovering above 35% swaps them back. Both directions use the same formula.
            int healthPer = (int)(AManager.instance.HeroClass [playerIndex].Health / AManager.instance.PlayerStatArray [0] * 100f);
            // Example: 280 of 800 is 35, which turns the effect on. 288 of 800 is 36, which turns
            // it off.
            if (!GManagerCS.instance.isManOfSteel) {
                if (healthPer <= 35) {
                    GManagerCS.instance.isManOfSteel = true;
                    // Without the PlayUI_Files object, only the flag flips and the stats stay as
                    // they were.
                    if (GameObject.Find ("PlayUI_Files") != null) {
                        float temAttack = AManager.instance.HeroBasicStatData [playerIndex, 5];
                        float temDefense = AManager.instance.HeroBasicStatData [playerIndex, 6];
                        if (playerLevel > 1) {
                            temAttack += AManager.instance.HeroLevelUpStatData [playerIndex, 5] * (float)(playerLevel - 1);
                            temDefense += AManager.instance.HeroLevelUpStatData [playerIndex, 6] * (float)(playerLevel - 1);
                        }
                        PlayUIMainScript TheScript = GameObject.Find ("Script_Main").GetComponent<PlayUIMainScript> ();
                        AManager.instance.PlayerStatArray [2] = TheScript.HeroStatOperation_2 (temAttack);
                        AManager.instance.PlayerStatArray [3] = TheScript.HeroStatOperation_3 (temDefense);
                    }
                }
            } else if (healthPer > 35) {
                GManagerCS.instance.isManOfSteel = false;
                if (GameObject.Find ("PlayUI_Files") != null) {
                    float temAttack = AManager.instance.HeroBasicStatData [playerIndex, 5];
                    float temDefense = AManager.instance.HeroBasicStatData [playerIndex, 6];
                    if (playerLevel > 1) {
                        temAttack += AManager.instance.HeroLevelUpStatData [playerIndex, 5] * (float)(playerLevel - 1);
                        temDefense += AManager.instance.HeroLevelUpStatData [playerIndex, 6] * (float)(playerLevel - 1);
                    }
                    PlayUIMainScript TheScript = GameObject.Find ("Script_Main").GetComponent<PlayUIMainScript> ();
                    AManager.instance.PlayerStatArray [2] = TheScript.HeroStatOperation_2 (temAttack);
                    AManager.instance.PlayerStatArray [3] = TheScript.HeroStatOperation_3 (temDefense);
                }
            }
        }
    }
    /// <summary>
    /// Hero 4 only. The charge is skipped while a thunderbolt is already on.
    /// </summary>
    private void setThunderbolt()
    {
        int playerIndex = AManager.instance.GameSaveClass.PlayHeroIndex;

        if (playerIndex != 4) {
            return;
        }
        if (GManagerCS.instance.isThunderboltON) {
            return;
        }
        if (AManager.instance.HeroClass [playerIndex].PassiveSkillLevel [0] > 0) {
            // Hero 4 must keep walking or running for the passive duration to charge a
            // thunderbolt. Stopping resets the charge. Once charged, every attack crits until the
            // flag is cleared elsewhere.
            if (PlayerState == 16 || PlayerState == 15) {
                if (!isThunderboltCnt) {
                    isThunderboltCnt = true;
                    ThunderboltStartTime = Time.time;
                } else {
                    float temThunderboltTime = GManagerCS.instance.getPassiveSkillData (4, 0, 1);
                    if (Time.time - ThunderboltStartTime >= temThunderboltTime) {
                        GManagerCS.instance.isThunderboltON = true;
                        isThunderboltCnt = false;
                    }
                }
            } else {
                isThunderboltCnt = false;
            }
        }
    }
    /// <summary>
    /// Puts the hero back on the default layer and tells the monsters to leave their crash layer.
    /// </summary>
    private void resetCrashMoveController()
    {
        base.gameObject.layer = 0;
        GManagerCS.instance.setMonsterLayer (false);
    }
    /// <summary>
    /// Destroys the current alert effect. isHpAlert is not changed, so setPause can recreate the
    /// effect on resume.
    /// </summary>
    public void resetHPAlert()
    {
        if (HpAlertObject != null) {
            Destroy (HpAlertObject);
        }
    }
}
