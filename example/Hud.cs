/*
 * Builds in code the two widget trees the stage scripts expect, each under its own root, and
 * returns that root. Each builder adds the script component on a named child. Widgets.Fill creates
 * the widgets the script reaches through fields, and plain named children cover the ones the
 * script looks up by name. Some fields are set before Fill and some after it, and the lines after
 * Fill read fields that Fill must already have set.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The two UI prefabs a stage instantiates: SJ_UI/SJUI (the in-stage HUD with UIManagerCS on
/// "UIScript") and Zero_UI/98_Prefab/PlayUI_Files (the pause and hero menu with PlayUIMainScript on
/// "Script_Main"). Widgets are named as the scripts find them or dispatch on them.
/// </summary>
public static class Hud
{
    public static GameObject BuildSJUI()
    {
        GameObject root = Widgets.Child(null, "SJUI");
        // Root sits at x 500, the same x the play UI camera is placed at in BuildPlayUI.
        root.transform.position = new Vector3(500f, 0f, 0f);
        UIManagerCS ui = Widgets.Add<UIManagerCS>(root.transform, "UIScript");
        // The first map lists object names per field and the second a count per field. Where a
        // field is in both, the two agree: UI_Skill has 5 names and count 5, and UI_SCard_Button
        // has 3 and 3. Change them together.
        Widgets.Fill(ui, root.transform, new Dictionary<string, string[]> {
            { "UI_Joystick", new[] { "JoystickBG" } },
            { "UI_Fire", new[] { "Fire" } },
            { "UI_Pause", new[] { "Pause" } },
            { "UI_Skill", new[] { "Skill1", "Skill2", "Skill3", "Skill4", "Skill5" } },
            { "UI_SCard_Button", new[] { "11_SCard_Button_1", "11_SCard_Button_2", "11_SCard_Button_3" } },
        }, new Dictionary<string, int> {
            { "UI_Skill", 5 }, { "UI_OffSkill", 5 }, { "UI_FailSkill", 5 }, { "UI_Skill_OnImg", 5 }, { "UI_Skill_OffImg", 5 },
            { "UI_HP", 2 }, { "UI_MP", 2 }, { "UI_Exp", 10 }, { "UI_MonHP", 2 }, { "UI_SCard_Button", 3 }, { "UI_SCard", 3 },
        });
        // These lines read UI_Joystick and UI_HitText, so Fill must have given both an object or
        // they throw.
        ui.UI_Joystick.width = 120f; ui.UI_Joystick.height = 120f;
        // The joystick is 120 by 120 and placed at local (-380, -220).
        ui.UI_Joystick.transform.localPosition = new Vector3(-380f, -220f, 0f);
        // The hit text gets an Animation holding a clip named UI_hit_ani, added here rather than
        // through Fill.
        ui.UI_HitText.gameObject.AddComponent<Animation>().AddClip("UI_hit_ani", 0.5f);
        return root;
    }

    public static GameObject BuildPlayUI()
    {
        GameObject root = Widgets.Child(null, "PlayUI_Files");
        Transform r = root.transform;
        PlayUIMainScript menu = Widgets.Add<PlayUIMainScript>(r, "Script_Main");
        Camera ezgui = Widgets.Add<Camera>(r, "EZGUI_Camera");
        ezgui.orthographic = true;
        // Orthographic size is half the view height, so this camera shows 640 units top to bottom.
        // It sits 100 units toward negative z at the same x as the SJUI root.
        ezgui.orthographicSize = 320f;
        // Where play puts it (GManagerCS.set2DCameraOn): on SJUI at x 500.
        ezgui.transform.position = new Vector3(500f, 0f, -100f);
        // The script reaches the camera only through this field; Update uses it to turn screen
        // points into world points for the card drag.
        menu.EZGUI_Camera = ezgui;
        // Widgets that Start finds by name rather than through a field.
        Make<UIButton>(r, Widgets.Numbered(8, 3, "_StatPlus_Button"));
        // Make sets no fields, so these objects can only be reached by their names.
        Make<SpriteText>(r, Widgets.Numbered(22, 13, "_DetailInfoNum_Text"));
        Make<UIPanel>(r, new[] { "6_Help_Panel" });
        Make<UIButton>(r, new[] { "5_HelpLeft_Button", "6_HelpRight_Button", "8_HelpBack_Button", "9_HelpExit_Button" });
        // Each card button carries its icon and level images, and each card slot its icon, as
        // children that Start finds by name.
        for (int i = 0; i < menu.CardIcon_Button.Length; i++)
        {
            // The loop length comes from arrays the script already holds. CardIcon_Button sets how
            // many card buttons are built, and CardIcon_Img and CardLevel_Img must be at least as
            // long. Every card button gets children with the same two names, so a lookup by name
            // has to start from its own button.
            menu.CardIcon_Button[i] = Widgets.Add<UIButton>(r, i + "_CardIcon_Button");
            menu.CardIcon_Img[i] = Widgets.Add<PackedSprite>(menu.CardIcon_Button[i].transform, "CardIcon_Img");
            menu.CardLevel_Img[i] = Widgets.Add<PackedSprite>(menu.CardIcon_Button[i].transform, "CardLevel_Img");
        }
        for (int i = 0; i < menu.SlotCardIcon_Button.Length; i++)
        {
            // SlotCardIcon_Img must be at least as long as SlotCardIcon_Button.
            menu.SlotCardIcon_Button[i] = Widgets.Add<UIButton>(r, i + "_SlotCardIcon_Button");
            menu.SlotCardIcon_Img[i] = Widgets.Add<PackedSprite>(menu.SlotCardIcon_Button[i].transform, "SlotCardIcon_Img");
        }
        // Several fields share one object name: Yes_Button, Android_Yes_Button and
        // SupportPlus_Yes_Button all use 1_Yes_Button, and the two exit fields use Exit_Button. A
        // bare-name tap in Host.Tap goes to whichever such button is shown and takes it first,
        // while a parent prefix picks a specific one.
        Widgets.Fill(menu, r, new Dictionary<string, string[]> {
            { "TopTextSelect_Button", Widgets.Numbered(7, 4, "_TopTextSelect_Button") },
            { "List_Button", Widgets.Numbered(1, 4, "_List_Button") },
            { "StatNum_Text", Widgets.Numbered(11, 3, "_StatNum_Text") },
            { "PlusImg", Widgets.Numbered(41, 3, "_PlusImg") },
            { "ActiveIcon_Img", Widgets.Numbered(0, 6, "_ActiveIcon_Img") },
            { "PassiveIcon_Img", Widgets.Numbered(6, 6, "_PassiveIcon_Img") },
            { "ActiveLevel_Text", Widgets.Numbered(12, 6, "_ActiveLevel_Text") },
            { "PassiveLevel_Text", Widgets.Numbered(18, 6, "_PassiveLevel_Text") },
            { "ActiveBling_Img", Widgets.Numbered(40, 6, "_ActiveBling_Img") },
            { "SlotIcon_Img", Widgets.Numbered(0, 5, "_SlotIcon_Img") },
            { "SkillNowInfo_Text", new[] { "10_SkillNowInfo_0_Text", "10_SkillNowInfo_1_Text", "10_SkillNowInfo_2_Text" } },
            { "SkillNextInfo_Text", new[] { "16_SkillNextInfo_0_Text", "16_SkillNextInfo_1_Text", "16_SkillNextInfo_2_Text" } },
            { "OptionList_Button", Widgets.Numbered(0, 5, "_Option_List_Button") },
            { "ActiveIcon_Button", Widgets.Numbered(24, 6, "_ActiveIcon_Button") },
            { "PassiveIcon_Button", Widgets.Numbered(30, 6, "_PassiveIcon_Button") },
            { "SlotIcon_Button", Widgets.Numbered(5, 5, "_SlotIcon_Button") },
            { "Yes_Button", new[] { "1_Yes_Button" } }, { "No_Button", new[] { "2_No_Button" } },
            { "Android_Yes_Button", new[] { "1_Yes_Button" } }, { "Android_No_Button", new[] { "2_No_Button" } },
            { "SupportPlus_Yes_Button", new[] { "1_Yes_Button" } }, { "SupportPlus_No_Button", new[] { "2_No_Button" } },
            { "Back_Button", new[] { "2_Back_Button" } }, { "Buy_Button", new[] { "3_Buy_Button" } },
            { "PowerPoint_Exit_Button", new[] { "Exit_Button" } }, { "NetPopup_Exit_Button", new[] { "Exit_Button" } },
            { "PPConfirm_Yes_Button", new[] { "1_PP_Yes_Button" } }, { "PPConfirm_No_Button", new[] { "2_PP_No_Button" } },
            { "Confirm_Button", new[] { "19_Confirm_Button" } }, { "Cancel_Button", new[] { "39_Cancel_Button" } },
            { "Costume_Button", new[] { "20_Costume_Button" } },
            { "CostumeLeft_Button", new[] { "10_CostumeLeft_Button" } }, { "CostumeRight_Button", new[] { "11_CostumeRight_Button" } },
            { "CostumeSelect_Button", new[] { "12_CostumeSelect_Button" } }, { "Upgrade_Button", new[] { "18_Upgrade_Button" } },
            { "CardIconLeft_Button", new[] { "3_CardIconLeft_Button" } }, { "CardIconRight_Button", new[] { "4_CardIconRight_Button" } },
            { "Assemble_Button", new[] { "8_Assemble_Button" } }, { "MiddleCard_Button", new[] { "12_MiddleCard_Button" } },
            { "MiddleCardPlus_Button", new[] { "17_MiddleCardPlus_Button" } },
        }, new Dictionary<string, int>());
        // Each power-point pack button shows its price in a child text.
        foreach (UIButton b in menu.List_Button) Widgets.Add<SpriteText>(b.transform, "3_PointPrice_Text");
        return root;
    }

    static void Make<T>(Transform parent, string[] names) where T : Component
    {
        // Creates one T per name under the parent and keeps no reference; an empty list creates
        // nothing.
        foreach (string n in names) Widgets.Add<T>(parent, n);
    }
}
