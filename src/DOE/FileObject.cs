/*
 * Reads a whole file into memory at construction and hands its contents out as one string or as
 * separate lines. FileObject derives from UnityEngine.Object so LoadFile can return it where a
 * Unity object is expected. The static ReadFile does the reading and can also return a byte range
 * given an offset and a size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;


//读取文件后转成byte
namespace DOE
{
    public class FileObject:UnityEngine.Object
    {
        private byte[] _bytes;
        public FileObject(string abpath)
        {
			_bytes = ReadGameFile (abpath);
        }

        private byte[] bytes
        {
            get
            {
                return _bytes;
            }
        }

        public string GetAllText()
        {
            // StreamReader detects a byte-order mark and otherwise decodes as UTF-8.
            StreamReader reader = new StreamReader(new MemoryStream(_bytes));
            string text = reader.ReadToEnd();
            reader.Dispose();
            return text;
        }

        //读取txt文件，分行存储到数组里
        public string[] GetFileTextLines()
        {
            List<string> lines = new List<string>();
            
            // ReadLine drops the line endings, and Peek returns -1 at the end of the data, which
            // ends the loop.
            StreamReader reader = new StreamReader(new MemoryStream(_bytes));
            while (reader.Peek() >= 0)
            {
                string line = reader.ReadLine();
                lines.Add(line);
            }
            reader.Dispose();
            return lines.ToArray();
        }

        //读取android包内文件
        private byte[] ReadInnerFile(string abpath)
        {
            long offset = 0;    //偏移
            long size = 0;      //文件大小
            //通过前面的偏移量和长度读取apk包内文件
            if (FileUtil.GetAPKFileOffsetLength(Application.dataPath, abpath, out offset, out size))
            {
                //读取文件
                return ReadFile(Application.dataPath, offset, size);               
            }
            else
            {
                Debug.LogError("Cannot read inner file:" + abpath);                
            }
            return null;
        }

		private byte[] ReadGameFile(string filename)
		{
			return ReadFile(filename);
		}

        //读取文件
        public static byte[] ReadFile(string filename, long offset = 0, long size = 0)
        {
            //打开一个文件， 如果打开失败则返回
            using FileStream fs = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            if (fs == null)
            {
                Debug.LogWarning("Read File Failed:" + filename);
                return null;
            }

            //读取并且设定读取的位置和大小
            //偏移比文件长度还大则
            if (offset > fs.Length)
            {
                // An offset past the end is pulled back to the last byte: for a 100-byte file,
                // offset 120 becomes 99 and one byte is read.
                offset = fs.Length - 1;
            }

            // A size of 0, or a range running past the end, means read to the end: length 100,
            // offset 40, size 0 gives 60 bytes.
            if (size == 0 || offset + size > fs.Length)
            {
                size = fs.Length - offset;
            }
            //有偏移就移动偏移的位置
            if (offset > 0)
            {
                fs.Seek(offset, SeekOrigin.Begin);
                Debug.LogFormat("SEEK TO:{0}", offset);
            }

            // An empty file returns null here.
            if (size == 0)
            {
                return null;
            }

            byte[] data = new byte[size];
            fs.Read(data, 0, (int)size);
            //用完确保file关闭,
            fs.Dispose();
            return data;
        }
    }

}
