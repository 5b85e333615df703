using System.Collections.Generic;

/// <summary>
/// A growing list of ByteDatas, each of the size given to the constructor.
/// </summary>
public class ByteDatasList
{
    private int size;
    private List<ByteDatas> list = new List<ByteDatas>();

    public ByteDatasList(int size)
    {
        this.size = size;
    }

    public ByteDatas this[int i]
    {
        get { return list[i]; }
    }

    public int Length
    {
        get { return list.Count; }
    }

    public ByteDatas GetByteDatas(int i)
    {
        return list[i];
    }

    /// <summary>
    /// Appends a new ByteDatas and returns its index.
    /// </summary>
    public int newByteDatas()
    {
        list.Add(new ByteDatas(size));
        return list.Count - 1;
    }
}
