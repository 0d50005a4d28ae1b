/*
 * Runs the dialogue box for scripted events. setTalk lays out the box, fills in the text, speaker
 * name and face animation, and works out how many Next presses the text needs. Button presses
 * arrive through SJKEY_Delegate, which only sets flags. Update consumes those flags, scrolling the
 * text or ending the talk. Ending the talk, by skip or by reaching the last page, returns control
 * through GManagerCS.instance.eventPlayParse. The delegate and Update ignore input until setTalk
 * has run.
 */
using UnityEngine;

public class TalkManagerCS : MonoBehaviour
{
    public UIButton UI_SkipButton;
    public UIButton UI_NextButton;

    public PackedSprite NameTag;
    public SpriteText NameText;
    public SpriteText TalkText;
    public PackedSprite TalkFace;

    /// <summary>
    /// Starting heights of the next button, name tag, name text, talk text and face, read in Awake;
    /// setTalk positions from these so repeated calls do not add up offsets.
    /// </summary>
    float[] talkLoc;

    /// <summary>
    /// Set by SJKEY_Delegate and consumed in Update one per frame; skip is checked first, so it
    /// wins when both are set.
    /// </summary>
    bool isSkipKey;
    bool isNextKey;

    bool isTalkStart;
    int nowTalkCnt;
    int maxTalkCnt;

    /// <summary>
    /// Fixed in setTalk; Update reapplies it after moving the text, so the window stays put while
    /// the text scrolls through it.
    /// </summary>
    Rect TalkText_Clip;

    /// <summary>
    /// Indexed directly by objIndex, so valid indexes are 0 to 18; both tables use the same order.
    /// </summary>
    string[] temName_e =
    {
        "",
        "",
        "Superman",
        "Batman",
        "Wonder Woman",
        "Green Lantern",
        "Flash",
        "Ares",
        "Killer Croc",
        "Joker",
        "Gorilla Grodd",
        "Sinestro",
        "Lex Luthor",
        "Mongul",
        "",
        "",
        "",
        "Cyborg",
        "Computer"
    };
    string[] temName_k =
    {
        "",
        "",
        "슈퍼맨",
        "베트맨",
        "원더우먼",
        "그린 랜턴",
        "플래쉬",
        "아레스",
        "킬러 크록",
        "조커",
        "고릴라 그로드",
        "시네스트로",
        "렉스 루터",
        "몽굴",
        "",
        "",
        "",
        "싸이보그",
        "컴퓨터"
    };

    void Awake()
    {
        UI_SkipButton.SetValueChangedDelegate(SJKEY_Delegate);
        UI_NextButton.SetValueChangedDelegate(SJKEY_Delegate);

        talkLoc = new float[5];

        talkLoc[0] = UI_NextButton.transform.position.y;

        talkLoc[1] = NameTag.transform.position.y;
        talkLoc[2] = NameText.transform.position.y;
        talkLoc[3] = TalkText.transform.position.y;
        talkLoc[4] = TalkFace.transform.position.y;

        isTalkStart = false;

        // Update repeats this check every frame during a talk, so the flag being set after Awake
        // also hides the button.
        if(GManagerCS.instance.isTalkSkipButton)
        {
            UI_SkipButton.enabled = false;
            UI_SkipButton.transform.renderer.enabled = false;
        }
    }

    void Update()
    {
        if(!isTalkStart) return;

        if (GManagerCS.instance.isTalkSkipButton)
        {
            UI_SkipButton.enabled = false;
            UI_SkipButton.transform.renderer.enabled = false;
        }

        if (isSkipKey)
        {
            isSkipKey = false;

            // Raised before eventPlayParse runs, so that call sees the skip.
            GManagerCS.instance.isEventSkip = true;

            isTalkStart = false;

            GManagerCS.instance.eventPlayParse();
        }
        else if (isNextKey)
        {
            isNextKey = false;
            nowTalkCnt++;
            // For 5 display lines maxTalkCnt is 3, so the third Next press ends the talk.
            if (nowTalkCnt >= maxTalkCnt)
            {
                isTalkStart = false;

                GManagerCS.instance.eventPlayParse();
            }
            else
            {
                // Only the text moves, not the clip window, so the following part of the text
                // scrolls into view.
                TalkText.transform.position += Vector3.up * 24.0f;

                TalkText.ClippingRect = new Rect3D(TalkText_Clip);
            }
        }
    }

    public void SJKEY_Delegate(IUIObject uiobj)
    {
        if (!isTalkStart)
            return;

        // The button is told apart by its GameObject name; any object not named "Skip" counts as
        // Next. Skip is ignored while isTalkSkipButton is set.
        if(uiobj.gameObject.name.Equals("Skip"))
        {
            if (!GManagerCS.instance.isTalkSkipButton)
                isSkipKey = true;
        }
        else
        {
            isNextKey = true;
        }
    }

    public void setTalk(bool temTop,bool temnoise,int objIndex,string textData)
    {
        // True puts each element at its Awake height; false places them all 130 units higher.
        if(temTop)
        {
            UI_NextButton.transform.position = new Vector3(UI_NextButton.transform.position.x, talkLoc[0], UI_NextButton.transform.position.z);
            
            NameTag.transform.position = new Vector3(NameTag.transform.position.x, talkLoc[1], NameTag.transform.position.z);
            NameText.transform.position = new Vector3(NameText.transform.position.x, talkLoc[2], NameText.transform.position.z);
            TalkText.transform.position = new Vector3(TalkText.transform.position.x, talkLoc[3], TalkText.transform.position.z);
            TalkFace.transform.position = new Vector3(TalkFace.transform.position.x, talkLoc[4], TalkFace.transform.position.z);
        }
        else
        {
            UI_NextButton.transform.position = new Vector3(UI_NextButton.transform.position.x, talkLoc[0] + 130.0f, UI_NextButton.transform.position.z);
            
            NameTag.transform.position = new Vector3(NameTag.transform.position.x, talkLoc[1] + 130.0f, NameTag.transform.position.z);
            NameText.transform.position = new Vector3(NameText.transform.position.x, talkLoc[2] + 130.0f, NameText.transform.position.z);
            TalkText.transform.position = new Vector3(TalkText.transform.position.x, talkLoc[3] + 130.0f, TalkText.transform.position.z);
            TalkFace.transform.position = new Vector3(TalkFace.transform.position.x, talkLoc[4] + 130.0f, TalkFace.transform.position.z);
        }

        TalkText.Text = textData;

        int temLineCnt = TalkText.GetDisplayLineCount();
        nowTalkCnt = 0;
        // Rounds lines divided by two upward: 3 lines gives 1, then 2.
        maxTalkCnt = temLineCnt / 2;
        if ((temLineCnt % 2) != 0)
            maxTalkCnt++;

        // Built from the text's new position, so it must come after the layout step: 200 wide, 24
        // high, starting 24 below the text's y.
        TalkText_Clip = new Rect(TalkText.transform.position.x, TalkText.transform.position.y - 24.0f, 200.0f, 24.0f);

        TalkText.ClippingRect = new Rect3D(TalkText_Clip);

        // A KoreaCheck of 1 selects temName_k and any other value selects temName_e; an objIndex
        // outside 0 to 18 makes the lookup throw.
        if(AManager.instance.KoreaCheck == 1)
            NameText.Text = temName_k[objIndex];
        else
            NameText.Text = temName_e[objIndex];

        // objIndex 2 to 13 plays animation objIndex minus 2 (5 plays 3); 17 plays 14 with
        // temnoise, else 12; 18 plays 13; all others play 0.
        if (objIndex >= 2 && objIndex < 14)
        {
            TalkFace.PlayAnim(objIndex - 2);
        }
        else if (objIndex == 17)
        {
            if(temnoise)
                TalkFace.PlayAnim(14);
            else
                TalkFace.PlayAnim(12);
        }
        else if(objIndex == 18)
        {
            TalkFace.PlayAnim(13);
        }
        else
        {
            TalkFace.PlayAnim(0);
        }

        // Clears presses left from an earlier talk so they cannot skip or advance this one.
        isSkipKey = false;
        isNextKey = false;

        // Set last, so Update and the delegate only act once the text and layout are ready.
        isTalkStart = true;
    }
}
