/*
 * Binds every wrap class into one LuaState in a single pass, run from LuaManager.InitStart after
 * the state starts. BeginModule and EndModule nest like brackets, and each wrap registers into the
 * innermost open module. Where a Register call sits therefore decides the Lua path of its type.
 */
using LuaInterface;

/// <summary>
/// Registers every wrap in the build with the Lua state, module by namespace.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        // Null opens the global table, and the final EndModule closes it. The seven BeginModule
        // calls must stay matched by seven EndModule calls.
        L.BeginModule(null);
        AssetsCacheWrap.Register(L);
        ByteDataWrap.Register(L);
        ByteDatasWrap.Register(L);
        ByteDatasListWrap.Register(L);
        HandlerEventWrap.Register(L);
        EventReceiverWrap.Register(L);
        GuidePassEventWrap.Register(L);
        LotteryCardDragManagerWrap.Register(L);
        ScrollViewPassEventWrap.Register(L);
        UIDropEventWrap.Register(L);
        UIEventsTriggerWrap.Register(L);
        UIPassEventWrap.Register(L);
        UIScreenClickEventWrap.Register(L);
        LayoutGroupExWrap.Register(L);
        // This module opens right after LayoutGroupExWrap, so Axis, Constraint and Corner appear
        // under the LayoutGroupEx name.
        L.BeginModule("LayoutGroupEx");
        LayoutGroupEx_AxisWrap.Register(L);
        LayoutGroupEx_ConstraintWrap.Register(L);
        LayoutGroupEx_CornerWrap.Register(L);
        L.EndModule();
        WebDownloaderWrap.Register(L);
        TieldCellsWrap.Register(L);
        LandTiledMapWrap.Register(L);
        UMengSDKWrap.Register(L);
        L.BeginModule("DOE");
        DOE_TextFileWrap.Register(L);
        DOE_ABTextFileWrap.Register(L);
        DOE_HBaseFileWrap.Register(L);
        DOE_HABFileWrap.Register(L);
        DOE_VersionFileWrap.Register(L);
        DOE_AssetFileWrap.Register(L);
        DOE_HotFileWrap.Register(L);
        DOE_AssetManagerWrap.Register(L);
        DOE_PersistentFileUtilWrap.Register(L);
        DOE_PredefineUtilWrap.Register(L);
        DOE_QueueVOWrap.Register(L);
        DOE_StreamingFileUtilWrap.Register(L);
        DOE_ZlibCompresserWrap.Register(L);
        L.EndModule();
        L.BeginModule("IO");
        IO_VarintStreamWrap.Register(L);
        L.EndModule();
        L.BeginModule("UnityEngine");
        UnityEngine_AnimationBlendModeWrap.Register(L);
        L.EndModule();
        // These two nested modules make the path gcloud_voice.GCloudVoiceEngine, and the two
        // EndModule calls after them close it.
        L.BeginModule("gcloud_voice");
        L.BeginModule("GCloudVoiceEngine");
        gcloud_voice_GCloudVoiceEngine_NoticeMessageTypeWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.EndModule();
    }
}
