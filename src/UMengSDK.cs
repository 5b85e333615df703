using System.Collections.Generic;
using LuaFramework;
using Umeng;

/// <summary>
/// Hands the game's SDK calls on to the analytics SDK; GameCenter reports its action as an event.
/// </summary>
public class UMengSDK : SDKBase
{
    public override void Init(Dictionary<string, string> appInfos, int serverId)
    {
        Analytics.Init(appInfos, serverId);
    }

    public override void Login(Dictionary<string, string> userInfo)
    {
        Analytics.Login(userInfo);
    }

    public override void Logout(Dictionary<string, string> dictionaryParam)
    {
        Analytics.Logout(dictionaryParam);
    }

    public override void GameCenter(string action, Dictionary<string, string> paramStuff)
    {
        Analytics.Event(action, paramStuff);
    }

    public override void RegisterAccount(string id, Dictionary<string, string> userInfo)
    {
        Analytics.RegisterAccount(id, userInfo);
    }
}
