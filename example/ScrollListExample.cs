using UnityEngine;

/// <summary>
/// The host's ScrollList example, the caller ScrollListScript has nowhere in this code: a UIScrollList
/// with ScrollListScript on "ScrollList"; on Start this sets it vertical with a delegate that prints
/// the chosen item and adds the items Item0..Item2, which `tap Item1` chooses.
/// </summary>
public class ScrollListExample : MonoBehaviour
{
    public GameObject itemPrefab;

    public static void Build()
    {
        GameObject go = Widgets.Child(null, "ScrollList");
        go.AddComponent<UIScrollList>();
        go.AddComponent<ScrollListScript>();
        // After ScrollListScript, so that its Start has found the list first.
        ScrollListExample example = go.AddComponent<ScrollListExample>();
        using (Engine.PrefabScope()) example.itemPrefab = Widgets.Add<UIListItem>(null, "Item").gameObject;
    }

    void Start()
    {
        ScrollListScript script = GetComponent<ScrollListScript>();
        script.ScrollListSetting("V", Chosen);
        for (int i = 0; i < 3; i++)
        {
            script.CreateItem(itemPrefab, i);
            GetComponent<UIScrollList>().GetItem(i).gameObject.name = "Item" + i;
        }
        Debug.Log("ScrollList: " + script.ListItemCount() + " items");
    }

    void Chosen(IUIObject obj)
    {
        UIListItem item = ((UIScrollList)obj).SelectedItem;
        Debug.Log("chosen: " + item.name + " (index " + item.Index + ")");
    }
}
