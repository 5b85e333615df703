using System.Text;

namespace IO
{
    /// <summary>
    /// Writes integers as varints: 7 bits per byte, lowest first, the high bit set on every byte but
    /// the last. A value is encoded as the unsigned bits of its own width, so a negative one takes
    /// the full width, and reading casts back to that width. A string is its UTF-8 byte count as a
    /// varint32 followed by those bytes.
    /// </summary>
    public class VarintStream : ByteStream
    {
        private void writeVarint(ulong value)
        {
            while (value >= 0x80)
            {
                WriteByte((byte)(value | 0x80));
                value >>= 7;
            }
            WriteByte((byte)value);
        }

        private ulong readVarint()
        {
            ulong value = 0;
            for (int shift = 0; ; shift += 7)
            {
                byte b = ReadByte();
                value |= (ulong)(b & 0x7f) << shift;
                if (b < 0x80)
                {
                    return value;
                }
            }
        }

        public sbyte readVarint8() { return (sbyte)readVarint(); }
        public void writeVarint8(byte value) { writeVarint(value); }
        public short readVarint16() { return (short)readVarint(); }
        public void writeVarint16(short value) { writeVarint((ushort)value); }
        public int readVarint32() { return (int)readVarint(); }
        public void writeVarint32(int value) { writeVarint((uint)value); }
        public long readVarint64() { return (long)readVarint(); }
        public void writeVarint64(long value) { writeVarint((ulong)value); }

        public string readVarintString()
        {
            return Encoding.UTF8.GetString(ReadBytes(readVarint32()));
        }

        public void writeVarintString(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            writeVarint32(bytes.Length);
            WriteBytes(bytes);
        }
    }
}
