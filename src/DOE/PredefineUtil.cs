/*
 * Answers how the game runs: which platform it is on, whether resources load from asset bundles
 * and whether Lua scripts are loaded. Platform returns the Android id, so as written every
 * property takes its non-Windows path. GlobalConfig flags can turn bundle loading on.
 */
namespace DOE
{
    public class PredefineUtil
    {
        /// <summary>
        /// 是否读取lua脚本
        /// </summary>
        public static bool IsLuaLoad
        {
            get
            {
                // On Windows, GlobalConfig.IsLoadLua turns Lua loading on even when bundles are in
                // use; otherwise Lua loads exactly when bundles do not.
                if (Platform == NetMcoder.PlatformID.WIN)
                {
					if(GlobalConfig.IsLoadLua)
						return true;
					return !IsBundleLoad;
                }
                return !IsBundleLoad;
            }
        }

        /// <summary>
        /// 是否语音
        /// </summary>
        public static bool IsVoice
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 是否win平台
        /// </summary>
        public static bool IsWin
        {
            get
            {
                if (Platform == NetMcoder.PlatformID.WIN)
				{
					if (GlobalConfig.IsAssetbundle)
						return false;
                    return true;
				}
                return false;
            }
        }

        /// <summary>
        /// 资源是否打包成AB
        /// </summary>
        public static bool IsBundleLoad
        {
            get
            {
				// IsAssetbundle turns bundles on for every platform; without it, only Windows
				// loads loose resources.
				if (GlobalConfig.IsAssetbundle)
					return true;
                if (Platform == NetMcoder.PlatformID.WIN)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// 当前游戏平台
        /// </summary>
        public static int Platform
        {
            get
            {
				return NetMcoder.PlatformID.ANDROID;
            }
        }

        public static int PlatformId
        {
            get
            {
                return 1;
            }
        }
    }
}
