/// <summary>
/// A fixed-length int array whose every element is kept through UnityMemoryProtector, so a value
/// poked into the plain copy is replaced on the next read.
/// </summary>
public class UnityIntArrayProtector
{
    private int[] values;
    private byte[][] buffers;
    private int[] bufferIndexes;

    public UnityIntArrayProtector(int length)
    {
        values = new int[length];
        buffers = new byte[length][];
        bufferIndexes = new int[length];
        for (int i = 0; i < length; i++) this[i] = 0;
    }

    public int this[int index]
    {
        get
        {
            UnityMemoryProtector.Decrypt(ref values[index], buffers[index], bufferIndexes[index]);
            return values[index];
        }
        set
        {
            UnityMemoryProtector.Encrypt(value, ref buffers[index], ref bufferIndexes[index]);
            values[index] = value;
        }
    }
}
