using System.Collections.Generic;

namespace LuaFramework
{
    /// <summary>
    /// The game's interface to an outside SDK; each SDK adapts these calls to its own.
    /// </summary>
    public abstract class SDKBase
    {
        public abstract void Init(Dictionary<string, string> appInfos, int serverId);
        public abstract void Login(Dictionary<string, string> userInfo);
        public abstract void Logout(Dictionary<string, string> dictionaryParam);
        public abstract void GameCenter(string action, Dictionary<string, string> paramStuff);
        public abstract void RegisterAccount(string id, Dictionary<string, string> userInfo);
    }
}
