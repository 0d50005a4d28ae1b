using UnityEngine;

/// <summary>
/// A breakable item box: attacks wear its BoxHP down, and when it breaks it may leave one of its
/// ItemPrefab (an "Item" the hero picks up) where it stood, ItemRate times in a hundred.
/// </summary>
public class BoxMoveCS : MonoBehaviour {
	public int BoxHP = 20;
	public int ItemRate = 100;
	public GameObject[] ItemPrefab;

	public void setHit(Transform attacker, int damage)
	{
		if(BoxHP <= 0)
			return;
		BoxHP -= damage;
		if(BoxHP > 0)
			return;

		// Range(0, 100) gives 0 to 99, so a rate of 100 always leaves an item and 0 never does.
		if(ItemPrefab.Length > 0 && Random.Range(0, 100) < ItemRate)
		{
			GameObject item = ItemPrefab[Random.Range(0, ItemPrefab.Length)];
			Instantiate(item, transform.position, Quaternion.identity);
		}
		Destroy(gameObject);
	}
}
