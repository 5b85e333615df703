/*
 * Loads an object from Unity's Resources folders, optionally by type, after stripping file
 * extensions from the path.
 */
using System;
//加载res文件夹内文件
namespace DOE
{
    public class LoadRes
    {

        public LoadRes()
        {
        }

        /// <summary>
        /// 从res目录读取文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public static UnityEngine.Object Load(string path, Type t)
        {
            //ios设备及编辑器情况下取文件路径
            string item = path.Replace(".txt", string.Empty).Replace(".bytes", string.Empty);

            // Resources.Load takes paths without extensions, and every '.txt' or '.bytes'
            // occurrence is removed, not only a trailing one; a null type loads the first object
            // found at the path.
            if (t == null)
            {
                return UnityEngine.Resources.Load(item);
            }
            if (t.Name == "TextAsset")
            {
                // The 'as' cast yields null when the loaded object is not a TextAsset.
                return UnityEngine.Resources.Load(item, t) as UnityEngine.TextAsset;
            }
            else
            {
                return UnityEngine.Resources.Load(item, t);
            }
        }

    }
}
