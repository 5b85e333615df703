using LuaInterface;

/// <summary>
/// Registers every wrap in the build with the Lua state, module by namespace.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        L.BeginModule(null);
        LayoutGroupExWrap.Register(L);
        L.BeginModule("LayoutGroupEx");
        LayoutGroupEx_AxisWrap.Register(L);
        LayoutGroupEx_ConstraintWrap.Register(L);
        LayoutGroupEx_CornerWrap.Register(L);
        L.EndModule();
        L.BeginModule("DOE");
        DOE_PersistentFileUtilWrap.Register(L);
        DOE_PredefineUtilWrap.Register(L);
        DOE_QueueVOWrap.Register(L);
        DOE_StreamingFileUtilWrap.Register(L);
        L.EndModule();
        L.BeginModule("UnityEngine");
        UnityEngine_AnimationBlendModeWrap.Register(L);
        L.EndModule();
        L.EndModule();
    }
}
