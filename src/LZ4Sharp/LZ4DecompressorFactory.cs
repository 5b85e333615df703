using System;

namespace LZ4Sharp
{
  public static class LZ4DecompressorFactory
  {
    /// <summary>
    /// Creates a concrete LZ4 Decompressor implementation.
    /// IntPtr.Size is used to decide which concrete implementation is used. 
    /// </summary>
    public static ILZ4Decompressor CreateNew()
    {
      // A 4-byte IntPtr means a 32-bit process, so the 32-bit decompressor is chosen.
      if(IntPtr.Size == 4)
        return new LZ4Decompressor32();
      return new LZ4Decompressor64();
    }
  }
}
