/// <summary>
/// Publishes the NoticeMessageType enum to Lua as a table built between BeginEnum and EndEnum.
/// Register adds one getter per member plus an IntToEnum conversion. Each getter hands the enum
/// value itself to ToLua.Push rather than an integer. IntToEnum goes the other way, turning a Lua
/// number into the enum. None of these callbacks catch exceptions or check argument counts.
/// </summary>
public class gcloud_voice_GCloudVoiceEngine_NoticeMessageTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(gcloud_voice.GCloudVoiceEngine.NoticeMessageType));
		// Passing null as the setter leaves each member without an assignment handler, so Lua can
		// only read it.
		L.RegVar("MSG_ON_JOINROOM_COMPLETE", get_MSG_ON_JOINROOM_COMPLETE, null);
		L.RegVar("MSG_ON_QUITROOM_COMPLETE", get_MSG_ON_QUITROOM_COMPLETE, null);
		L.RegVar("MSG_ON_UPLOADFILE_COMPLETE", get_MSG_ON_UPLOADFILE_COMPLETE, null);
		L.RegVar("MSG_ON_DOWNFILE_COMPLETE", get_MSG_ON_DOWNFILE_COMPLETE, null);
		L.RegVar("MSG_ON_MEMBER_VOICE", get_MSG_ON_MEMBER_VOICE, null);
		L.RegVar("MSG_ON_APPLY_AUKEY_COMPLETE", get_MSG_ON_APPLY_AUKEY_COMPLETE, null);
		L.RegVar("MSG_ON_PLAYFILE_COMPLETE", get_MSG_ON_PLAYFILE_COMPLETE, null);
		L.RegVar("MSG_ON_SPEECH_TO_TEXT", get_MSG_ON_SPEECH_TO_TEXT, null);
		L.RegVar("MSG_ON_ROOM_OFFLINE", get_MSG_ON_ROOM_OFFLINE, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MSG_ON_JOINROOM_COMPLETE(System.IntPtr L)
	{
		// Returns 1 because exactly one value, the enum member, is left on the stack for Lua.
		LuaInterface.ToLua.Push(L, gcloud_voice.GCloudVoiceEngine.NoticeMessageType.MSG_ON_JOINROOM_COMPLETE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MSG_ON_QUITROOM_COMPLETE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, gcloud_voice.GCloudVoiceEngine.NoticeMessageType.MSG_ON_QUITROOM_COMPLETE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MSG_ON_UPLOADFILE_COMPLETE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, gcloud_voice.GCloudVoiceEngine.NoticeMessageType.MSG_ON_UPLOADFILE_COMPLETE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MSG_ON_DOWNFILE_COMPLETE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, gcloud_voice.GCloudVoiceEngine.NoticeMessageType.MSG_ON_DOWNFILE_COMPLETE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MSG_ON_MEMBER_VOICE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, gcloud_voice.GCloudVoiceEngine.NoticeMessageType.MSG_ON_MEMBER_VOICE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MSG_ON_APPLY_AUKEY_COMPLETE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, gcloud_voice.GCloudVoiceEngine.NoticeMessageType.MSG_ON_APPLY_AUKEY_COMPLETE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MSG_ON_PLAYFILE_COMPLETE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, gcloud_voice.GCloudVoiceEngine.NoticeMessageType.MSG_ON_PLAYFILE_COMPLETE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MSG_ON_SPEECH_TO_TEXT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, gcloud_voice.GCloudVoiceEngine.NoticeMessageType.MSG_ON_SPEECH_TO_TEXT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MSG_ON_ROOM_OFFLINE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, gcloud_voice.GCloudVoiceEngine.NoticeMessageType.MSG_ON_ROOM_OFFLINE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber yields 0 for a non-number argument in standard Lua, so IntToEnum("x") gives
		// the enum value 0. A fractional number is truncated toward zero by the int cast, so 2.7
		// becomes 2.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// The C# cast does not validate: an integer matching no declared member still produces an
		// enum value holding that integer.
		gcloud_voice.GCloudVoiceEngine.NoticeMessageType o = (gcloud_voice.GCloudVoiceEngine.NoticeMessageType)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
