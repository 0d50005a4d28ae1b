/*
 * Turns a GUITexture into an on-screen button and exposes whether it is held through isPress,
 * which other code reads. Start places the texture at a fixed offset from the right edge of the
 * main camera, chosen by PressType. Each Update then recomputes isPress, from an input axis in
 * emulator mode or from touches otherwise. While AManager.instance.PlayUICheck is true, Update
 * returns first, so isPress keeps its last value.
 */
using UnityEngine;

public class FireControll : MonoBehaviour
{
    private GUITexture gui;

    [HideInInspector]
    public bool isPress;

    public int PressType;		// 0 : Fire1, 1 : Fire2, 2 : Fire3, 3 : Fire4, 4 : Fire5, 5 : Fire6, 6 : Fire7

    void Start()
    {
        gui = GetComponent<GUITexture>();

        isPress = false;

        // Positions are measured from this camera's pixelWidth so the buttons stay anchored to the
        // right edge; on a 1280-pixel-wide camera, type 0 sits at x 1090, y 50, 100 by 100.
        Camera cc = GameObject.Find("Main Camera").GetComponent<Camera>();

        // A PressType outside 0 to 6 leaves pixelInset as set in the scene.
        switch(PressType)
        {
            case 0:
                gui.pixelInset = new Rect(cc.pixelWidth - 190, 50, 100, 100);
                break;
            // Types 1 to 6 form a grid of 80-pixel buttons, with columns 110 pixels apart and rows
            // at y 180 and 290.
            case 1:
                gui.pixelInset = new Rect(cc.pixelWidth - 340, 180, 80, 80);
                break;
            case 2:
                gui.pixelInset = new Rect(cc.pixelWidth - 230, 180, 80, 80);
                break;
            case 3:
                gui.pixelInset = new Rect(cc.pixelWidth - 120, 180, 80, 80);
                break;
            case 4:
                gui.pixelInset = new Rect(cc.pixelWidth - 340, 290, 80, 80);
                break;
            case 5:
                gui.pixelInset = new Rect(cc.pixelWidth - 230, 290, 80, 80);
                break;
            case 6:
                gui.pixelInset = new Rect(cc.pixelWidth - 120, 290, 80, 80);
                break;
        }
    }

    void Update()
    {
        if (AManager.instance.PlayUICheck)
        {
            return;
        }

        isPress = false;

        if (AManager.instance.getEmulater())
        {
            float downCheck = 0;

            switch(PressType)
            {
                case 0:
                    downCheck = Input.GetAxis("Fire1");
                    break;
                case 1:
                    downCheck = Input.GetAxis("Fire2");
                    break;
                case 2:
                    downCheck = Input.GetAxis("Fire3");
                    break;
                case 3:
                    downCheck = Input.GetAxis("Fire4");
                    break;
                case 4:
                    downCheck = Input.GetAxis("Fire5");
                    break;
                case 5:
                    downCheck = Input.GetAxis("Fire6");
                    break;
                case 6:
                    downCheck = Input.GetAxis("Fire7");
                    break;
            }

            // Any nonzero axis value, negative as well as positive, counts as a press.
            if (downCheck != 0)
            {
                isPress = true;
            }
        }
        else
        {
            int temCount = Input.touchCount;

            if (temCount > 0)
            {
                // Every touch is tested and the loop does not stop early; one touch inside the
                // texture's screen rectangle is enough to set isPress.
                for (int i = 0; i < temCount; i++)
                {
                    Touch temtou = Input.GetTouch(i);

                    if (gui.HitTest(temtou.position))
                    {
                        isPress = true;
                    }
                }
            }
        }
    }
}
