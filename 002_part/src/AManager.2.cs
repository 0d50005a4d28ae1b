using UnityEngine;
using System.Collections;

/// <summary>
/// Buying power points and reporting spending to the game server.
/// </summary>
public partial class AManager : MonoBehaviour
{
	public int PORT_LOGIN = 9100;
	public int IndicatorMarketCode;
	public int[] PowerPointBuy = { 100, 300, 600, 1200 };
	public int PurchaceNumber;
	public bool isPurchace, isPurchaceError, isPurchaceCancel, isReceipt, isReceiptError;
	public float ReceiptStartTime;
	public string getPurchaseText(int index) { return ""; }
	public void Anidroid_setPurchase(int index) { }
	public IEnumerator setWWWPPPoint(int index) { yield break; }
	public IEnumerator setWWWCostume(int heroIndex, int costumeIndex) { yield break; }
	public IEnumerator setWWWSCard(int cardIndex, int level) { yield break; }
}
