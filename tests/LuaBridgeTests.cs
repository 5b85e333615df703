/*
 * Checks that Lua code run by a LuaState from TestHost.Lua can construct and call wrapped C#
 * types, and that the MonoBehaviour bridges (ToLuaCollider, LuaComponent, ToLuaBehaviour,
 * TiledGizmo) forward Unity messages and lifecycle calls to Lua tables. Each test starts a new
 * player through TestHost and defines Lua globals. It then drives the objects with Engine.RunFrame
 * or SendMessage and reads results back through DoString. The Recorder chunk makes each named
 * handler append its name to the global calls list, and Calls joins that list with commas, so the
 * order of callbacks is compared as one string.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LuaBridgeTests
{
    [Fact]
    public void LuaReachesWrappedClasses()
    {
        LuaState lua = TestHost.Lua();
        // InitQueue(3) sets all to 3, and progress goes from 2 to 3 through AddProgress, so the
        // first two results are 3.0 (Lua numbers come back as double). Passing the queue itself to
        // InitQueue fails inside pcall, so ok is false and err carries the message.
        object[] r = lua.DoString(@"
            local q = DOE.QueueVO.New()
            q:InitQueue(3)
            q.progress = 2
            q:AddProgress()
            local blend = UnityEngine.AnimationBlendMode.Additive
            local ok, err = pcall(function() q:InitQueue(q) end)
            return q.progress, q.all, DOE.StreamingFileUtil.GetABPath('x'), DOE.PredefineUtil.IsBundleLoad,
                blend == UnityEngine.AnimationBlendMode.IntToEnum(1), tostring(q), q == q, q == DOE.QueueVO.New(), ok, err");
        // The nine fixed results are compared as one range, and only a substring of the error in
        // r[9] is checked. GetABPath joins dataPath, /config/AB and the name. tostring on a
        // wrapped object gives its type name, and == holds for the same object but not for a
        // second New().
        Assert.Equal(new object[] { 3.0, 3.0, Application.dataPath + "/config/AB/x", true, true, "DOE.QueueVO", true, false, false }, r[..9]);
        Assert.Contains("number expected", (string)r[9]);
    }

    [Fact]
    public void ColliderMessagesReachTheTable()
    {
        LuaState lua = TestHost.Lua();
        lua.DoString("Body = {} function Body.OnTriggerEnter(self, other) hit = {self, other} end");
        var go = new GameObject("Body");
        // Passing true gives a trigger collider, and the asserts below show that a kinematic
        // Rigidbody is added on the same object.
        Collider box = go.AddComponent<ToLuaCollider>().BindCollider(lua.GetTable("Body"), true);
        var other = new GameObject("Other");
        Collider otherBox = other.AddComponent<BoxCollider>();

        Assert.True(box.isTrigger);
        Assert.True(go.GetComponent<Rigidbody>().isKinematic);
        go.SendMessage("OnTriggerEnter", otherBox);
        // Body defines no OnTriggerExit, so this message must leave hit as OnTriggerEnter set it.
        go.SendMessage("OnTriggerExit", otherBox);
        Assert.Equal(true, lua.DoString("return hit[1] == Body")[0]);
        // The second argument reaches Lua as the other GameObject, not as the collider that was
        // sent.
        Assert.Same(other, lua.DoString("return hit[2]")[0]);
    }

    /// <summary>
    /// record(t, names, check) puts on t one function per name; each runs the optional check with
    /// (self, go) and then appends its name to the global calls.
    /// </summary>
    const string Recorder = "calls = {} function record(t, names, check) for _, n in ipairs(names) do t[n] = function(self, go) if check then check(self, go) end calls[#calls + 1] = n end end end ";

    static string Calls(LuaState lua) { return (string)lua.DoString("return table.concat(calls, ',')")[0]; }

    [Fact]
    public void LuaComponentCallsItsTableThroughTheLifecycle()
    {
        LuaState lua = TestHost.Lua();
        // The check asserts that every callback gets an instance whose metatable is Comp, not Comp
        // itself, and a non-nil game object.
        lua.DoString(Recorder + @"Comp = {} Comp.__index = Comp Other = {}
            function Comp.New(cls) return setmetatable({}, cls) end
            record(Comp, {'Awake', 'Start', 'Update', 'OnDestroy'}, function(self, go) assert(getmetatable(self) == Comp and go ~= nil) end)");
        var go = new GameObject("Holder");
        LuaTable table = LuaComponent.Add(go, lua.GetTable("Comp"));
        // Awake has already run inside Add, before any frame.
        Assert.Equal("Awake", Calls(lua));
        Engine.RunFrame();
        // Get with the same class returns the instance that Add gave back, compared by string
        // form; a class never added gives null.
        Assert.Equal(table.ToString(), LuaComponent.Get(go, lua.GetTable("Comp")).ToString());
        Assert.Null(LuaComponent.Get(go, lua.GetTable("Other")));
        Object.Destroy(go);
        Engine.RunFrame();
        // The frame before Destroy gives Start and Update. The frame after it gives one more
        // Update and then OnDestroy, because destruction runs after that frame's update.
        Assert.Equal("Awake,Start,Update,Update,OnDestroy", Calls(lua));
    }

    [Fact]
    public void ToLuaBehaviourCallsTheTableNamedAfterItsObject()
    {
        LuaState lua = TestHost.Lua();
        lua.DoString(Recorder + "Login = {} record(Login, {'Awake', 'Start', 'OnDestroy'})");
        // The table is found under the name without its (Clone) suffix, so this object drives the
        // global Login.
        var go = new GameObject("Login(Clone)");
        go.AddComponent<ToLuaBehaviour>();
        Engine.RunFrame();
        Object.Destroy(go);
        Engine.RunFrame();
        // CreatLuaMono makes a new object named Login, whose Awake adds the fourth entry; no frame
        // runs afterwards, so Start does not appear.
        ToLuaBehaviour.CreatLuaMono("Login");
        Assert.Equal("Awake,Start,OnDestroy,Awake", Calls(lua));
        Assert.NotNull(GameObject.Find("Login"));
    }

    [Fact]
    public void Collider2DMessagesReachTheTable()
    {
        LuaState lua = TestHost.Lua();
        // This check needs self to be the bound table Body itself, not an instance made from it.
        lua.DoString(Recorder + "Body = {} record(Body, {'OnCollisionEnter2D'}, function(self, go) assert(self == Body and go ~= nil) end)");
        var go = new GameObject("Body");
        // With false the collider is not a trigger, yet the added Rigidbody2D is still kinematic.
        Collider2D box = go.AddComponent<ToLuaCollider>().BindCollider2D(lua.GetTable("Body"), false);
        Assert.False(box.isTrigger);
        Assert.True(go.GetComponent<Rigidbody2D>().isKinematic);
        go.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Other").AddComponent<BoxCollider2D>()));
        Assert.Equal("OnCollisionEnter2D", Calls(lua));
    }

    [Fact]
    public void LuaInitTestRunsGlobalThenItsScriptsThenTheStartTable()
    {
        // a.lua writes G only if a global Global already exists, so the leading G shows that it
        // was set before a.lua ran; b.lua appends b and defines StartT.
        TestHost.NewPlayer(new Dictionary<string, string> {
            ["a.lua"] = "order = (Global and 'G' or '') .. 'a'",
            ["b.lua"] = "order = order .. 'b' StartT = { Awake = function() order = order .. 'W' end, Start = function() order = order .. 'S' end }" });
        DOE.StreamingFileUtil.InitStreamPath();
        DOE.PersistentFileUtil.InitPersistentPath();
        var host = new GameObject("Init");
        // The object stays inactive until initLua and StartTable are set, so LuaInitTest's Awake
        // runs with both in place.
        host.SetActive(false);
        LuaInitTest init = host.AddComponent<LuaInitTest>();
        init.initLua = new[] { "a.lua", "b.lua" };
        init.StartTable = "StartT";
        host.SetActive(true);
        Engine.RunFrame();
        Engine.RunFrame();
        // GabWS is G and a from a.lua, b from b.lua, then W from StartT.Awake and S from
        // StartT.Start.
        Assert.Equal("GabWS", LuaFramework.LuaManager.instance.lua.DoString("return order")[0]);
    }

    [Fact]
    public void TiledGizmoForwardsToItsMainTable()
    {
        LuaState lua = TestHost.Lua();
        lua.DoString(Recorder + "Map = {} record(Map, {'Start', 'OnDrawGizmos', 'OnDrawGizmosSelected'})");
        var go = new GameObject("Map");
        // Only OnDrawGizmos is sent, so OnDrawGizmosSelected must not show up in calls.
        go.AddComponent<TiledGizmo>().SetMainTable(lua.GetTable("Map"));
        Engine.RunFrame();
        go.SendMessage("OnDrawGizmos");
        Assert.Equal("Start,OnDrawGizmos", Calls(lua));
    }
}
