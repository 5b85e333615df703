/*
 * Returns LZ4Compressor32 when pointers are 4 bytes, otherwise LZ4Compressor64.
 */
using System;

namespace LZ4Sharp
{
    public static class LZ4CompressorFactory
    {
        public static ILZ4Compressor CreateNew()
        {
            return IntPtr.Size == 4 ? new LZ4Compressor32() : new LZ4Compressor64();
        }
    }
}
