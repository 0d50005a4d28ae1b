/*
 * Checks single pieces of the game outside the stage flow: the logo splash, the value protectors
 * on save and hero data, the scroll-list wrapper, the purchase bridge, the texture-cycling effect
 * and the bundle-reading test scene. Tests that need frames or scenes run inside a Run, while the
 * protector and purchase tests call the classes directly.
 */
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

public class FoundationTests
{
    [Fact]
    public void LogoSplashEndsByRemovingItsObject()
    {
        using (Run run = new Run())
        {
            Assert.True(run.Host.Load("Logo"));
            run.Host.Seconds(4f);
            // The last letter has reached 349 (drawn at 349 - 89) and the mark has turned to 0.
            Assert.Contains(GUI.Draws, d => d.StartsWith("[draw] logo_7 ") && d.Contains("a=1.00"));
            Assert.Contains(GUI.Draws, d => d.StartsWith("[draw] logo_mark ") && d.Contains("rot=0.0") && d.Contains("a=0.90"));
            Assert.NotNull(GameObject.Find("Logo"));
            run.Host.Seconds(3f);
            // Within seven more seconds, the splash destroys its own Logo object.
            Assert.Null(GameObject.Find("Logo"));
        }
    }

    [Fact]
    public void ProtectedValuesReadBackAndUndoAPoke()
    {
        _GameSaveClass save = new _GameSaveClass();
        save.PowerPoint = 1234;
        // Writing the private _powerPoint field directly leaves the property returning 1234, so
        // the property does not read that field alone.
        typeof(_GameSaveClass).GetField("_powerPoint", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(save, 999999);
        Assert.Equal(1234, save.PowerPoint);

        _HeroClass hero = new _HeroClass();
        hero.Health = 512.5f;
        hero.MainStat[2] = 17;
        // "values" is the plain array inside UnityIntArrayProtector. Changing it leaves the
        // indexer returning 17, and Health and the default Level of 1 are untouched.
        object plain = typeof(UnityIntArrayProtector).GetField("values", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hero.MainStat);
        ((int[])plain)[2] = 99;
        Assert.Equal(17, hero.MainStat[2]);
        Assert.Equal(512.5f, hero.Health);
        Assert.Equal(1, hero.Level);
    }

    [Fact]
    public void ScrollListHandsChangesOnAndClearResetsPosition()
    {
        using (Run run = new Run())
        {
            GameObject listObject = new GameObject("List");
            UIScrollList list = listObject.AddComponent<UIScrollList>();
            ScrollListScript script = listObject.AddComponent<ScrollListScript>();
            GameObject itemPrefab;
            // The item is built inside Engine.PrefabScope so that it serves as the template
            // CreateItem copies.
            using (Engine.PrefabScope())
            {
                itemPrefab = new GameObject("Item");
                itemPrefab.AddComponent<UIListItem>();
            }
            run.Host.Frames(1);
            IUIObject changed = null;
            // "H" sets horizontal orientation. The delegate receives the list whenever one of its
            // items is tapped.
            script.ScrollListSetting("H", o => changed = o);
            script.CreateItem(itemPrefab, 0);
            script.CreateItem(itemPrefab, 1);
            Assert.Equal(UIScrollList.ORIENTATION.HORIZONTAL, list.orientation);
            Assert.Equal(2, script.ListItemCount());
            list.GetItem(1).Tap();
            Assert.Same(list, changed);
            script.ScollPos = 0.6f;
            // ClearList(true) removes every item and sets ScollPos back to 0 from 0.6.
            script.ClearList(true);
            Assert.Equal(0f, script.ScollPos);
            Assert.Equal(0, script.ListItemCount());
        }
    }

    [DllImport("bill")] static extern void bill_SetPaid(int paid);

    [Fact]
    public void PurchaseAnswersUnpaidAndHandsTheResultToTheDelegate()
    {
        // With paid set to 0 the native side answers unpaid. GetResultReceipt then gives 3, and
        // feeding the result message to InAppResult makes the callback receive "Purchase Failure".
        bill_SetPaid(0);
        string received = null;
        SolvilorInApp.InitPurchase(1, false);
        SolvilorInApp.Purchase("app", "pp_100", m => received = m);
        Assert.Equal(3, SolvilorInApp.GetResultReceipt());
        GameObject go = new GameObject("InApp");
        go.AddComponent<SolvilorInApp>().InAppResult(SolvilorInApp.GetResultMsg());
        Assert.Equal("Purchase Failure", received);
    }

    [Fact]
    public void EffectRotateCyclesItsTextures()
    {
        using (Run run = new Run())
        {
            GameObject go = new GameObject("Effect");
            go.AddComponent<MeshRenderer>();
            EffectRotateCS rotate = go.AddComponent<EffectRotateCS>();
            Texture[] tex = { new Texture2D(1, 1) { name = "a" }, new Texture2D(1, 1) { name = "b" }, new Texture2D(1, 1) { name = "c" } };
            rotate.tex = tex;
            // Textures change every 0.1 seconds over 40 frames. The first texture read is b, so
            // the sequence runs b, c, a and repeats.
            rotate.nextTime = 0.1f;
            string seen = "";
            for (int i = 0; i < 40; i++)
            {
                run.Host.Frames(1);
                Texture t = go.renderer.material.GetTexture("_MainTex");
                // Only changes are appended, so a texture that stays on for several frames is
                // recorded once.
                if (t != null && !seen.EndsWith(t.name)) seen += t.name;
            }
            Assert.StartsWith("bcabca", seen);
        }
    }

    [Fact]
    public void TestSceneAsksForTheStageAfterReadingTheBundle()
    {
        using (Run run = new Run())
        {
            string bundles = Path.Combine(run.Dir, "AssetBundles");
            Directory.CreateDirectory(bundles);
            // The bundle is a zip file holding a JLA_1_1.txt entry. After reading it, TestScene
            // asks for the stage of that name, which is then loaded.
            using (ZipArchive zip = ZipFile.Open(Path.Combine(bundles, "TestScene.unity3d"), ZipArchiveMode.Create))
                using (StreamWriter w = new StreamWriter(zip.CreateEntry("JLA_1_1.txt").Open())) w.Write("scene");
            Assert.True(run.Host.Load("TestScene"));
            run.Host.Frames(2);
            Assert.Contains("loadScene", run.Output.ToString());
            Assert.Equal("JLA_1_1", Application.loadedLevelName);
        }
    }
}
