// Stand-in for the LZ4Sharp compressor and decompressor classes that src/LZ4Sharp builds on, over
// K4os.Compression.LZ4. Every overload works on bare LZ4 blocks, with nothing before them: Compress(byte[])
// gives the block alone, and Decompress(byte[]) finds the output size itself. The 32- and 64-bit classes
// are the same code.
using System;
using System.IO;
using K4os.Compression.LZ4;

namespace LZ4Sharp
{
    public interface ILZ4Compressor
    {
        byte[] Compress(byte[] source);
        int CalculateMaxCompressedLength(int uncompressedLength);
        int Compress(byte[] source, byte[] dest);
        int Compress(byte[] source, int srcOffset, int count, byte[] dest, int dstOffset);
    }

    public interface ILZ4Decompressor
    {
        int DecompressKnownSize(byte[] compressed, byte[] decompressed);
        int DecompressKnownSize(byte[] compressed, byte[] decompressedBuffer, int decompressedSize);
        unsafe int DecompressKnownSize(byte* compressed, byte* decompressedBuffer, int decompressedSize);
        byte[] Decompress(byte[] compressed);
        int Decompress(byte[] compressed, byte[] decompressedBuffer);
        int Decompress(byte[] compressedBuffer, byte[] decompressedBuffer, int compressedSize);
        unsafe int Decompress(byte* compressedBuffer, byte* decompressedBuffer, int compressedSize, int maxDecompressedSize);
    }

    public class LZ4Compressor32 : ILZ4Compressor
    {
        public byte[] Compress(byte[] source)
        {
            byte[] dest = new byte[CalculateMaxCompressedLength(source.Length)];
            Array.Resize(ref dest, Compress(source, dest));
            return dest;
        }

        public int CalculateMaxCompressedLength(int uncompressedLength) { return LZ4Codec.MaximumOutputSize(uncompressedLength); }

        public int Compress(byte[] source, byte[] dest) { return Compress(source, 0, source.Length, dest, 0); }

        public int Compress(byte[] source, int srcOffset, int count, byte[] dest, int dstOffset)
        {
            return LZ4Decompressor32.Check(LZ4Codec.Encode(source, srcOffset, count, dest, dstOffset, dest.Length - dstOffset));
        }
    }

    public class LZ4Compressor64 : LZ4Compressor32 { }

    /// <summary>Every overload gives the number of bytes written to the output, and throws on a broken block.</summary>
    public class LZ4Decompressor32 : ILZ4Decompressor
    {
        internal static int Check(int n)
        {
            if (n < 0) throw new InvalidDataException("LZ4 block is corrupt or the output buffer is too small");
            return n;
        }

        // The known-size overloads stop once decompressedSize bytes are out, so the block may be followed by
        // anything; the pointer one takes the worst-case block length for that size as its bound.
        public int DecompressKnownSize(byte[] compressed, byte[] decompressed) { return DecompressKnownSize(compressed, decompressed, decompressed.Length); }

        public int DecompressKnownSize(byte[] compressed, byte[] decompressedBuffer, int decompressedSize)
        {
            return Check(LZ4Codec.PartialDecode(compressed, new Span<byte>(decompressedBuffer, 0, decompressedSize)));
        }

        public unsafe int DecompressKnownSize(byte* compressed, byte* decompressedBuffer, int decompressedSize)
        {
            return Check(LZ4Codec.PartialDecode(compressed, LZ4Codec.MaximumOutputSize(decompressedSize), decompressedBuffer, decompressedSize));
        }

        public byte[] Decompress(byte[] compressed)
        {
            // The buffer doubles until the block decodes, up to LZ4's largest ratio of 255 to 1.
            int max = compressed.Length * 255 + 16;
            for (int size = Math.Min(compressed.Length * 4 + 16, max); ; size = Math.Min(size * 2, max))
            {
                byte[] result = new byte[size];
                int n = LZ4Codec.Decode(compressed, 0, compressed.Length, result, 0, size);
                if (n < 0 && size < max) continue;
                Array.Resize(ref result, Check(n));
                return result;
            }
        }

        public int Decompress(byte[] compressed, byte[] decompressedBuffer) { return Decompress(compressed, decompressedBuffer, compressed.Length); }

        public int Decompress(byte[] compressedBuffer, byte[] decompressedBuffer, int compressedSize)
        {
            return Check(LZ4Codec.Decode(compressedBuffer, 0, compressedSize, decompressedBuffer, 0, decompressedBuffer.Length));
        }

        public unsafe int Decompress(byte* compressedBuffer, byte* decompressedBuffer, int compressedSize, int maxDecompressedSize)
        {
            return Check(LZ4Codec.Decode(compressedBuffer, compressedSize, decompressedBuffer, maxDecompressedSize));
        }
    }

    public class LZ4Decompressor64 : LZ4Decompressor32 { }
}
