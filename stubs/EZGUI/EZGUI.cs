// Replacement of the EZGUI toolkit's classes (AnBSoft EZGUI / SpriteManager 2) that the game
// scripts call: state and delegates only, no drawing. A touch is what the host does by calling
// UIButton.Tap(); panel transitions finish at once.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Called by a control when it is used; the control passes itself.</summary>
public delegate void EZValueChangedDelegate(IUIObject obj);

/// <summary>A control that can be handed to an EZValueChangedDelegate.</summary>
public interface IUIObject
{
    GameObject gameObject { get; }
}

/// <summary>A 3D rectangle, here only the Rect it was built from (z = 0).</summary>
public struct Rect3D
{
    public Rect rect;
    public Rect3D(Rect r) { rect = r; }
}

/// <summary>Shared by sprites and text: every one has a MeshRenderer, as in EZGUI.</summary>
static class EZRenderer
{
    public static Renderer Get(GameObject go)
    {
        Renderer r = go.GetComponent<Renderer>();
        if (r == null) r = go.AddComponent<MeshRenderer>();
        return r;
    }
}

/// <summary>Base of every sprite: size, colour, UVs, clipping and hidden state.</summary>
public class SpriteRoot : MonoBehaviour
{
    public float width, height;
    public Color color = Color.white;
    public Rect uvRect = new Rect(0, 0, 1, 1);
    public Rect3D clippingRect;
    public bool clipped;
    public bool m_hidden;

    protected void Awake() { EZRenderer.Get(gameObject); }

    /// <summary>The sprite's MeshRenderer; one is added if the object has none.</summary>
    public new Renderer renderer { get { return EZRenderer.Get(gameObject); } }

    public Rect3D ClippingRect
    {
        get { return clippingRect; }
        set { clippingRect = value; clipped = true; }
    }

    public void SetColor(Color c) { color = c; }
    public void SetSize(float w, float h) { width = w; height = h; }
    public Rect GetUVs() { return uvRect; }
    public void SetUVs(Rect uv) { uvRect = uv; }

    /// <summary>Hiding switches the renderer off, showing switches it on.</summary>
    public void Hide(bool tf)
    {
        m_hidden = tf;
        renderer.enabled = !tf;
    }
    public bool IsHidden() { return m_hidden; }
}

/// <summary>Base of the animated sprites.</summary>
public class AutoSpriteBase : SpriteRoot
{
    /// <summary>Index of the last animation played; -1 before any.</summary>
    public int curAnimIndex = -1;

    public void PlayAnim(int index) { curAnimIndex = index; }
}

public class PackedSprite : AutoSpriteBase { }

/// <summary>A sprite showing one part of its material's texture.</summary>
public class SimpleSprite : SpriteRoot
{
    public Vector2 lowerLeftPixel, pixelDimensions;

    public void Setup(float w, float h, Vector2 lowerleftPixel, Vector2 pixeldimensions)
    {
        width = w;
        height = h;
        lowerLeftPixel = lowerleftPixel;
        pixelDimensions = pixeldimensions;
    }
}

/// <summary>A text mesh.</summary>
public class SpriteText : MonoBehaviour
{
    public string text = "";
    public Rect3D clippingRect;
    public bool clipped;

    protected void Awake() { EZRenderer.Get(gameObject); }

    public new Renderer renderer { get { return EZRenderer.Get(gameObject); } }

    public string Text
    {
        get { return text; }
        set { text = value ?? ""; }
    }

    public Rect3D ClippingRect
    {
        get { return clippingRect; }
        set { clippingRect = value; clipped = true; }
    }

    /// <summary>Lines of the text as it breaks on '\n' (no word wrap); 0 for no text.</summary>
    public int GetDisplayLineCount()
    {
        return text.Length == 0 ? 0 : text.Split('\n').Length;
    }
}

/// <summary>A button: a sprite that calls its delegate when tapped.</summary>
public class UIButton : AutoSpriteBase, IUIObject
{
    EZValueChangedDelegate changeDelegate;

    public void SetValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate = del; }

    /// <summary>
    /// What EZGUI does on a touch: the delegate gets the button. A button that is inactive or
    /// hidden cannot be touched; then nothing happens and false is returned.
    /// </summary>
    public virtual bool Tap()
    {
        if (!gameObject.activeInHierarchy || m_hidden) return false;
        if (changeDelegate != null) changeDelegate(this);
        return true;
    }
}

/// <summary>An item of a UIScrollList.</summary>
public class UIListItem : UIButton
{
    public int Index;
    public PackedSprite[] addSprite = new PackedSprite[0];
    internal UIScrollList list;

    /// <summary>As a button, then the list selects this item and calls its delegate.</summary>
    public override bool Tap()
    {
        if (!base.Tap()) return false;
        if (list != null) list.Select(this);
        return true;
    }
}

/// <summary>A list of items; no layout or scrolling motion.</summary>
public class UIScrollList : MonoBehaviour, IUIObject
{
    public enum ORIENTATION { HORIZONTAL, VERTICAL }

    public ORIENTATION orientation;
    public bool touchScroll = true;
    public bool isScrolling, autoScrolling;
    public float scrollPosition;
    public UIListItem SelectedItem;
    readonly List<UIListItem> items = new List<UIListItem>();
    EZValueChangedDelegate changeDelegate;

    public int Count { get { return items.Count; } }

    /// <summary>Normalized, 0 to 1.</summary>
    public float ScrollPosition
    {
        get { return scrollPosition; }
        set { scrollPosition = Mathf.Clamp01(value); }
    }

    public void SetValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate = del; }

    /// <summary>Instantiates the prefab as a child and appends its UIListItem (null if it has none).</summary>
    public UIListItem CreateItem(GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        go.transform.parent = transform;
        UIListItem item = go.GetComponent<UIListItem>();
        if (item == null) return null;
        item.list = this;
        item.Index = items.Count;
        items.Add(item);
        return item;
    }

    /// <summary>The item at a list position.</summary>
    public UIListItem GetItem(int index) { return items[index]; }

    public void RemoveItem(int index, bool destroy)
    {
        UIListItem item = items[index];
        items.RemoveAt(index);
        for (int i = index; i < items.Count; i++) items[i].Index = i;
        Drop(item, destroy);
    }

    public void ClearList(bool destroy)
    {
        foreach (UIListItem item in items) Drop(item, destroy);
        items.Clear();
    }

    void Drop(UIListItem item, bool destroy)
    {
        item.list = null;
        if (item == SelectedItem) SelectedItem = null;
        if (destroy) Object.Destroy(item.gameObject);
    }

    internal void Select(UIListItem item)
    {
        SelectedItem = item;
        if (changeDelegate != null) changeDelegate(this);
    }
}

/// <summary>A panel; BringIn shows it and Dismiss hides it at once.</summary>
public class UIPanel : MonoBehaviour
{
    /// <summary>Whether the panel is on screen; a panel starts as the scene placed it.</summary>
    public bool shown = true;
    /// <summary>As in EZGUI: when set, Dismiss deactivates the panel's tree and BringIn activates it.</summary>
    public bool deactivateAllOnDismiss;

    public void BringIn()
    {
        shown = true;
        if (deactivateAllOnDismiss) gameObject.SetActiveRecursively(true);
    }

    public void Dismiss()
    {
        shown = false;
        if (deactivateAllOnDismiss) gameObject.SetActiveRecursively(false);
    }
}

/// <summary>Shows one panel at a time.</summary>
public class UIPanelManager : MonoBehaviour
{
    public UIPanel CurrentPanel { get; private set; }

    /// <summary>Dismisses the current panel (if another) and brings in this one.</summary>
    public void BringIn(UIPanel panel)
    {
        if (CurrentPanel != null && CurrentPanel != panel) CurrentPanel.Dismiss();
        CurrentPanel = panel;
        panel.BringIn();
    }

    /// <summary>Dismisses the current panel; then there is none.</summary>
    public void Dismiss()
    {
        if (CurrentPanel != null) CurrentPanel.Dismiss();
        CurrentPanel = null;
    }
}
