using System;

/// <summary>
/// Keeps an obfuscated copy of a value beside its plain field: Encrypt stores the value masked in a
/// small buffer at a fresh random place, Decrypt writes the plain field back from that copy, so a
/// value poked directly into the plain field is replaced on the next read.
/// </summary>
public static class UnityMemoryProtector
{
    private const int BufferSize = 16;
    private const int MaskSize = 4;
    private static readonly Random random = new Random();

    public static void Encrypt(int value, ref byte[] buffer, ref int index)
    {
        if (buffer == null) buffer = new byte[BufferSize];
        // A new mask and a new place on every write, so the copy never sits still in memory.
        lock (random)
        {
            random.NextBytes(buffer);
            index = random.Next(MaskSize, BufferSize - 4 + 1);
        }
        byte[] plain = BitConverter.GetBytes(value);
        for (int i = 0; i < 4; i++) buffer[index + i] = (byte)(plain[i] ^ buffer[i]);
    }

    public static void Encrypt(float value, ref byte[] buffer, ref int index)
    {
        Encrypt(BitConverter.SingleToInt32Bits(value), ref buffer, ref index);
    }

    public static void Decrypt(ref int value, byte[] buffer, int index)
    {
        if (buffer == null) return;
        byte[] plain = new byte[4];
        for (int i = 0; i < 4; i++) plain[i] = (byte)(buffer[index + i] ^ buffer[i]);
        value = BitConverter.ToInt32(plain, 0);
    }

    public static void Decrypt(ref float value, byte[] buffer, int index)
    {
        if (buffer == null) return;
        int bits = 0;
        Decrypt(ref bits, buffer, index);
        value = BitConverter.Int32BitsToSingle(bits);
    }
}
