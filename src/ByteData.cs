/// <summary>
/// A bit-flag view on one byte (index) of a byte array that may be shared with other views. Bits
/// count from 0, the lowest; a bit field is given by its lowest bit and its width in bits.
/// </summary>
public class ByteData
{
    private byte[] bytes;
    private int index;

    public ByteData(byte[] bytes, int index)
    {
        this.bytes = bytes;
        this.index = index;
    }

    public void SetBytes(byte[] bytes)
    {
        this.bytes = bytes;
    }

    public void SetIndex(int index)
    {
        this.index = index;
    }

    public bool Test(int bit)
    {
        return (bytes[index] & (1 << bit)) != 0;
    }

    public void And(int mask)
    {
        bytes[index] &= (byte)mask;
    }

    public void Or(int mask)
    {
        bytes[index] |= (byte)mask;
    }

    public void Set(int value)
    {
        bytes[index] = (byte)value;
    }

    /// <summary>
    /// Writes the low len bits of value into bits start..start+len-1 and leaves the others.
    /// </summary>
    public void Set(int start, int len, int value)
    {
        int mask = ((1 << len) - 1) << start;
        bytes[index] = (byte)((bytes[index] & ~mask) | ((value << start) & mask));
    }

    public int Value()
    {
        return bytes[index];
    }

    public int Value(int start, int len)
    {
        return (bytes[index] >> start) & ((1 << len) - 1);
    }
}
