using UnityEngine;
using System;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// The client of the game server's power-point check, on Script_Net. send_PP sends
/// [int length][the device id, UTF-8][int local points]; the server answers [int points it holds].
/// Ints are 4 bytes, big-endian.
/// </summary>
public class Net : MonoBehaviour {
	/// <summary>
	/// The fixed address the game names for its server; Connect goes to AManager.getServerHost() instead.
	/// </summary>
	public const string SERVER_ADDRESS = "203.0.113.10";
	
	Socket mySocket;
	
	public bool Connect(string host, int port)
	{
		if(host == SERVER_ADDRESS) host = AManager.instance.getServerHost();
		try
		{
			mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			mySocket.Connect(host, port);
			return true;
		}
		catch(SocketException e)
		{
			Debug.Log("Net connect error=" + e.Message);
			return false;
		}
	}
	
	public int isConnect()
	{
		return mySocket != null && mySocket.Connected ? 1 : 0;
	}
	
	public bool send_PP(int powerPoint)
	{
		byte[] uID = Encoding.UTF8.GetBytes(AManager.instance.uID_Device ?? "");
		byte[] data = new byte[4 + uID.Length + 4];
		writeInt(data, 0, uID.Length);
		Array.Copy(uID, 0, data, 4, uID.Length);
		writeInt(data, 4 + uID.Length, powerPoint);
		try
		{
			mySocket.Send(data);
			return true;
		}
		catch(SocketException e)
		{
			Debug.Log("Net send error=" + e.Message);
			return false;
		}
	}
	
	/// <summary>
	/// The server's answer once all of it has arrived, else null; never waits.
	/// </summary>
	public byte[] get_ReceiveData()
	{
		if(isConnect() == 0 || mySocket.Available < 4) return null;
		byte[] data = new byte[4];
		mySocket.Receive(data);
		return data;
	}
	
	public static int readInt(byte[] data, int offset)
	{
		return data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3];
	}
	
	static void writeInt(byte[] data, int offset, int value)
	{
		data[offset] = (byte)(value >> 24);
		data[offset + 1] = (byte)(value >> 16);
		data[offset + 2] = (byte)(value >> 8);
		data[offset + 3] = (byte)value;
	}
	
	public void Shutdown(string reason)
	{
		Debug.Log("Net shutdown: " + reason);
		try { mySocket.Shutdown(SocketShutdown.Both); }
		catch(SocketException) { }
		mySocket.Close();
	}
}
