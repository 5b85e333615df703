using System.IO;
using System.IO.Compression;

namespace DOE
{
    /// <summary>
    /// zlib (RFC 1950: header, deflate data, Adler-32) for bytes and streams handed over from Lua;
    /// LZCompresser is the LZ4 side. DeflateDecompress reads the same format as deCompressBytes and
    /// gives the text.
    /// </summary>
    public class ZlibCompresser
    {
        public ZlibCompresser()
        {
        }

        public static void CopyStream(Stream input, Stream output)
        {
            input.CopyTo(output);
            output.Flush();
        }

        public static byte[] compressBytes(byte[] bytes)
        {
            return ((MemoryStream)compressStream(new MemoryStream(bytes))).ToArray();
        }

        public static byte[] deCompressBytes(byte[] bytes)
        {
            return ((MemoryStream)deCompressStream(new MemoryStream(bytes))).ToArray();
        }

        /// <summary>
        /// Reads the input from its current position to the end; the result is a new stream at position 0.
        /// </summary>
        public static Stream compressStream(Stream input)
        {
            MemoryStream output = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(output, CompressionMode.Compress, true))
            {
                CopyStream(input, zlib);
            }
            output.Position = 0;
            return output;
        }

        public static Stream deCompressStream(Stream input)
        {
            MemoryStream output = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(input, CompressionMode.Decompress, true))
            {
                CopyStream(zlib, output);
            }
            output.Position = 0;
            return output;
        }

        public static string DeflateDecompress(byte[] bytes)
        {
            return System.Text.Encoding.UTF8.GetString(deCompressBytes(bytes));
        }

        /// <summary>
        /// The first n entries of a Lua array of byte values (t[1] .. t[n]), read as UTF-8 text.
        /// </summary>
        public static string table2String(LuaInterface.LuaTable table, int n)
        {
            byte[] bytes = new byte[n];
            for (int i = 0; i < n; i++)
            {
                bytes[i] = System.Convert.ToByte(table[i + 1]);
            }
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
    }
}
