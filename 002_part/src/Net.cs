using UnityEngine;

/// <summary>
/// The client of the game server's power-point check, on Script_Net.
/// </summary>
public class Net : MonoBehaviour {
	public bool Connect(string host, int port) { return false; }
	public int isConnect() { return 0; }
	public bool send_PP(int powerPoint) { return false; }
	public byte[] get_ReceiveData() { return null; }
	public static int readInt(byte[] data, int offset) { return 0; }
	public void Shutdown(string reason) { }
}
