/// <summary>
/// Bit set for 0 to 65535 in 1024 longs: no &gt;&gt; 6 picks the long and no &amp; 63 the bit, so
/// 70 is bit 6 of element 1.
/// </summary>
public class FilterSet
{
    private long[] elements;

    public FilterSet()
    {
        elements = new long[1024]; 
    }

    public bool contains(int no)
    {
        return (elements[no >> 6] & (1L << (no & 0x3f))) != 0L;
    }

    public void add(int no)
    {
        elements[no >> 6] |= (1L << (no & 0x3f));
    }

    public void remove(int no)
    {
        elements[no >> 6] &= ~(1L << (no & 0x3f));
    }

}
