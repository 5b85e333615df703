/*
 * Static helpers that LZ4-compress or decompress whole files or byte arrays in memory with
 * LZ4Sharp's 64-bit codec, writing results with File.WriteAllBytes, which overwrites any existing
 * output file.
 */
using UnityEngine;
using System.IO;


namespace DOE
{
    public class LZCompresser
    {
        public LZCompresser()
        {
           
        }

        public static void CompressFile(string inFile, string outFile)
        {
            // The input is read in full, so memory use grows with file size.
            var compressor = new LZ4Sharp.LZ4Compressor64();
            byte[] decompressed = File.ReadAllBytes(inFile);
            byte[] compressed = compressor.Compress(decompressed);
            File.WriteAllBytes(outFile, compressed);
        }

        public static void DecompressFile(byte[] model, string outFile)
        {
            // Always the 64-bit decompressor, unlike LZ4DecompressorFactory.CreateNew, which
            // chooses by IntPtr.Size.
            var decompressor = new LZ4Sharp.LZ4Decompressor64();
           
            byte[] decompressed = decompressor.Decompress(model);
            File.WriteAllBytes(outFile, decompressed);
        }

        public static byte[] DecompressForByte(byte[] model)
        {
            var decompressor = new LZ4Sharp.LZ4Decompressor64();
            byte[] decompressed = decompressor.Decompress(model);
            return decompressed;
        }

        public static void DecompressFilePath(string inFile, string outFile)
        {
            var decompressor = new LZ4Sharp.LZ4Decompressor64();
            byte[] compressed = File.ReadAllBytes(inFile);
            byte[] decompressed = decompressor.Decompress(compressed);
            File.WriteAllBytes(outFile, decompressed);
        }
    }
}
