using UnityEngine;
using System.Security.Cryptography;

public partial class PlayUIMainScript : MonoBehaviour {

/// <summary>
/// Private fields like this one are not serialized by Unity, so they never show in the Inspector
/// and must be assigned in code before use.
/// </summary>
private Net myNetwork;                      //네트워크 초기화
private float NetStartTime;                 //네트워크 유효화 누른 시간 =0이면 타임 카운트 안함
private int HeroInfo_State;                 //상점창의 영웅 정보창 스텍
private int HeroInfo_SaveState;             //돌아갈때 스텍 번호
private float MainParentOBPosX;             //메인 업데이트 이동을 위한
/// <summary>
/// Public fields are serialized by Unity and are normally wired in the Inspector. Any left
/// unassigned there stays null at runtime.
/// </summary>
public GameObject MainParentOB;            //메인 업데이트용 OB
public UIPanelManager PanelManager;       //UI 패널 관리
public Camera EZGUI_Camera;                //UI 카메라
public Camera EZGUIBG_Camera;              //UI BG 카메라
public Camera HERO_Camera;                 //영웅 카메라
public PackedSprite TitleBG; //(구버젼)상단 숫자
/// <summary>
/// The top buttons are private, unlike most widgets here, so they cannot be wired in the Inspector
/// and must be looked up or created in code.
/// </summary>
private UIButton UIOpen_Button;             //상단 확장 버튼
private UIButton UISCard_Button;            //상단 게임시작 버튼
//------------------------- 공용 팝업창
public UIPanel CommonPopup_Panel;          //공용 팝업창 판넬
public SpriteText Note_Text;                //공용 팝업창 텍스트
public UIButton Yes_Button;                 //공용 팝업창 예
public UIButton No_Button;                  //공용 팝업창 아니요
public UIPanel Android_Popup_Panel;        //안드로이드 앱으로 전환 팝업 판넬
public SpriteText Android_Note_Text;       //안드로이드 앱으로 전환 팝업 텍스트
public UIButton Android_Yes_Button;        //안드로이드 앱으로 전환 팝업 예
public UIButton Android_No_Button;         //안드로이드 앱으로 전환 팝업 아니요
//-------------------------메이크샵 링크용
public GameObject CommonOJ;                //메이크샵 링크용 OB
public UIButton Back_Button;                //스테이지창 뒤로가기 버튼
public UIButton Buy_Button;                 //스테이지창 구매버튼
public SpriteText PowerPoint_Text;           //파워포인트 갯수 출력
public UIPanel PowerPointPopup_Panel;      //파워포인트 팝업창
public UIButton PowerPoint_Exit_Button;   //파워포인트 팝업창 나가기 버튼
private int PowerPoint_BeforeState;         //파워포인트 팝업창 설치이전 스텍
public UIPanel PPConfirm_Popup_Panel;     //파워포인트 회복 팝업창
public SpriteText PPConfirm_Note_Text;      //파워포인트 회복 팝업창 텍스트
public UIButton PPConfirm_Yes_Button;       //파워포인트 회복 팝업창 예
public UIButton PPConfirm_No_Button;        //파워포인트 회복 팝업창 아니요
//-------------------------로컬/네트워크 팝업
public UIPanel NetPopup_Panel;             //로컬/네트워크 팝업 판넬
public UIButton NetPopup_Exit_Button;      //로컬/네트워크 팝업 나가기 버튼
public SpriteText NetPopup_Text;            //로컬/네트워크 팝업 텍스트
//-------------------------메인 버튼 제어
public UIPanel InfoStat_Panel;             //정보창 능력치 탭
public PackedSprite HereName_Img;           //영웅 이름 이미지
public SpriteText LevelNum_Text;            //영웅 레벨 출력
public PackedSprite EXPBar_Img;             //경험치바 이미지
public SpriteText StatPoint_Text;           //스텟 포인트 출력
public UIButton Confirm_Button;             //상점창 확인 버튼
public UIButton Cancel_Button;              //상점창 취소 버튼
public UIButton Costume_Button;             //상점창 코스튬 버튼
public PackedSprite Confirm_Img;            //상점창 확인 이미지 초월시에만
public PackedSprite Cancel_Img;             //상점창 취소 이미지 초월시에만
/// <summary>
/// The current health and energy labels are private too, so they also need assigning in code.
/// </summary>
private SpriteText NowHealth_Text;          //현재 체력
private SpriteText NowEnergy_Text;          //현재 기력
private Material White_Material;           //일반 재질
private Material blue_Material;            //상점창 재질 변경
/// <summary>
/// This is an int while the buffer entries are bytes, so the two can hold different ranges. Check
/// the range before copying from one into the other.
/// </summary>
private int tem_statPoint;                  //스텟 포인트 임시 저장
/// <summary>
/// Each entry is a byte, so only values from 0 to 255 fit. Storing a larger int here needs an
/// explicit cast, which drops the upper bits.
/// </summary>
private byte[] tem_statPointBuffer;         //스텟 포인트 임시 저장
/// <summary>
/// This counter and the buffer above work as a pair. The counter must stay below the buffer's
/// length or a write through it throws IndexOutOfRangeException.
/// </summary>
private int tem_statPointBufferIndex;       //스텟 포인트 임시 저장 수 변화(빼기 더하기둘다)할 때마다 +1
//-------------------------코스튬 탭
public UIPanel InfoStatCostume_Panel;      //코스튬 판넬
public PackedSprite CostumeBG_Img;          //코스튬 배경 이미지
public SpriteText CostumeName_Text;         //코스튬 이름 출력
public UIButton CostumeLeft_Button;         //코스튬 전환 버튼
public UIButton CostumeRight_Button;
public UIButton CostumeSelect_Button;       //코스튬 구매버튼
public SpriteText CostumePrice_Text;        //코스튬 구매 가격
public PackedSprite CostumeStatBG_Img;      //코스튬 상단 능력치 카드 출력
/// <summary>
/// This float and the next one hold two positions for the same hero display, the shown one and a
/// temporary one used during a swap. They are meant to be updated together.
/// </summary>
private float CostumeHeroNowPos;            //영웅이 보여지는 포지션
private float CostumeHeroNextPos;           //영웅이 교체될때 잠시 차지 하는 포지션
private int CostumeNowIndex;                //총 코스튬 갯수
private float CostumeTouchStartPos;         //코스튬 터치 시작 포지션
private float CostumeTouchDir;              //코스튬 터치 중 터치 방향
//-------------------------스킬 강화
public UIPanel InfoSkill_Panel;            //스킬 탭 판넬
public SpriteText SkillPoint_Text;          //스킬 포인트 출력
public PackedSprite SkillCursor_Img;        //스킬레벨 커서
public PackedSprite SkillSlotCursor_Img;    //커서 위치
public PackedSprite SkillSlotCursorAni_Img; //커서 위치 이펙트 돌기
public SpriteText SkillName_Text;           //스킬 이름 출력
public PackedSprite SkillNowLevelBG_Img;    //스코롤 밑에 달라 붙어있는 배경 (여기서 부터 그리기)
public SpriteText SkillNowLevel_Text;       //스킬 현재 레벨 출력
public PackedSprite SkillNextLevelText_Img; //스킬 다음 레벨 이미지
public PackedSprite SkillNextLevelBG_Img;   //스킬 다음 레벨 배경
public SpriteText SkillNextLevel_Text;      //스킬 다음 레벨
public UIButton Upgrade_Button;             //강화 버튼
public PackedSprite Upgrade_Img;            //강화 버튼 이미지
public PackedSprite Upgrade_Bling_Img;      //강화 버튼 반짝반짝
private int SelectIconIndex;                //선택된 아이콘 인덱스
private float SkillSlotAniCount;            //스킬창 메인 애니메이션용 카운트 변수
//------------------------결성
public UIPanel InfoSupport_Panel;          //결성 판넬
public PackedSprite CardSlotBG_Img;         //카드 슬롯 BG 이미지 출력
public UIButton CardIconLeft_Button;        //카드 슬롯 이동 버튼
public UIButton CardIconRight_Button;
public PackedSprite SupportSlider_Img;      //결성레벨 슬라이더 이미지
public PackedSprite CardIconSelect_Img;     //카드 커서(결성레벨과 다른 아이콘 이미지)
public PackedSprite LevelBG_Img;            //LEvel 카드 BG 부분(숫자가 항상 바뀜으로 인하여 다른 type의 이미지)
public SpriteText SupportLevelNum_Text;     //결성 레벨 출력
public UIButton Assemble_Button;            //편성 버튼
public PackedSprite AssemblePriceBG_Img;    //편성 가격 배경 카드 이미지
public SpriteText AssemblePrice_Text;       //편성 가격 출력
public SpriteText CardName_Text;            //카드 타입 텍스트 출력
public UIButton MiddleCard_Button;          //테스트만으로 계산
public PackedSprite MiddleCardBG_Img;       //중앙 카드 이미지
public SimpleSprite MiddleCard_SimpleImg;   //중앙 카드 출력용(이미지가 투명하므로 마스크 처리)
public PackedSprite MiddleCardNoteBG_Img;   //테두리 ONOFF 버튼
public SpriteText MiddleCardNote_Text;      //OFF 상태인 카드 출력 텍스트
public UIButton MiddleCardPlus_Button;      //+ 버튼 (비활성상태시 Button Enable false)
public PackedSprite MiddleCardPlus_Img;     //+ 아이콘 이미지
public SpriteText MiddleCardPlusPrice_Text; //+ 가격
public PackedSprite CardSlotAni_Img;        //카드 슬롯 돌리기 Ani(버튼을 누를시 출력, 터치 드래그해서 넘겨도 출력)
public PackedSprite Magnifier_Img;          //돋보기 그림
private float CardSlotAniCount;             //카드 슬롯 애니메이션 카운트
private int SupprotIconNowInex;            //지원 카드 아이콘 현재 선택 인덱스
private int SupprotIconPageInex;            //지원 카드 아이콘 총 페이지 번호(결성 레벨 페이지 체크용)
/// <summary>
/// The current and resting positions of the support card row are separate floats. A drag can change
/// the current one without moving the resting one.
/// </summary>
private float SupprotIconNowPos;            //지원 카드 아이콘 포지션(터치 드래그시 카드 계산을 하여 가지게될 위치)
private float SupprotIconNextPos;           //지원 카드 아이콘 정지시의 위치 (아이템이 지나치게 크기때문에 필요)
private float SupprotTouchStartPos;         //지원카드 터치한 시간
private float SupprotTouchDir;              //지원카드 터치 그룹 포지션 움직임 방향
//--------------------------결성레벨 팝업창
public UIPanel InfoSupportPlus_Panel;      //결성레벨 팝업창 판넬
public UIButton SupportPlus_Yes_Button;     //결성레벨 팝업창 예
public UIButton SupportPlus_No_Button;      //결성레벨 팝업창 아니요
public PackedSprite Arrow_Img;              //결성레벨 버튼 상단 화살표
//--------------------------세팅
public UIPanel InfoOption_Panel;           //세팅 판넬
public PackedSprite ONOFF_Img;              //사운드 ON OFF 아이콘
//--------------------------도움말
private UIPanel Help_Panel;                 //도움말 창
private UIButton HelpLeft_Button;           //도움말 좌슬라이드 버튼
private UIButton HelpRight_Button;          //도움말 우슬라이드 버튼
private UIButton Help_Back_Button;          //도움말 뒤로가기 버튼
private UIButton Help_Exit_Button;          //도움말 나가기 버튼
public SimpleSprite Help_Image;             //도움말 이미지
/// <summary>
/// This float tracks the drag on the help image, while the page index and maximum page are ints.
/// Page movement should keep the index between zero and the maximum.
/// </summary>
private float Help_Pos;                     //도움말 터치 드래그 계산
private int Help_Index;                     //도움말 현재 페이지 인덱스
private int Help_MaxPage;                   //도움말 맥스 페이즈
//----------------------------터치
private int nowClickIndex;                  //OnCastPress를 지정하여 누르고 드래그하고를 가능하게 만들어 준다(기존의 누르고 있으며 다시금 눌릴때 버튼의 OnCastPress Repeat Ani 를 드래그에서도 작동하게만들어준다)
/// <summary>
/// This float is kept next to the press index so a press can be timed from the moment it starts.
/// </summary>
private float clickStartTime;               //버튼을 눌렀는지 체크타임
}
