// Stand-in for the mobile analytics SDK: nothing is sent anywhere; every call is kept, in order, in Calls
// as its name and arguments, so they can be read back.
using System.Collections.Generic;

namespace Umeng
{
    public static class Analytics
    {
        public static readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

        static void Keep(string name, params object[] args) { Calls.Add(new KeyValuePair<string, object[]>(name, args)); }

        public static void Init(Dictionary<string, string> appInfos, int serverId) { Keep("Init", appInfos, serverId); }
        public static void Login(Dictionary<string, string> userInfo) { Keep("Login", userInfo); }
        public static void Logout(Dictionary<string, string> param) { Keep("Logout", param); }
        public static void Event(string action, Dictionary<string, string> param) { Keep("Event", action, param); }
        public static void RegisterAccount(string id, Dictionary<string, string> userInfo) { Keep("RegisterAccount", id, userInfo); }
    }
}
