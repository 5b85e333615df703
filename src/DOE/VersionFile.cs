/*
 * Compares three version strings, resTxt, curTxt and serverTxt, read by the HBaseFile base, to
 * decide between wiping downloaded bundles and a hot update. The part before the first colon is a
 * dotted version that VesionForNum turns into a number; the part after it is a separate build
 * number used only by isDown. isBackParam must run first, because it fills _localTime, _perTime
 * and _serTime, which isHot and isCanLoadPersistent compare.
 */
using System;
using System.IO;
using UnityEngine;

namespace DOE
{
    public class VersionFile : HBaseFile
    {
        private int _localTime;
        private int _perTime;
        private int _serTime;
        public VersionFile(string sourceName, string url, string bundleName, Action<LuaInterface.LuaTable, bool> loadback, LuaInterface.LuaTable self)
            : base(sourceName, url, bundleName, loadback, self)
        {
        }

        protected override bool isBackParam()
        {
            // resTxt feeds _localTime while curTxt feeds _perTime.
            string resstr = resTxt.Split(':')[0];
            string curstr = curTxt.Split(':')[0];
            string serstr = serverTxt.Split(':')[0];
            _localTime = VesionForNum(resstr);

            _perTime = VesionForNum(curstr);
            _serTime = VesionForNum(serstr);
            //如果streamtime比较大就全量更新
            //如果只是比当前大就热更新
            if (_localTime > _serTime || _localTime > _perTime || _serTime == 0)
            {
                curTxt = string.Empty;
                _perTime = 0;
                //delete ab file
                string abPath = PersistentFileUtil.GetABName(string.Empty);
                if (Directory.Exists(abPath))
                {
                    Directory.Delete(abPath, true);
                }
                PersistentFileUtil.InitPersistentPath();
            }
            // After a wipe _perTime is 0, so isHot only checks that the local version is not newer
            // than the server's.
            return isHot();
        }

        public void RefreshPersistent()
        {
            // Rereads the files through the base and recomputes only the persistent version.
            ReReadFile();
            string curstr = curTxt.Split(':')[0];
            _perTime = VesionForNum(curstr);
        }


        //判断是否可以加载persistent目录下的资源
        public bool isCanLoadPersistent()
        {
            // False when the build's own version is newer than the server's.
            if (_localTime > _serTime)
            {
                return false;
            }
            return true;
        }

        public bool isDown()
        {
            // Platform -1 never asks for a new package.
            if (PredefineUtil.Platform == -1)
            {
                return false;
            }
            string[] resarr = resTxt.Split(':');
            string[] curarr = curTxt.Split(':');
            string[] serarr = serverTxt.Split(':');
            string reslocal = "0";
            string serlocal = "0";

            if (resarr.Length > 1)
            {
                reslocal = resarr[1];
            }
            if (curarr.Length > 1)
            {
                // When curTxt carries a build number it replaces resTxt's, so the persistent build
                // number is the one compared.
                reslocal = curarr[1];
            }
            if (serarr.Length > 1)
            {
                serlocal = serarr[1];

                // True only when the server's number is larger; both must parse as integers, or
                // Convert throws FormatException.
                if (Convert.ToInt32(reslocal) < Convert.ToInt32(serlocal))
                {
                    return true;
                }
            }
            Debug.Log("是否重新下载更新包( local : " + reslocal + " ==== serve:" + serlocal + " )");
            return false;
        }

        public bool isHot()
        {
            // A zero server version never triggers an update. With no persistent version an update
            // is due when local is not newer than server; otherwise it is due when persistent is
            // older, so persistent 100020003 against server 100020004 gives true.
            if (_serTime != 0)
            {
                if (_perTime == 0)
                {
                    if (_localTime <= _serTime)
                    {
                        return true;
                    }
                }
                else if (_perTime < _serTime)
                {
                    return true;
                }
            }

            return false;
        }


        public int VesionForNum(string verString)
        {
            int verNum = 0;
            // A null or empty string gives 0.
            if (!string.IsNullOrEmpty(verString))
            {
                verString = verString.Trim();  // remove whitespace
                string[] vers = verString.Split(".".ToCharArray());
                int size = vers.Length;
                for (int i = 0; i < size; ++i)
                {
                    string str = vers[i];
                    // Each dotted part is weighted by 10000 to the power of its distance from the
                    // end: '1.2.3' gives 1*100000000 + 2*10000 + 3 = 100020003. The ordering holds
                    // only while every part stays below 10000.
                    int exp = size - i - 1;
                    int ver = Convert.ToInt32(str.Trim());
                    verNum += (int)Math.Pow(10000, exp) * ver;
                }
            }
            return verNum;
        }
    }
}
