/*
 * Static helpers for LZ4 compression and decompression. Each call creates a new compressor or
 * decompressor through LZ4CompressorFactory or LZ4DecompressorFactory, so no state is shared
 * between calls. That costs one allocation per call and leaves the word-size choice to the
 * factory. The overloads differ only in whether they take whole arrays, offsets and counts, known
 * output sizes or raw pointers. Callers choose the overload that matches the buffer layout they
 * already have.
 */
namespace LZ4Sharp
{
    public static class LZ4
    {
        public static byte[] Compress(byte[] source)
        {
            return LZ4CompressorFactory.CreateNew().Compress(source);
        }

        
        /// <summary>
        /// Callers can use this to size the destination buffer before calling a Compress overload
        /// that writes into an array.
        /// </summary>
        public static int CalculateMaxCompressedLength(int uncompressedLength)
        {
            return LZ4CompressorFactory.CreateNew().CalculateMaxCompressedLength(uncompressedLength);
        }

        
        public static int Compress(byte[] source, byte[] dest)
        {
            return LZ4CompressorFactory.CreateNew().Compress(source, dest);
        }

        
        public static int Compress(byte[] source, int srcOffset, int count, byte[] dest, int dstOffset)
        {
            return LZ4CompressorFactory.CreateNew().Compress(source, srcOffset, count, dest, dstOffset);
        }


        public static void DecompressKnownSize(byte[] compressed, byte[] decompressed)
        {
            LZ4DecompressorFactory.CreateNew().DecompressKnownSize(compressed, decompressed);
        }

        
        public static int DecompressKnownSize(byte[] compressed, byte[] decompressedBuffer, int decompressedSize)
        {
            return LZ4DecompressorFactory.CreateNew().DecompressKnownSize(compressed, decompressedBuffer, decompressedSize);
        }

        
        /// <summary>
        /// Pointer overloads need an unsafe context, and the caller must keep both buffers pinned,
        /// for example with fixed, for the whole call.
        /// </summary>
        public static unsafe int DecompressKnownSize(byte* compressed, byte* decompressedBuffer, int decompressedSize)
        {
            return LZ4DecompressorFactory.CreateNew().DecompressKnownSize(compressed, decompressedBuffer, decompressedSize);
        }

        
        public static byte[] Decompress(byte[] compressed)
        {
            return LZ4DecompressorFactory.CreateNew().Decompress(compressed);
        }

        
        public static int Decompress(byte[] compressed, byte[] decompressedBuffer)
        {
            return LZ4DecompressorFactory.CreateNew().Decompress(compressed, decompressedBuffer);
        }

        
        public static int Decompress(byte[] compressedBuffer, byte[] decompressedBuffer, int compressedSize)
        {
            return LZ4DecompressorFactory.CreateNew().Decompress(compressedBuffer, decompressedBuffer, compressedSize);
        }

        
        /// <summary>
        /// The caller supplies maxDecompressedSize together with the pointers, and both buffers
        /// must stay pinned.
        /// </summary>
        public static unsafe int Decompress(byte* compressedBuffer, byte* decompressedBuffer, int compressedSize, int maxDecompressedSize)
        {
            return LZ4DecompressorFactory.CreateNew().Decompress(compressedBuffer, decompressedBuffer, compressedSize, maxDecompressedSize);
        }
    }
}
