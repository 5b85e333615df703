using System.Collections.Generic;

namespace IO
{
    /// <summary>
    /// A growable byte buffer: writes append at its end, reads go forward from its start, so what
    /// was written can be read back in the same order. Reading past the end throws.
    /// </summary>
    public class ByteStream
    {
        private List<byte> buffer = new List<byte>();
        private int position;

        public void WriteByte(byte value)
        {
            buffer.Add(value);
        }

        public void WriteBytes(byte[] values)
        {
            buffer.AddRange(values);
        }

        public byte ReadByte()
        {
            return buffer[position++];
        }

        public byte[] ReadBytes(int count)
        {
            byte[] values = buffer.GetRange(position, count).ToArray();
            position += count;
            return values;
        }
    }
}
