/*
 * Static wrappers that pass compression calls unchanged to LZCompresser. DecompressForByte returns
 * its result directly, and the other methods write to the given output path.
 */
namespace DOE
{
	public class CompressAgent
	{
		public CompressAgent()
		{
		}

		public static void CompressFile(string inFile, string outPath)
		{
			LZCompresser.CompressFile(inFile, outPath);
		}

		public static void Decompress(byte[] model, string outPath)
		{
			LZCompresser.DecompressFile(model, outPath);	
		}

        public static void DecompressFilePath(string inFile, string outFile)
        {
            LZCompresser.DecompressFilePath(inFile, outFile);
        }

        public static byte[] DecompressForByte(byte[] model)
        {
            return LZCompresser.DecompressForByte(model);
        }
	}
}
