/*
 * Plays an intro logo drawn with immediate-mode GUI, then destroys its own GameObject. Start
 * resets the animation state, and each repaint pass of OnGUI advances it: seven large letters drop
 * into place while fading in, then fifteen small images slide in and their spacing squeezes and
 * relaxes, while a mark spins and fades in. SetAlpha and SetRotate store GUI tint and a pending
 * rotation that drawImage applies. drawImage maps positions from a layout centred on (480, 320)
 * onto the screen.
 */
using UnityEngine;

public class LogoScript : MonoBehaviour {
    private float[] Solvilor_Big_Ypos = new float[7];
    private float Solvilor_Mark_Rotate = 180.0f;
    private float Solvilor_Small_AniCount_0;
    private float Solvilor_Small_AniCount_1 = 1.0f;
    private bool Solvilor_Small_TextWidth;
    private bool WideCheck = true;
    private int SizePer = 320;
    private string BigTextPath = "Zero_UI/1_Logo/logo_";
    private string SmallTextPath = "Zero_UI/1_Logo/Miracle_";
    private string MarkPath = "Zero_UI/1_Logo/logo_mark";
    private float Rotate;
    private Vector2 lcdSize;
    private float NetTimer;

    // Use this for initialization
    void Start()
    {
        // Starts are staggered 80 px apart (249, 169, …, -231). At 200 px/s, the last letter needs
        // 580/200 = 2.9 s to reach 349.
        for (var i = 0; i < 7; i++) Solvilor_Big_Ypos[i] = 249 - i * 80;
        Solvilor_Mark_Rotate = 180.0f;
        Solvilor_Small_AniCount_0 = 0;
        Solvilor_Small_AniCount_1 = 1.0f;
        Solvilor_Small_TextWidth = false;
        Rotate = 0;
        NetTimer = 0.0f;
    }

    void OnGUI()
    {
        // OnGUI runs for several events a frame; the animation steps once, on the repaint.
        if (Event.current.type != EventType.Repaint) return;
        if (Screen.width > Screen.height)
        {
            // Only an exact 3:2 landscape screen gets 3:2 scaling. Every other landscape shape is
            // treated as 5:3.
            if (Screen.width * 2 == Screen.height * 3)
            {
                lcdSize = new Vector2(3, 2);
                SizePer = 320;
            }
            else
            {
                lcdSize = new Vector2(5, 3);
                SizePer = 230;
            }

            WideCheck = true;
        }
        else
        {
            if (Screen.width * 3 == Screen.height * 2)
            {
                lcdSize = new Vector2(2, 3);
                SizePer = 420;
            }
            else
            {
                lcdSize = new Vector2(3, 5);
                SizePer = 420;
            }

            WideCheck = false;
        }

        // Enlarges the virtual layout by 30%, shrinking drawn images. For example, 320 becomes 416
        // and 230 becomes 299.
        SizePer = SizePer + (int)(SizePer * 0.3);

        var BigXpos = new[] { 260, 372, 468, 566, 601, 697, 734 };
        var BigOffset = new[] { 89, 89, 120, 125, 89, 120, 89 };

        for (var i = 0; i < 7; i++)
        {
            var imgsrc = BigTextPath + (i + 1);
            Solvilor_Big_Ypos[i] += 200.0f * Time.deltaTime;
            if (Solvilor_Big_Ypos[i] > 349) Solvilor_Big_Ypos[i] = 349.0f;
            var Alpha = 0.0f;
            // Each letter fades from alpha 0 to 1 over its last 100 px of travel, from 249 to 349.
            if (Solvilor_Big_Ypos[i] > 249) Alpha = Solvilor_Big_Ypos[i] - 249;
            SetAlpha(Alpha / 100.0f);
            drawImage(imgsrc, BigXpos[i], (int)Solvilor_Big_Ypos[i] - BigOffset[i]);
        }
        SetAlpha(1.0f);

        // Exact equality holds because the loop above clamps the value to exactly 349.0f.
        if (Solvilor_Big_Ypos[6] == 349.0f)
        {
            var SmallOffset = new[] { 0, -6, -15, -15, -8, -6, -20, -21, -6, -22, -6, -6, -14, -16, -18 };
            var End_Space = 0;

            // The images slide at 1200 px/s until x reaches 807. The spacing factor then drops
            // from 1.0 to 0.7 over 0.3 s, sets the flag, and climbs back to 1.0.
            Solvilor_Small_AniCount_0 += 1200.0f*Time.deltaTime;
            if (Solvilor_Small_AniCount_0 > 807.0f)
            {
                Solvilor_Small_AniCount_0 = 807.0f;
                if (Solvilor_Small_TextWidth == false)
                {
                    Solvilor_Small_AniCount_1 -= Time.deltaTime;
                    if (Solvilor_Small_AniCount_1 < 0.7f)
                    {
                        Solvilor_Small_AniCount_1 = 0.7f;
                        Solvilor_Small_TextWidth = true;
                    }
                }
                else
                {
                    Solvilor_Small_AniCount_1 += Time.deltaTime;
                    if (Solvilor_Small_AniCount_1 > 1.0f) Solvilor_Small_AniCount_1 = 1.0f;
                    NetTimer += Time.deltaTime;
                }
            }
            for (var i = 0; i < 15; i++)
            {
                var imgsrc = SmallTextPath + (15 - i);
                // Offsets accumulate, so each image sits further left than the previous one. At
                // factor 0.7, the -6 step becomes (int)(-4.2) = -4.
                End_Space += (int)(SmallOffset[i] * Solvilor_Small_AniCount_1);
                drawImage(imgsrc, (int)Solvilor_Small_AniCount_0 + End_Space, 364);
            }

            // Turns from 180° to 0 at 250°/s in about 0.72 s. Alpha follows (180 - r) / 200, so it
            // ends at 0.9.
            Solvilor_Mark_Rotate -= 250 * Time.deltaTime;
            if (Solvilor_Mark_Rotate < 0) Solvilor_Mark_Rotate = 0.0f;
            SetRotate(Solvilor_Mark_Rotate);
            SetAlpha((180 - Solvilor_Mark_Rotate) / 200.0f);
            drawImage(MarkPath, 94, 230);
            SetAlpha(1.0f);
            SetRotate(0.0f);
        }

        // NetTimer only advances once the spacing starts widening again. The object is removed 1.5
        // s later.
        if (NetTimer > 1.5f) Destroy(this.gameObject);
    }

    private void drawImage(string imgsrc, int Xpos, int Ypos)
    {
        var image = Resources.Load(imgsrc) as Texture;
        // A missing resource is skipped without drawing.
        if (image == null) return;

        var imgW = image.width;
        var imgH = image.height;
        Xpos -= 480;
        Ypos -= 320;
        if (WideCheck)
        {
            // With exact 3:2 and SizePer 416 on a 1248-wide screen, the scale is 1248 / (3 * 416)
            // = 1. Integer division truncates.
            Xpos = Xpos * Screen.width / ((int)lcdSize.x * SizePer);
            Ypos = Ypos * Screen.height / ((int)lcdSize.y * SizePer);
            imgW = imgW * Screen.width / ((int)lcdSize.x * SizePer);
            imgH = imgH * Screen.height / ((int)lcdSize.y * SizePer);
        }
        else
        {
            // Portrait always divides by 2 and 3, whatever lcdSize holds.
            Xpos = Xpos * Screen.width / (2 * SizePer);
            Ypos = Ypos * Screen.height / (3 * SizePer);
            imgW = imgW * Screen.width / (2 * SizePer);
            imgH = imgH * Screen.height / (3 * SizePer);
        }

        if (Rotate != 0)
        {
            // Rotating the GUI matrix affects later draws in the same pass, so callers reset the
            // rotation after the mark.
            GUIUtility.RotateAroundPivot(Rotate, new Vector2(Xpos + imgW / 2 + Screen.width / 2,
                Ypos + imgH / 2 + Screen.height / 2));
        }

        GUI.DrawTexture(new Rect(Xpos + Screen.width / 2, Ypos + Screen.height / 2, imgW, imgH), image);
    }

    private void SetAlpha(float Alpha)
    {
        GUI.color = new Color(1.0f, 1.0f, 1.0f, Alpha);
    }

    private void SetRotate(float _Rotate)
    {
        Rotate = _Rotate;
        if (Rotate == 0) GUIUtility.RotateAroundPivot(0, new Vector2(0, 0));
    }
}
