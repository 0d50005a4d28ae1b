/*
 * Holds the fixed data tables and UI element references for PlayUIMainScript's hero stat, skill,
 * costume, support card and game menu screens; it declares fields only, with no methods. The skill
 * tables share one layout: five hero blocks of six skills each, so a skill row is hero × 6 +
 * skill, and levels are columns 0 to 4. Some text tables keep English in column 0 and Korean in
 * column 1. Others come as separate Korean and English tables in the same row order, with each
 * sentence split at the points where a figure belongs. Costume and support card stats are given as
 * a name plus an index from 0 to 10, and -1 or an empty string marks an unused slot.
 */
using UnityEngine;
using System;

public partial class PlayUIMainScript : MonoBehaviour {
	/// <summary>
	/// For public fields on a MonoBehaviour, Unity writes serialized Inspector values over these
	/// initializers on a saved object, so the array lengths here are only defaults until the scene
	/// or prefab supplies its own.
	/// </summary>
	public UIButton[] TopTextSelect_Button = new UIButton[4];
	public UIButton[] List_Button = new UIButton[4];
	public UIButton[] StatPlus_Button = new UIButton[3];
	/// <summary>
	/// StatNum_Text, StatPlus_Button, StatPlus_Img, PlusImg and TempMainStat all have three
	/// entries, so one index from 0 to 2 lines up across them.
	/// </summary>
	public SpriteText[] StatNum_Text = new SpriteText[3];
	public PackedSprite[] StatPlus_Img = new PackedSprite[3];
	public PackedSprite[] PlusImg = new PackedSprite[3];
	/// <summary>
	/// This array is private, so Unity does not serialize it and the Inspector cannot fill it; its
	/// eleven slots stay null until code assigns them.
	/// </summary>
	SpriteText[] DetailInfoNum_Text = new SpriteText[11];
	
	int[] TempMainStat = new int[3];
	/// <summary>
	/// Eleven slots, matching DetailInfoNum_Text. The stat indices in HeroCostumeStatIndex and
	/// SupportCardStatIndex never exceed 10, so each one stays within an eleven-element array like
	/// this.
	/// </summary>
	float[] TempDetailData = new float[11];
	
	public SpriteText[] CostumeStatName_Text = new SpriteText[2];
	public SpriteText[] CostumeStatNum_Text = new SpriteText[2];
	int CostumeArrowDir = 1;
	/// <summary>
	/// -1 means no touch is tracked: Unity touch fingerIds are never negative, so -1 cannot match a
	/// real finger.
	/// </summary>
	int CostumeHeroTouchFingerId = -1;
	/// <summary>
	/// Five entries, one per hero block in the tables below; the 5 × 7 transform grid and the five
	/// colour values follow the same hero count, and every slot starts null or zero.
	/// </summary>
	GameObject[] CostumeHeroChar = new GameObject[5];
	Transform[,] CostumeHeroTransform = new Transform[5,7];
	float[] CostumeHeroMaxColor = new float[5];
	
	/// <summary>
	/// Six active and six passive entries per set, matching the six skills in each hero block of
	/// the skill tables.
	/// </summary>
	public PackedSprite[] ActiveIcon_Img = new PackedSprite[6];
	public PackedSprite[] PassiveIcon_Img = new PackedSprite[6];
	public SpriteText[] ActiveLevel_Text = new SpriteText[6];
	public SpriteText[] PassiveLevel_Text = new SpriteText[6];
	public PackedSprite[] ActiveBling_Img = new PackedSprite[6];
	public PackedSprite[] SlotIcon_Img = new PackedSprite[5];
	public SpriteText[] SkillNowInfo_Text = new SpriteText[3];		//현재 스킬정보 스탯, 뒤 공백, 설명부분
	public SpriteText[] SkillNextInfo_Text = new SpriteText[3];			//다음 스킬정보 스탯, 뒤 공백, 설명부분
	
	/// <summary>
	/// 30 rows, one per active skill: row = hero × 6 + skill. Column 0 is English and column 1 is
	/// Korean. For example, hero 1, skill 0 gives row 6, "Batarang". The same name may appear in
	/// more than one hero block, as "Flight" does in rows 0 and 18.
	/// </summary>
	string[,] ActiveSkillName = new string[,] {
		{"Flight","비행"},{"Uppercut","어퍼컷"},{"Heat Vision", "히트 비전"},{"Rush Attack","러쉬 어택"},{"Freeze Breathe", "프리즈 브레스"},
		{"Earthquake","어스퀘이크"},{"Batarang","배트랑"},{"Kung Fu Kick", "쿵푸 킥"},{"Bladed Batarang", "배트랑 블레이드"},{"Batman Bomb", "배트맨 봄"},
		{"Bat Swarm", "배트스웜"} ,{"Batwing", "배트윙"},{"Lasso of Truth", "진실의 올가미"},{"Counter Attack","카운터 어택"},{"Blessing of Athena", "아테나의 축복"},
		{"Defensive Strike", "디펜시브 스트라이크"},{"Amazon Assault", "아마존 어썰트"},{"Double-Punch", "더블 펀치"},{"Flight","비행"},{"Sword","소드"},
		{"Machinegun", "머신건"},{"Ring recharge", "링 충전"},{"Vise", "바이스"},{"Drill", "드릴"}, {"Stampede", "쇄도"},
		{"Rapid Punch", "래피드 펀치"},{"Maximum Velocity","맥시멈 벨로시티"},{"High-Speed Swing","하이스피드 스윙"},{"Tornado", "토네이도"},{"Speed Force", "스피드 포스"}
	};
	
	/// <summary>
	/// Same 30 × 2 layout as ActiveSkillName, with a row per passive skill. For example, hero 4,
	/// skill 1 gives row 25, "Hyper Punch".
	/// </summary>
	string[,] PassiveSkillName = new string[,] {
		{"Symbol of Power","힘의 상징"},{"Strength of Will","의지의 힘"},{"Power Punch","강력한 주먹"},{"Toughness","터프함"},{"Yellow Sun Boost","태양의 힘"},
		{"The Man of Steel","강철의 남자"},{"Size Up","능력 증가"},{"Weapon Upgrade","무기 개량"},{"Adrenaline Rush","아드레날린 러쉬"},{"Acrobatic Assault","아크로바틱 공격"},
		{"Rush","급습"},{"The Dark Knight","어둠의 기사"},{"Vigor","활력"},{"Focus","집중"},{"Athena's Wisdom","아테나의 지혜"},
		{"Speed of Hermes","헤르메스의 속도"},{"The Eye of the huntress","사냥꾼의 눈"},{"Demi-God","반신반인"},{"Energy Recovery","에너지 회복"},{"Construct Upgrade","무기 강화"},
		{"Willpower","의지력"},{"Green Aura","그린 아우라"},{"Health Boost","체력 강화"},{"Emerald Warrior","에메랄드 전사"},{"Bolt","섬광"},
		{"Hyper Punch","초강력 주먹"},{"Charging Shock","돌진 충격"}, {"Vitalization","생체 활성화"},{"Battle Acceleration","전투 가속"},{"Dimensional Vibration","차원 진동"}
	};
	
	/// <summary>
	/// Two rows of 30 with identical contents. Within each, the pattern 1, 1, 4, 6, 10, 14 repeats
	/// every six entries, so a skill's position in its hero's block alone fixes its value,
	/// whichever hero it belongs to.
	/// </summary>
	int[,] SkillLevelOpen = new int[,] {
		{1,1,4,6,10,14,1,1,4,6,10,14,1,1,4,6,10,14,1,1,4,6,10,14,1,1,4,6,10,14},
		{1,1,4,6,10,14,1,1,4,6,10,14,1,1,4,6,10,14,1,1,4,6,10,14,1,1,4,6,10,14}
	};
	
	/// <summary>
	/// Indexed [hero, skill × 4 + stat, level]: 5 heroes, 24 rows and 5 levels. Stats 0 to 3 are
	/// Damage, Hit, Use Energy and Cool Time, as the row comments label them. For example, hero 0,
	/// skill 2, stat 2 gives row 10, {25, 30, 35, 40, 45}, which is 35 at level 2. Across levels,
	/// Damage and Use Energy rise while Cool Time falls. Every Hit row is zero except the last
	/// skill of hero 4, which runs from 5 to 7.
	/// </summary>
	float[,,] ActiveSkillLevelStat = new float[,,]{
		//Superman
		{
			{140f,180f,220f,260f,300f}, {0f,0f,0f,0f,0f}, {10f,10f,10f,10f,10f}, {5.5f,4.5f,3.5f,2.5f,1.5f}, //Damage,Hit,Use Energy,Cool Time
			{140f,170f,200f,230f,260f}, {0f,0f,0f,0f,0f}, {20f,25f,30f,35f,40f}, {3.6f,3.3f,3f,2.7f,2.4f}, //Damage,Hit,Use Energy,Cool Time
			{80f,90f,100f,110f,120f}, {0f,0f,0f,0f,0f}, {25f,30f,35f,40f,45f}, {2.7f,2.4f,2.1f,1.8f,1.5f}, //Damage,Hit,Use Energy,Cool Time
			{120f,140f,160f,180f,200f}, {0f,0f,0f,0f,0f}, {40f,45f,50f,55f,60f}, {6.5f,6f,5.5f,5f,4.5f}, //Damage,Hit,Use Energy,Cool Time
			{60f,70f,80f,90f,100f}, {0f,0f,0f,0f,0f}, {60f,70f,80f,90f,100f}, {10f,9f,8f,7f,6f}, //Damage,Hit,Use Energy,Cool Time
			{250f,275f,300f,325f,350f}, {0f,0f,0f,0f,0f}, {190f,230f,270f,310f,350f}, {22f,21f,20f,19f,18f} //Damage,Hit,Use Energy,Cool Time
		},
		//Batman
		{
			{120f,135f,150f,165f,180f}, {0f,0f,0f,0f,0f}, {20f,28f,36f,44f,52f}, {3f,2.7f,2.4f,2.1f,1.8f}, //Damage,Hit,Use Energy,Cool Time
			{140f,170f,200f,230f,260f}, {0f,0f,0f,0f,0f}, {20f,28f,36f,44f,52f}, {3.6f,3.3f,3f,2.7f,2.4f}, //Damage,Hit,Use Energy,Cool Time
			{120f,140f,160f,180f,200f}, {0f,0f,0f,0f,0f}, {35f,50f,65f,80f,95f}, {5.5f,5f,4.5f,4f,3.5f}, //Damage,Hit,Use Energy,Cool Time
			{230f,260f,290f,320f,350f}, {0f,0f,0f,0f,0f}, {60f,70f,80f,90f,100f}, {6.8f,6.4f,6f,5.6f,5.2f}, //Damage,Hit,Use Energy,Cool Time
			{70f,90f,110f,130f,150f}, {0f,0f,0f,0f,0f}, {60f,75f,90f,105f,120f}, {13f,12f,11f,10f,9f}, //Damage,Hit,Use Energy,Cool Time
			{250f,275f,300f,325f,350f}, {0f,0f,0f,0f,0f}, {190f,230f,270f,310f,350f}, {22f,21f,20f,19f,18f} //Damage,Hit,Use Energy,Cool Time
		},
		//Wonder Woman
		{
			{80f,90f,100f,110f,120f}, {0f,0f,0f,0f,0f}, {20f,24f,28f,32f,36f}, {4.5f,4.2f,3.9f,3.6f,3.3f}, //Damage,Hit,Use Energy,Cool Time
			{120f,150f,180f,210f,240f}, {0f,0f,0f,0f,0f}, {30f,35f,40f,45f,50f}, {6.5f,6f,5.5f,5f,4.5f}, //Damage,Hit,Use Energy,Cool Time
			{20f,24f,28f,32f,36f}, {0f,0f,0f,0f,0f}, {70f,90f,110f,130f,150f}, {20f,19f,18f,17f,16f}, //Damage,Hit,Use Energy,Cool Time
			{110f,140f,170f,200f,230f}, {0f,0f,0f,0f,0f}, {40f,50f,60f,70f,80f}, {11f,10f,9f,8f,7f}, //Damage,Hit,Use Energy,Cool Time
			{130f,150f,170f,190f,210f}, {0f,0f,0f,0f,0f}, {50f,60f,70f,80f,90f}, {8f,7.4f,6.8f,6.2f,5.6f}, //Damage,Hit,Use Energy,Cool Time
			{140f,160f,180f,200f,220f}, {0f,0f,0f,0f,0f}, {190f,230f,270f,310f,350f}, {22f,20f,18f,16f,14f} //Damage,Hit,Use Energy,Cool Time
		},
		//Green Lantern
		{
			{120f,170f,220f,270f,320f}, {0f,0f,0f,0f,0f}, {100f,130f,160f,190f,220f}, {4f,3.5f,3f,2.5f,2f}, //Damage,Hit,Use Energy,Cool Time
			{130f,160f,190f,220f,250f}, {0f,0f,0f,0f,0f}, {200f,250f,300f,350f,400f}, {7.5f,6.5f,5.5f,4.5f,3.5f}, //Damage,Hit,Use Energy,Cool Time
			{100f,120f,140f,160f,180f}, {0f,0f,0f,0f,0f}, {150f,200f,250f,300f,350f}, {5f,4f,3f,2f,1f}, //Damage,Hit,Use Energy,Cool Time
			{30f,40f,50f,60f,70f}, {0f,0f,0f,0f,0f}, {0f,0f,0f,0f,0f}, {26f,23f,20f,17f,14f}, //Damage,Hit,Use Energy,Cool Time
			{240f,280f,320f,360f,400f}, {0f,0f,0f,0f,0f}, {500f,550f,600f,650f,700f}, {9f,8f,7f,6f,5f}, //Damage,Hit,Use Energy,Cool Time
			{280f,320f,360f,400f,440f}, {0f,0f,0f,0f,0f}, {700f,770f,840f,910f,980f}, {20f,19f,18f,17f,16f} //Damage,Hit,Use Energy,Cool Time
		},
		//Flash
		{
			{120f,140f,160f,180f,200f}, {0f,0f,0f,0f,0f}, {20f,25f,30f,35f,40f}, {4.7f,4.4f,4.1f,3.8f,3.5f}, //Damage,Hit,Use Energy,Cool Time
			{50f,60f,70f,80f,90f}, {0f,0f,0f,0f,0f}, {30f,35f,40f,45f,50f}, {5.2f,4.9f,4.6f,4.3f,4f}, //Damage,Hit,Use Energy,Cool Time
			{100f,120f,140f,160f,180f}, {0f,0f,0f,0f,0f}, {40f,48f,56f,64f,72f}, {7.6f,7.2f,6.8f,6.4f,6f}, //Damage,Hit,Use Energy,Cool Time
			{130f,160f,190f,220f,250f}, {0f,0f,0f,0f,0f}, {35f,40f,45f,50f,55f}, {6f,5.5f,5f,4.5f,4f}, //Damage,Hit,Use Energy,Cool Time
			{150f,170f,190f,210f,230f}, {0f,0f,0f,0f,0f}, {100f,110f,120f,130f,140f}, {14f,13f,12f,11f,10f}, //Damage,Hit,Use Energy,Cool Time
			{220f,245f,270f,295f,320f}, {5f,5.5f,6f,6.5f,7f}, {190f,230f,270f,310f,350f}, {22f,21f,20f,19f,18f} //Damage,Hit,Use Energy,Cool Time
		}
	};
	/// <summary>
	/// Korean descriptions, one row per active skill, in ActiveSkillName row order. Column 0 is the
	/// text before the figure and column 1 the text after it. Column 2 is empty except in the last
	/// row, whose third fragment follows a second figure; that is the same skill whose Hit row is
	/// nonzero.
	/// </summary>
	string[,] ActiveSkillText = new string[,]{
		{"하늘을 비행한다. 공격 버튼을 사용하면 착지하며 적에게 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"강력한 어퍼컷으로 Attack의 ","%만큼 데미지를 주고 적을 띄운다.",string.Empty},
		{"히트 비전을 발사하여 매 히트마다 Attack의 ","%만큼 데미지를 준다. 비행중에도 사용할 수 있다.",string.Empty},
		{"전방으로 빠르게 날아가 매 히트마다 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"입에서 차가운 숨결을 내뿜어 매 히트마다 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"힘을 모아 높게 점프한 후 주먹으로 땅을 내려쳐서 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"허리춤에서 배트랑을 꺼내 적에게 던져 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"제자리에서 한바뀌 도는 발차기를 날려 Attack의 ","%만큼 데미지를 주고 적을 띄운다.",string.Empty},
		{"전방의 적에게 돌진하며 배트랑을 단검처럼 세차례 휘둘러 히트마다 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"뒤로 점프하며, 배트봄을 땅에 던져 폭발을 일으켜 매 히트마다 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"초음파 유도기로 전방에 박쥐떼를 불러들여 적에게 매 히트마다 Attack의 ","%만큼 지속적인 데미지를 준다.",string.Empty},
		{"배트맨이 순간적으로 대기중인 배트윙으로 뛰어올라, 매 히트마다 Attack의 ","%만큼의 데미지를 주는 폭격을 가한다.",string.Empty},
		{"진실의 올가미를 던져 적을 끌어와 매 히트마다 Attack의 ","%만큼 데미지를 주고 적을 띄운다.",string.Empty},
		{"한바뀌 도는 발차기 후 적에게 돌진하여 매 히트마다 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"아테나의 축복으로 자신의 Health를 Max Health의 ","%만큼 회복한다.",string.Empty},
		{"반격 자세를 취하는 도중 적의 공격을 막으면 돌진하여 연속공격한다. 매 히트마다 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"돌진하여 적을 잡아 회전하여 매 히트마다 Attack의 ","%만큼 데미지를 준 뒤 던진다.",string.Empty},
		{"힘을 모아 강력한 펀치 공격으로 매 히트마다 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"하늘을 비행한다. 공격 버튼을 사용하면 착지하며 적에게 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"검을 생성하여 연속 베기로 매 히트마다 Attack의 ","%만큼 데미지를 주고 마지막 공격으로 적을 띄운다.",string.Empty},
		{"머신건을 생성하여 매 히트마다 Attack의 ","%만큼 데미지를 준다. 비행중에도 사용할 수 있다.",string.Empty},
		{"파워 배터리를 꺼내어 파워링을 충전한다. Max Energy의 ","%만큼 Energy를 회복된다.",string.Empty},
		{"바이스를 생성하여 돌진하며 매 히트마다 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"주변에 거대한 드릴들을 생성하여 매 히트마다 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"적에게 빠르게 돌진하여 매 히트 Attack의 ","%만큼 데미지를 주고 적을 띄운다.",string.Empty},
		{"빠르게 펀치를 날려 적에게 매 히트마다 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"적을 연속적으로 가로지르며 매 히트마다 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"근접한 적을 잡아서 회전시키다가 던져 Attack의 ","%만큼 데미지를 주며 던진다.",string.Empty},
		{"고속으로 회전하여 주변에 소용돌이를 생성하여 매 히트마다 Attack의 ","%만큼 데미지를 준다.",string.Empty},
		{"일시적으로 스피드 포스로 들어가, 초 스피드로 이동한다. 적을 통과할 때 마다 Attack의 ","%만큼 데미지를 준다. ","초만큼 지속된다."}
	};
	/// <summary>
	/// English twin of ActiveSkillText with the same 30 rows and fragment positions. Again, only
	/// the last row has a non-empty third column, which follows the second figure.
	/// </summary>
	string[,] ActiveSkillEngText = new string[,]{
		{"Superman flies. Landing with kick deals ","% of Attack.",string.Empty},
		{"Superman punches an enemy with a strong uppercut. It deals ","% of Attack and tosses enemy up in the air.",string.Empty},
		{"Superman unleashed Heat-vision for ","% of an Attack per hit. Heat vision can be used while flying.",string.Empty},
		{"Superman rushes forward and deals ","% of an attack per hit.",string.Empty},
		{"Superman blows cold breath and deals ","% of an attack per hit.",string.Empty},
		{"Superman jumps up to the sky and smashes the ground dealing ","% of an Attack to nearby enemies.",string.Empty},
		{"Batman throws the Batarang and deals out ","% of an Attack.",string.Empty},
		{"Batman attacks frontward with a somersault kick dealing ","% of an Attack and enemies are tossed into the air.",string.Empty},
		{"Batman rushes forward and swings Batarang like a dagger to deal ","% of Attack per hit.",string.Empty},
		{"Jumping backward, Batman throws Bat Bomb on the ground to deal ","% of an Attack. ",string.Empty},
		{"Batman use his ultrasonic transmitter to call bats to attack enemies, dealing ","% of an Attack per hit.",string.Empty},
		{"Batman jumps up using Grappling Gun and throws bomb to the ground. It deals ","% of an Attack per hit to enemies.",string.Empty},
		{"Wonder Woman grabs and pulls an enemy close with her Lasso of Truth and tosses him into the air with an uppercut and deals ","% of an Attack.",string.Empty},
		{"Wonder Woman uses a backward somersault kick on nearby enemies, dealing ","% of an Attack per hit.",string.Empty},
		{"Wonder Woman heals ","% of her maximum health with the Blessing of Athena.",string.Empty},
		{"Wonder Woman poses for a counterattack. If an enemy hits her during this pose, she  punches him three times, each deals ","% of an Attack.",string.Empty},
		{"Wonder Woman uses a somersault kick on nearby enemies, dealing ","% of an Attack per hit.",string.Empty},
		{"Wonder Woman attacks an enemy twice with a strong blow dealing ","% of an Attack per hit.",string.Empty},
		{"Green Lantern flies up and can fly around. While flying, he can land and attack enemies with a large hammer dealing ","% of an Attack.",string.Empty},
		{"Green Lantern creates a sword and slashes it three times, dealing ","% of an Attack per hit. ",string.Empty},
		{"Green Lantern creates and attacks with a machine gun, dealing ","% of an Attack and he can use it while flying.",string.Empty},
		{"Green Lantern summons his Lantern to recharge and ","% of his Max Energy is recharged.",string.Empty},
		{"Green Lantern creates vise pliers and attacks forward, dealing ","% of an Attack per hit.",string.Empty},
		{"Green Lantern creates large drills around him that push enemies away and deal ","% of an Attack.",string.Empty},
		{"The Flash rushes into the enemy and attacks, dealing ","% of an Attack and tossing enemies up in the air.",string.Empty},
		{"The Flash attacks an enemy several times with rapid punches, dealing ","% of an Attack per hit.",string.Empty},
		{"The Flash attacks the enemies with his elbows, moving in between enemies at super speed and deals damage that is ","% of an Attack.",string.Empty},
		{"The Flash grabs a nearby enemy and throws him away, dealing ","% of an Attack.",string.Empty},
		{"The Flash spins and creates a tornado around him, dealing damage that is ","% of an Attack per hit.",string.Empty},
		{"The Flash turns into Speed Force and able to move faster and passes through enemies, dealing ","% of an Attack. This power lasts for ", " seconds."}
	};
	
	/// <summary>
	/// Indexed [hero, row, level], with twelve rows per hero block. That fits six passive skills
	/// with two figures each, matching the two value slots in each PassiveSkillText row, so skill s
	/// reads rows 2s and 2s + 1. For example, hero 4, skill 0 reads rows 0 and 1: {4 … 20} and
	/// {2.5, 2.2, 1.8, 1.4, 1}. The second figure falls as the level rises. Rows for skills with
	/// one figure hold zeros.
	/// </summary>
	float[,,] PassiveSkillLevelStat = new float[,,]{
		//Superman
		{{6f,12f,18f,24f,30f}, {0f,0f,0f,0f,0f}, //Attack
			{5f,10f,15f,20f,25f}, {2f,2f,3f,3f,4f}, {4f,8f,12f,16f,20f}, {3f,6f,9f,12f,15f}, // Health, Recovery, Critical
			{5f,10f,15f,20f,25f}, {0f,0f,0f,0f,0f}, {10f,20f,30f,40f,50f}, {3f,6f,9f,12f,15f}, //Defense
			{5f,10f,15f,20f,25f}, {30f,60f,90f,120f,150f} //Energy, Cooldown
		},
		//Batman >> 공켜뎀,방켜뎀,무기켜뎀
		{{3f,6f,9f,12f,15f}, {0f,0f,0f,0f,0f}, //Attack
		{4f,8f,12f,16f,20f}, {0f,0f,0f,0f,0f}, {12f,20f,30f,40f,50f}, {8f,12f,16f,19f,22f}, // Health, Recovery, Critical
		{15f,30f,45f,60f,75f}, {0f,0f,0f,0f,0f}, {10f,15f,20f,25f,30f}, {0f,0f,0f,0f,0f}, //Defense
		{8f,16f,24f,32f,40f}, {0f,0f,0f,0f,0f} //Energy, Cooldown
		},
		//Wonder Woman >> 무기켜뎀, 방켜뎀
		{{3f,6f,9f,12f,15f}, {4f,8f,12f,16f,20f}, //Attack
		{6f,12f,18f,24f,30f}, {5f,8f,11f,13f,15f}, {10f,12f,13f,14f,15f}, {14f,18f,22f,26f,30f}, // Health, Recovery, Critical
		{2f,4f,6f,8f,10f}, {3f,6f,9f,12f,15f}, {2f,4f,6f,8f,10f}, {4f,8f,12f,16f,20f}, //Defense
		{2f,4f,6f,8f,10f}, {0f,0f,0f,0f,0f} //Energy, Cooldown
		},
		//Green Lantern;그린 램턴 >> 공켜 디펜스증가 딜레이감소 체력증가 크리뎀 에너지증가
		{{10f,20f,30f,40f,50f}, {10f,20f,30f,40f,50f}, //Attack
		{6f,12f,18f,24f,30f}, {4f,8f,12f,16f,20f}, {20f,40f,60f,80f,100f}, {0f,0f,0f,0f,0f}, // Health, Recovery, Critical
		{3f,6f,9f,12f,15f}, {4f,8f,12f,16f,20f}, {15f,25f,40f,60f,85f}, {0f,0f,0f,0f,0f}, //Defense
		{5f,10f,15f,20f,25f}, {0f,0f,0f,0f,0f} //Energy, Cooldown
		},

		//The Flash;플래쉬 >> 히트레코버리 크리쳐뎀 이동시 크리패시브 크리확률
		{{4f,8f,12f,16f,20f}, {2.5f,2.2f,1.8f,1.4f,1f}, //Attack
		{3f,6f,9f,12f,15f}, {0f,0f,0f,0f,0f}, {6f,12f,18f,24f,30f}, {0f,0f,0f,0f,0f}, // Health, Recovery, Critical
		{10f,20f,30f,40f,50f}, {0f,0f,0f,0f,0f}, {3f,6f,9f,12f,15f}, {7f,14f,21f,28f,35f}, //Defense
		{7f,14f,21f,28f,35f}, {0f,0f,0f,0f,0f} //Energy, Cooldown
		}
	};
	/// <summary>
	/// Korean passive descriptions in PassiveSkillName row order. A figure goes between columns 0
	/// and 1, and a second one between columns 1 and 2. Where a skill has only one figure, column 2
	/// is empty. Row 29 opens with an empty fragment, so its sentence begins with the figure
	/// itself.
	/// </summary>
	string[,] PassiveSkillText = new string[,]{
		{"Attack이 ","%만큼 증가한다.",string.Empty},
		{"Max Health가 ","%만큼 증가하고, 데미지를 입을 때 마다 Energy가 Max Energy의 ","%만큼 회복된다."},
		{"어퍼컷과 러쉬 어택의 데미지가 ","%만큼 증가하고 모든 스킬의 Cooldown이 ","%만큼 감소한다."},
		{"Defense가 ","만큼 증가한다.",string.Empty},
		{"Health Recovery가 ","%만큼 증가하고, Critical Hit가 ","%만큼 증가한다."},
		{"자신의 Health가 35%이하일 경우 Attack이 ","%만큼 증가하고, Defense가 ","만큼 증가한다."},
		{"Critical Hit가 ","%만큼 증가한다.",string.Empty},
		{"배트랑, 배트랑 블레이드, 배트맨 봄, 배트윙의 데미지가 ","%만큼 증가한다.",string.Empty},
		{"적에게 Critical Hit를 적중시킬 때 마다 Health가 ","만큼, Energy가 ","만큼 각각 회복된다."},
		{"Focus의 ","%만큼 Attack이 증가한다.",string.Empty},
		{"HP가 40% 이하인 적에게 주는 데미지가 ","%만큼 증가한다.",string.Empty},
		{"Critical Damage가 ","%만큼 증가한다.",string.Empty},
		{"Defense가 ","만큼 증가하고 Health가 ","%만큼 증가한다."},
		{"Health recovery/Energy recovery가 ","%만큼 증가하고, 전투중에도 평소회복량의 ","%만큼 회복한다."},
		{"아테나의 축복 사용시 ","초의 시간동안 Attack이 ","%만큼 증가한다."},
		{"이동속도가 ","%만큼 증가하고, Cooldown이 ","%만큼 감소한다."},
		{"Critical이 ","%만큼 증가하고, Critical Damage가 ","%만큼 증가한다."},
		{"Power/Focus/Will 이 각각 ","만큼 증가한다.",string.Empty},
		{"Energy Recovery가 ","%만큼 증가하고, 전투중에도 평소회복량의 ","%만큼 회복한다."},
		{"머신건,소드,바이스,드릴의 데미지가 ","%만큼 증가하지만, 해당 스킬의 Energy 소모량이 ","%만큼 증가한다."},
		{"Will의 ","%만큼 Attack이 증가한다.",string.Empty},
		{"Max Energy가 ","%만큼 증가하고, 방어력이 ","만큼 증가한다."},
		{"모든 스킬을 사용할 때 마다 자신의 Health가 ","만큼 회복된다.",string.Empty},
		{"스킬의 Cooldown이 ","%만큼 감소한다.",string.Empty},
		{"이동속도가 ","%만큼 증가하고 ","초 이상의 시간동안 이동시 다음공격이 100% Critical 히트한다."},
		{"Critical Hit가 ","%만큼 증가한다.",string.Empty},
		{"쇄도, 맥시멈 벨로시티의 Damage가 ","%만큼 증가한다.",string.Empty},
		{"이동시, Health Recovery, Energy Recovery가 평소 회복속도의 ","%만큼 회복효과를 얻는다.",string.Empty},
		{"5콤보 이상시 ","%만큼, 10콤보 이상시 ","%만큼 적에게 주는 데미지가 각각 증가한다."},
		{string.Empty,"%의 확률로 적의 공격은 자신에게 영향을 주지 못한다.",string.Empty}
	};
	/// <summary>
	/// English twin of PassiveSkillText. The rows match, but the split points can differ from the
	/// Korean. For example, row 9 here starts with an empty fragment, so the figure leads the
	/// sentence, while the Korean row opens with text before it.
	/// </summary>
	string[,] PassiveSkillEngText = new string[,] {
		{"Attack increases by ",".",string.Empty},
		{"Max Health increases by ","%. When Superman is damaged, the Energy is restored by ","% of his Max Energy."},
		{"Damage from Uppercut and Rush Attack increase by ","% and the Cooldowns of all skills decrease by ","%."},
		{"Defense increases by ",".",string.Empty},
		{"Health Recovery increases by ","%. Critical Hit increases by ","%."},
		{"When the Health drops to below 35%, the Attack is increased by ","%, and his Defense ","%."},
		{"Critical Hit increases by ","%.",string.Empty},
		{"Damages of Batarang, Batarang Cutter, Bat Bomb and Batwing increase ","%.",string.Empty},
		{"When Batman deals critical hit, the Health resores by ","% and ","% of Energy."},
		{string.Empty,"% of Focus adds to Attack.",string.Empty},
		{"If enemy' s health is under 40%, the damage increases bt ","% of Attack.",string.Empty},
		{"Critical Damage increases by ","%.",string.Empty},
		{"Defense increases by ",", Max Health increases by ","%."},
		{"Health Recovery and Energy Recovery increase by ","% and Health and Energy regenerate during fighting by ","% of Health and Energy."},
		{"Blessing of Athena additionally increase Attack for "," seconds by ","%."},
		{"The speed of movement increases by ","%, Cool down time decreases by ","%."},
		{"Critical Hit increases ","% and Critical Damage increases ","%."},
		{"Power, Focus, and Will increase by ",".",string.Empty},
		{"Energy Recovery increases by ","%. Energy regenerates during fighting by ","% of Energy Recovery."},
		{"Damages of Power Ring-generated weapon increase by ","%, but Energy Consumption of these skills also increases by ","%."},
		{"Attack increases by ","% of Will.",string.Empty},
		{"Max Energy increases by ","% and Defense increases by ","%."},
		{"All skills additionally restore health by ",".",string.Empty},
		{"Cooldowns of all skills decrease by ","%.",string.Empty},
		{"The speed of movement increases by ","%. If activated while running, next attack is critical. This effect lasts for ",    " seconds."},
		{"Critical Hit increases by ","%.",string.Empty},
		{"Damages of Stampede and Maximum Velocity increase by ","%.",string.Empty},
		{"Health Recovery and Energy Recovery increase by ","% while running or walking.",string.Empty},
		{"All of the attack damages increase by ","% when combo count is higher than 5, and attacks increase by ","% when the combo count is higher than 10."},
		{"The Flash has the ","% chance to be able to dodge all of the attacks from enemies.",string.Empty}
	};
	
	/// <summary>
	/// Twelve local x, y positions: six for the active icons, then six for the passive icons. Each
	/// group is a two-column, three-row grid filled left to right, then downward. Index 0 is
	/// (-106.5, 41.5), and index 1 sits 31 units to its right. Index 2 drops to y 9.5. The second
	/// group is shifted to x -40 and -9.
	/// </summary>
	float[,] SkillIconSelectPos = new float[,] {
		{-106.5f,41.5f},{-75.5f,41.5f},{-106.5f,9.5f},{-75.5f,9.5f},{-106.5f,-22.3f},{-75.5f,-22.3f},
		{-40f,41.3f},{-9f,41.3f},{-40f,9.5f},{-9f,9.5f},{-40f,-22.5f},{-9f,-22.5f}
	};
	
	/// <summary>
	/// Indexed [hero, costume]. Costume 0 is the first entry for every hero. The fifth hero has
	/// only four costumes, and its fifth slot is an empty string, which lines up with the empty
	/// stat pair, the -1 index pair and the 0 price at the same position in the following tables.
	/// </summary>
	string[,] HeroCostumeName = new string[,] {
		{"New 52 Style","Classic Type","Kingdom Come","Red Son","Superman Beyond"},
		{"New 52 Style","Classic Type","Gotham by Gaslight","Red Son","Batman Beyond"},
		{"New 52 Style","Classic Type","Leather Jacket Style","Hippolyta's Armor","Justice Armor"},
		{"New 52 Style","Classic Type","Classic(60s) Style","Flight suit Style","Justice Armor"},
		{"New 52 Style","Classic Type","Blue Lantern","Barry Allen",string.Empty}
	};	
	
	/// <summary>
	/// Each costume carries up to two stat names. Costume 0 of every hero has only one, with the
	/// second slot empty. The numeric index for each name is in HeroCostumeStatIndex, and the
	/// amount is in HeroCostumeStatNum, at the same [hero, costume, slot].
	/// </summary>
	string[,,] HeroCostumeStat = new string[,,] {
		{{"Max Health",string.Empty},{"Attack","Health Recovery"},{"Max Health","Cooldown Reduce"},{"Attack","Defense"},{"Critical Hit","Max Energy"}},
		{{"Critical Hit",string.Empty},{"Attack","Defense"},{"Max Energy","Cooldown Reduce"},{"Max Health","Critical Hit"},{"Critical Damage","Energy Recovery"}},
		{{"Defense",string.Empty},{"Attack","Energy Recovery"},{"Critical Hit","Critical Damage"},{"Max Health","Max Energy"},{"Critical Hit","Defense"}},
		{{"Max Energy",string.Empty},{"Attack","Critical Hit"},{"Max Health","Defense"},{"Energy Recovery","Cooldown Reduce"},{"Critical Damage","Defense"}},
		{{"Max Energy",string.Empty},{"Critical Hit","Health Recovery"},{"Max Health","Critical Damage"},{"Max Energy","Cooldown Reduce"},{string.Empty,string.Empty}}
	};
	/// <summary>
	/// Stat indices that mirror HeroCostumeStat name for name. In every entry: 0 is Max Health, 1
	/// Max Energy, 2 Attack, 3 Defense, 4 Critical Hit, 5 Critical Damage, 8 Health Recovery, 9
	/// Energy Recovery and 10 Cooldown Reduce. Indices 6 and 7 never occur. -1 fills the unused
	/// slots.
	/// </summary>
	int[,,] HeroCostumeStatIndex = new int[,,] {
		{{0,-1},{2,8},{0,10},{2,3},{4,1}},
		{{4,-1},{2,3},{1,10},{0,4},{5,9}},
		{{3,-1},{2,9},{4,5},{0,1},{4,3}},
		{{1,-1},{2,4},{0,3},{9,10},{5,3}},
		{{1,-1},{4,8},{0,5},{1,10},{-1,-1}}
	};
	/// <summary>
	/// Amount for each stat slot, by the same [hero, costume, slot] index. For example, [0, 1]
	/// gives Attack 12 and Health Recovery 25. Wherever the index table holds -1, this table does
	/// too.
	/// </summary>
	int[,,] HeroCostumeStatNum = new int[,,] {
		{{10,-1},{12,25},{15,15},{25,8},{10,25}},
		{{4,-1},{12,6},{20,10},{20,10},{35,35}},
		{{6,-1},{12,20},{5,15},{20,20},{10,8}},
		{{10,-1},{12,5},{20,6},{30,12},{30,8}},
		{{10,-1},{5,20},{20,20},{30,12},{-1,-1}}
	};
	
	/// <summary>
	/// Price per costume, indexed [hero, costume]. Costume 0 always costs 0. Prices for costumes 1
	/// to 4 are 1500, 2500, 3500 and 4000. The fifth hero's row differs: 3000 and 4000 for costumes
	/// 2 and 3, and 0 in its empty fifth slot.
	/// </summary>
	int[,] HeroCostumePrice = new int[,] {
		{0,1500,2500,3500,4000},
		{0,1500,2500,3500,4000},
		{0,1500,2500,3500,4000},
		{0,1500,2500,3500,4000},
		{0,1500,3000,4000,0}
	};
	
	public PackedSprite[] SlotCardIcon_Img = new PackedSprite[3];
	public SpriteText[] CardStatName_Text = new SpriteText[4];
	/// <summary>
	/// Same -1 "no finger" convention as CostumeHeroTouchFingerId, kept as a separate field so each
	/// screen's touch tracking stays independent.
	/// </summary>
	int SupprotTouchFingerId = -1;
	/// <summary>
	/// Thirty support cards, each with exactly two stat names. Their indices are in
	/// SupportCardStatIndex, and their per-level amounts are in SupportCardStatData, both by card
	/// row and stat slot.
	/// </summary>
	string[,] SupportCardStat = new string[,] {
		{"Attack","Critical Hit"},{"Attack","Health Recovery"},{"Max Energy","Cooldown Reduce"},{"Critical Hit","Energy Recovery"},{"Health Recovery","Energy Recovery"},
		{"Max Energy","Defense"},{"Max Health","Attack"},{"Attack","Cooldown Reduce"},{"Max Health","Defense"},{"Critical Damage","Energy Recovery"},
		{"Defense","Critical Hit"},{"Attack","Critical Damage"},{"Max Energy","Cooldown Reduce"},{"Health Recovery","Energy Recovery"},{"Max Health","Attack"},
		{"Attack","Critical Hit"},{"Critical Hit","Critical Damage"},{"Max Energy","Defense"},{"Max Health","Health Recovery"},{"Critical Damage","Energy Recovery"},
		{"Cooldown Reduce","Energy Recovery"},{"Max Health","Max Energy"},{"Defense","Critical Hit"},{"Attack","Defense"},{"Defense","Energy Recovery"},
		{"Max Health","Cooldown Reduce"},{"Attack","Critical Hit"},{"Critical Damage","Cooldown Reduce"},{"Max Energy","Health Recovery"},{"Max Health","Attack"}
	};
	/// <summary>
	/// Uses the same name-to-index mapping as HeroCostumeStatIndex, checked against every row of
	/// SupportCardStat. The slot order follows the names, so card 20 reads {10, 9} for Cooldown
	/// Reduce then Energy Recovery.
	/// </summary>
	int[,] SupportCardStatIndex = new int[,] {
		{2,4},{2,8},{1,10},{4,9},{8,9},{1,3},{0,2},{2,10},{0,3},{5,9},
		{3,4},{2,5},{1,10},{8,9},{0,2},{2,4},{4,5},{1,3},{0,8},{5,9},
		{10,9},{0,1},{3,4},{2,3},{3,9},{0,10},{2,4},{5,10},{1,8},{0,2}
	};
	/// <summary>
	/// Indexed [card, stat slot, level] with five levels. For example, card 1 slot 0 (Attack) runs
	/// 3, 4, 6, 8, 10, and slot 1 (Health Recovery) runs 20 to 36 in steps of 4.
	/// </summary>
	int[,,] SupportCardStatData = new int[,,] {
		{{3,4,6,8,10},{1,2,3,4,5}},{{3,4,6,8,10},{20,24,28,32,36}},{{7,8,10,12,14},{7,8,9,10,12}},{{1,2,3,4,5},{20,24,28,32,36}},{{20,24,28,32,36},{20,24,28,32,36}},
		{{8,10,12,14,17},{4,5,6,8,10}},{{8,10,12,14,17},{4,6,8,10,12}},{{4,6,8,10,12},{8,9,10,11,13}},{{10,12,14,17,20},{4,5,6,8,10}},{{10,12,14,16,18},{25,30,35,40,45}},
		{{5,6,8,10,12},{2,3,4,5,6}},{{4,6,8,10,12},{8,10,12,14,16}},{{10,12,14,17,20},{8,9,11,13,15}},{{25,30,35,40,45},{25,30,35,40,45}},{{10,12,14,17,20},{5,7,9,12,15}},
		{{5,7,9,12,15},{2,3,4,5,6}},{{3,4,5,6,7},{13,15,17,20,23}},{{12,14,16,19,22},{6,7,9,11,13}},{{13,15,17,20,24},{30,35,40,45,50}},{{12,14,16,18,20},{25,30,35,40,45}},
		{{10,11,13,15,17},{30,35,40,45,50}},{{13,15,17,20,23},{13,15,17,20,23}},{{6,7,9,11,13},{2,3,4,5,6}},{{7,9,11,14,17},{7,8,10,12,14}},{{8,9,11,13,15},{30,35,40,45,50}},
		{{15,17,19,22,25},{12,14,16,18,20}},{{6,8,10,12,15},{3,4,5,6,8}},{{15,17,19,22,25},{8,9,10,12,14}},{{17,20,23,26,30},{35,40,45,50,55}},{{17,20,23,26,30},{10,12,14,17,20}}
	};
	/// <summary>
	/// One price per card, in 500-point tiers: cards 0 and 1 cost 0, and 2–5 cost 500. Cards 6–9
	/// cost 1000, 10–15 cost 1500 and 16–20 cost 2000. Cards 21–24 cost 2500, and 25–29 cost 3000.
	/// </summary>
	int[] SupportCardPrice = new int[]{
		0,0,500,500,500,500,1000,1000,1000,1000,1500,1500,1500,1500,1500,1500,2000,2000,2000,2000,2000,2500,2500,2500,2500,3000,3000,3000,3000,3000
	};
	/// <summary>
	/// Indexed [card, level], with column 0 always 0. The tiers follow SupportCardPrice: cards 6–9
	/// use 300–500 and 10–15 use 400–700. Cards 16–20 use 550–1000, 21–24 use 650–1200 and 25–29
	/// use 800–1400. The one exception is cards 0–5, which share 200–400 although their purchase
	/// prices are 0 and 500.
	/// </summary>
	int[,] SupportPlusPrice = new int[,]{
		{0,200,250,300,400},{0,200,250,300,400},{0,200,250,300,400},{0,200,250,300,400},{0,200,250,300,400},{0,200,250,300,400},{0,300,350,400,500},{0,300,350,400,500},{0,300,350,400,500},{0,300,350,400,500},
		{0,400,500,600,700},{0,400,500,600,700},{0,400,500,600,700},{0,400,500,600,700},{0,400,500,600,700},{0,400,500,600,700},{0,550,650,800,1000},{0,550,650,800,1000},{0,550,650,800,1000},{0,550,650,800,1000},{0,550,650,800,1000},
		{0,650,750,900,1200},{0,650,750,900,1200},{0,650,750,900,1200},{0,650,750,900,1200},{0,800,1000,1200,1400},{0,800,1000,1200,1400},{0,800,1000,1200,1400},{0,800,1000,1200,1400},{0,800,1000,1200,1400}
	};
	
	/// <summary>
	/// Thirty entries in each of these arrays, one per support card row in the tables above.
	/// </summary>
	public PackedSprite[] CardIcon_Img = new PackedSprite[30];
	public PackedSprite[] CardLevel_Img = new PackedSprite[30];
	public UIButton[] CardIcon_Button = new UIButton[30];
	/// <summary>
	/// Unity Rect takes x, y, width and height. So this area spans x from -121.15 to 17.35 and y
	/// from -15.75 to 47.25.
	/// </summary>
	Rect CardIconClip = new Rect(-121.15f,-15.75f,138.5f,63f);
	public UIButton[] SlotCardIcon_Button = new UIButton[3];

	public SpriteText[] SupportPlustNote_Text = new SpriteText[10];

	public UIButton[] OptionList_Button = new UIButton[5];

	/// <summary>
	/// Five prompts, English in column 0 and Korean in column 1. The last row starts mid-sentence
	/// in both languages, so it reads correctly only when a name is placed in front of it.
	/// </summary>
	string[,] GameMenuText = new string[,] {
		{"Are you sure? This can't be changed once confirmed.","변경한 STAT을 적용하시겠습니까?"},
		{"Upgrade stats?","능력치를 다음과 같이 강화하시겠습니까?"},
		{"Restart this mission and lose current progress?","다시 시작하시겠습니까?\n진행 중인 미션 처음으로 돌아갑니다."},
		{"Quit game without saving current progress?","메인메뉴로 돌아가시겠습니까?"},
		{"'s skills and stats, are you sure? (1000 PP)","의 스텟과 스킬을 초기화 하시겠습니까?\n1000 pp가 필요합니다."}
	};
	
	/// <summary>
	/// Six active and six passive buttons, the same count as the icon images and the twelve
	/// SkillIconSelectPos entries. The five slot buttons match SlotIcon_Img.
	/// </summary>
	public UIButton[] ActiveIcon_Button = new UIButton[6];
	public UIButton[] PassiveIcon_Button = new UIButton[6];
	public UIButton[] SlotIcon_Button = new UIButton[5];
}
