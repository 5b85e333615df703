using System;
using System.IO;

/// <summary>
/// A fixed number of bytes, each read and written as a ByteData record that views it in place.
/// SaveToBase64 keeps its text in base64, which FromBase64 reads back.
/// </summary>
public class ByteDatas
{
    private byte[] bytes;

    public string base64 { get; private set; }

    public ByteDatas(int length)
    {
        bytes = new byte[length];
    }

    /// <summary>
    /// Getting gives a view on byte i; setting copies the record's byte into byte i.
    /// </summary>
    public ByteData this[int i]
    {
        get { return GetByteData(i); }
        set { bytes[i] = (byte)value.Value(); }
    }

    public int Length
    {
        get { return bytes.Length; }
    }

    public ByteData GetByteData(int i)
    {
        return new ByteData(bytes, i);
    }

    public byte[] GetBytes()
    {
        return bytes;
    }

    /// <summary>
    /// Copies data in when it has exactly Length bytes, so views already handed out see it.
    /// </summary>
    public bool FromBytes(byte[] data)
    {
        if (data == null || data.Length != bytes.Length)
        {
            return false;
        }
        Buffer.BlockCopy(data, 0, bytes, 0, data.Length);
        return true;
    }

    public void SaveToBase64()
    {
        base64 = Convert.ToBase64String(bytes);
    }

    public void FromBase64(string text)
    {
        FromBytes(Convert.FromBase64String(text));
    }

    public void SaveBytesToFile(string path)
    {
        File.WriteAllBytes(path, bytes);
    }

    public void fillData(int value)
    {
        for (int i = 0; i < bytes.Length; i++)
        {
            bytes[i] = (byte)value;
        }
    }
}
