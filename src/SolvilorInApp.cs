/*
 * Declares entry points of the native "bill" purchase library and forwards a purchase result
 * string to the callback given with the latest Purchase call.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Runtime;

public class SolvilorInApp : MonoBehaviour
{
    [DllImport("bill", EntryPoint = "InitPurchase")]
    public static extern void InitPurchase(int market, bool DEBUG);

    [DllImport("bill", EntryPoint = "Purchase")]
    public static extern void Purchase(string AppId, string PID);

    [DllImport("bill", EntryPoint = "GetResult")]
    public static extern int GetResult();

    [DllImport("bill", EntryPoint = "GetReceipt")]
    public static extern string GetReceipt();

    [DllImport("bill", EntryPoint = "GetProductName")]
    public static extern string GetProductName();

    [DllImport("bill", EntryPoint = "GetResultMsg")]
    public static extern string GetResultMsg();

    [DllImport("bill", EntryPoint = "GetResultReceipt")]
    public static extern int GetResultReceipt();

    /// <summary>
    /// Static, so it is shared by all instances; each callback Purchase overwrites it, so only the
    /// latest caller is notified.
    /// </summary>
    public static Del AndroidInappDelegate;

    public static void Purchase(string AppId, string PID, Del functionName)
    {
        AndroidInappDelegate = functionName;
        Purchase(AppId, PID);
    }

    public void InAppResult(string message)
    {
        Debug.Log("Result : " + message);
        // Throws NullReferenceException if no callback Purchase has run yet.
        AndroidInappDelegate(message);
    }
}
