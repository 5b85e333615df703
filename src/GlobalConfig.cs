/*
 * Copies the flags set on this component into static fields in Awake, so other code can read the
 * settings without a reference to this object.
 */
using UnityEngine;

public class GlobalConfig : MonoBehaviour {

    public static bool IsDebug = false;
    public static bool IsAssetbundle = false;
    public static bool IsLoadLua = false;
    public static bool IsGuid = false;
    public static bool IsShowCG = false;

    public static string[] IOP_LIST = new string[5] { "内网测试包", "外网测试包", "外网版署包" , "外网稳定包", "掌趣渠道包"};
    public static int IOP_ID = 0;

    /// <summary>
    /// Serialized with the scene or prefab, but hidden from the default Inspector.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    public int iopId = 0;

    [HideInInspector]
    [SerializeField]
    public bool debug = false;

    [HideInInspector]
    [SerializeField]
    public bool isAssetbundle = false;

    [HideInInspector]
    [SerializeField]
    public bool isLoadLua = false;

    [SerializeField]
    [HideInInspector]
    public bool isGuid = false;

    [HideInInspector]
    [SerializeField]
    public bool isShowCG = false;

	// Use this for initialization
	void Awake () {
        // The static fields keep their defaults until this Awake runs.
        IsDebug = debug;
        IsAssetbundle = isAssetbundle;
        IsLoadLua = isLoadLua;
        IOP_ID = iopId;
        IsGuid = isGuid;
        IsShowCG = isShowCG;
	}
}
