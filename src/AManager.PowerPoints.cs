using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Buying power points and reporting spending to the game server.
/// </summary>
public partial class AManager : MonoBehaviour
{
	// The game server: the power-point check (Net) on PORT_LOGIN, the WWW reports on PORT_WEB.
	public int PORT_LOGIN = 9100;
	public int PORT_WEB = 8090;
	
	/// <summary>
	/// The store this build is for: 1 the store whose billing plug-in SolvilorInApp wraps (its
	/// receipt is read in PlayUIMainScript state 101); 4 reports a purchase through
	/// googlePurchaseNum; in Korean, 3 and 4 show prices without VAT, the others with VAT.
	/// </summary>
	public int IndicatorMarketCode = 1;
	
	/// <summary>
	/// Points of each power-point pack, in the order of the list buttons. Placeholder values.
	/// </summary>
	public int[] PowerPointBuy = { 100, 300, 600, 1200 };
	/// <summary>
	/// The store's product id of each pack, and the prices shown: dollars, and won with and without
	/// VAT. Placeholder values.
	/// </summary>
	public string[] PurchaseProductID = { "pp_100", "pp_300", "pp_600", "pp_1200" };
	public string PurchaseAppID = "game.app";
	string[] PurchasePriceDollar = { "0.99", "2.99", "4.99", "9.99" };
	string[] PurchasePriceWon = { "1,100원", "3,300원", "5,500원", "11,000원" };
	string[] PurchasePriceWonNoVAT = { "1,000원", "3,000원", "5,000원", "10,000원" };
	
	// The pack being bought, and what the purchase has come to: isPurchace once the store was
	// asked, then the menu reads the receipt (or isPurchaceError / isPurchaceCancel).
	public int PurchaceNumber;
	public bool isPurchace, isPurchaceError, isPurchaceCancel, isReceipt, isReceiptError;
	public float ReceiptStartTime;
	
	void Start()
	{
		if(IndicatorMarketCode == 1) SolvilorInApp.InitPurchase(IndicatorMarketCode, isTestReceipt);
	}
	
	/// <summary>
	/// Where the game server runs: GAME_SERVER_HOST, default this machine.
	/// </summary>
	public string getServerHost()
	{
		return Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1";
	}
	
	/// <summary>
	/// The price of pack index as the menu shows it: dollars in English; in Korean won, without VAT
	/// on markets 3 and 4 (the menu says "부가세별도" there), else with VAT ("부가세포함").
	/// </summary>
	public string getPurchaseText(int index)
	{
		if(KoreaCheck == 0) return PurchasePriceDollar[index];
		if(IndicatorMarketCode == 3 || IndicatorMarketCode == 4) return PurchasePriceWonNoVAT[index];
		return PurchasePriceWon[index];
	}
	
	/// <summary>
	/// Asks the store to sell pack index; the menu then waits for the result.
	/// </summary>
	public void Anidroid_setPurchase(int index)
	{
		if(IndicatorMarketCode == 1)
		{
			SolvilorInApp.Purchase(PurchaseAppID, PurchaseProductID[index]);
			ReceiptStartTime = Time.time;
			isPurchace = true;
		}
	}
	
	string getServerURL(string report)
	{
		return "http://" + getServerHost() + ":" + PORT_WEB + "/" + report + "?uid=" + Uri.EscapeDataString(uID_Device ?? "") + "&pp=" + GameSaveClass.PowerPoint;
	}
	
	IEnumerator sendWWW(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if(www.error != null) Debug.Log("WWW error=" + www.error + " " + url);
		else Debug.Log("WWW " + url + " => " + www.text);
	}
	
	/// <summary>
	/// Tells the server that pack index was bought (its points are already added here).
	/// </summary>
	public IEnumerator setWWWPPPoint(int index)
	{
		return sendWWW(getServerURL("setPPPoint") + "&pack=" + index);
	}
	
	/// <summary>
	/// Tells the server that the hero's costume was bought (its price is already taken off here).
	/// </summary>
	public IEnumerator setWWWCostume(int heroIndex, int costumeIndex)
	{
		return sendWWW(getServerURL("setCostume") + "&hero=" + heroIndex + "&costume=" + costumeIndex);
	}
	
	/// <summary>
	/// Tells the server that a card was hired (level 0) or levelled up from level (the price is
	/// already taken off here).
	/// </summary>
	public IEnumerator setWWWSCard(int cardIndex, int level)
	{
		return sendWWW(getServerURL("setSCard") + "&card=" + cardIndex + "&level=" + level);
	}
}
