using System;
//编辑器下使用的没有bundle.编辑器下使用
namespace DOE
{
    public class LoadFile
    {

        public LoadFile()
        {
        }

        /// <summary>
        /// 获取读取文件的FileObject
        /// </summary>
        /// <param name="assetPath"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public static UnityEngine.Object LoadObject(string assetPath, Type t)
        {
            FileObject file = new FileObject(assetPath);

            return file;
        }

        /// <summary>
        /// 在编辑环境下取文件
        /// </summary>
        /// <param name="assetPath"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public static UnityEngine.Object LoadForDevelop(string assetPath, Type t)
        {
            return null;
        }
    }
}
