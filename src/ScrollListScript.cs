using UnityEngine;

/*
===========================
Reference
===========================
The scroll list has a number of functions:

- ScrollListSetting() // Set the value changed callback and the orientation of the scroll list.

- ListItemCount() // Return the number of items in the scroll list.

- RemoveItem // Remove an item from the scroll list at the specific index.

- ClearList // Clear the entire list and remove all items. If the 'destroy' parameter is true then it makes IUIListObjects destroy themselves.

- ScollPos // Scroll position, this is normalized meaning it ranges from [0,1] regardless of the size of the scroll list.

- TouchScroll // Set to true to enable touch screen scrolling, set to false to disable it.
*/

public class ScrollListScript : MonoBehaviour
{
	/// <summary>
	/// Wraps one UIScrollList. ScrollListSetting must be called before the first input, or else
	/// MY_Delegate is null.
	/// </summary>
	UIScrollList MY_Object;
	EZValueChangedDelegate MY_Delegate;
	
	void Start()
	{
		MY_Object=GetComponent(typeof(UIScrollList)) as UIScrollList;
		MY_Object.SetValueChangedDelegate(ScrollListInputDelegate);
	}
	
	void ScrollListInputDelegate(IUIObject obj)
	{
		MY_Delegate(obj);
	}
	
	public void ScrollListSetting(string Orientation,EZValueChangedDelegate del)
	{
		if(Orientation.Equals("H"))
			MY_Object.orientation=UIScrollList.ORIENTATION.HORIZONTAL;
		else if(Orientation.Equals("V"))
			MY_Object.orientation=UIScrollList.ORIENTATION.VERTICAL;
		
		MY_Delegate=del;
	}
	
	public int ListItemCount()
	{
		return MY_Object.Count;
	}
	
	public void RemoveItem(int index)
	{
		MY_Object.RemoveItem(index, true);
	}
	
	public void ClearList(bool destroy)
	{
		MY_Object.ClearList(destroy);
		// The scroll position is reset to the top, because it is normalized to 0 to 1 and an old
		// value would not apply to the new content.
		MY_Object.ScrollPosition=0;
	}
	
	public float ScollPos
	{
		get{return MY_Object.ScrollPosition;}
		set{MY_Object.ScrollPosition=value;}
	}
	
	public bool TouchScroll
	{
		get{return MY_Object.touchScroll;}
		set{MY_Object.touchScroll=value;}
	}
	
	public bool IsScrolling
	{
		get{return MY_Object.isScrolling;}
	}
	
	public bool AutoScrolling
	{
		get{return MY_Object.autoScrolling;}
	}
	
	public void CreateItem(GameObject go,int Index)
	{
		MY_Object.CreateItem(go).Index=Index;
	}
	
	public void CreateItem(GameObject go,int Index,int PlayAnim)
	{
		CreateItem(go,Index);
		
		// The item is looked up by the Index just given, which assumes list position and Index are
		// the same.
		UIListItem tempUIList = MY_Object.GetItem(Index) as UIListItem;
		
        // If the item is inactive, its sprite is switched on for a moment so the animation can
        // start, then switched off again.
        if(!tempUIList.gameObject.active) {
        	tempUIList.addSprite[0].gameObject.active=true;
            tempUIList.addSprite[0].PlayAnim(PlayAnim);
			tempUIList.addSprite[0].gameObject.active=false;
        }else {
			tempUIList.addSprite[0].PlayAnim(PlayAnim);
		}

	}

}
