/*
 * Wraps the voice engine for a Unity scene. It creates and initializes the engine once, calls the
 * engine's Poll from Update while polling is enabled, and keeps flags for playing, recording, the
 * message key and handler registration so that repeat calls are turned away. Recording, upload,
 * download, playback and speech-to-text calls go straight to the engine, and ParserErrorCode logs
 * their return codes. The handlers attached in RegisterChatVoiceCallback update those flags, add
 * finished uploads and downloads to a bounded file cache, and forward a message type and result
 * code to the single Lua function set by AddListener. Most engine calls use the engine without a
 * null check, so InitVoiceEngine must run before them.
 */
using System;
using System.Collections.Generic;
using gcloud_voice;
using UnityEngine;
using LuaInterface;
using System.IO;
using GCloudVoiceEngine = gcloud_voice.GCloudVoiceEngine;
using LuaFramework;

public class GCloudVoiceManager : MonoBehaviour
{
    /// <summary>
    /// Stays null until InitVoiceEngine runs; later InitVoiceEngine calls see it set and skip
    /// setup.
    /// </summary>
    private IGCloudVoice m_voiceengine;
    /// <summary>
    /// SetupAppIDAndKey must run before InitVoiceEngine, because the engine reads this pair only
    /// once, in SetAppInfo.
    /// </summary>
    private string m_appID = "YOUR_APP_ID";
    private string m_appKey = "YOUR_APP_KEY";

    /// <summary>
    /// Update calls Poll on each frame only while this is true and the engine exists.
    /// </summary>
    private bool bOpenPoll;
    private bool bIsPlaying;
    /// <summary>
    /// Set by the message-key completion handler; while true, ApplyMessageKey returns 0 without
    /// asking the engine again.
    /// </summary>
    private bool bIsApply;
    /// <summary>
    /// Keeps RegisterChatVoiceCallback from attaching its handlers twice, which would send each Lua
    /// notice twice.
    /// </summary>
    private bool bIsRegister;
    private bool bIsRecording;

    LuaFunction m_LuaCallBack;

    /// <summary>
    /// The cap on cached entries; InitManager sets it back to 30.
    /// </summary>
    int maxVoiceCash = 30;
    /// <summary>
    /// Maps a fileID to a local path, while m_VoiceCashList holds the same keys in insertion order
    /// so that the oldest can be evicted.
    /// </summary>
    private Dictionary<string, string> m_VoiceCash = new Dictionary<string, string>();
    private Queue<string> m_VoiceCashList = new Queue<string>();

    private string s_VoiceCashPath = string.Empty;
    private string s_VoiceRecordPath = string.Empty;

    public int InitVoiceEngine(string openID)
    {
        int code = 0;
        // Only the first call creates the engine, so a later call leaves code at 0 and logs
        // success again.
        if (m_voiceengine == null)
        {
            m_voiceengine = GCloudVoice.GetEngine();
            code = m_voiceengine.SetAppInfo(m_appID, m_appKey, openID);
            code = m_voiceengine.Init();
            InitManager();
        }
        ParserErrorCode(code, "Gloud初始化成功");
        return code;
    }

    public void InitManager()
    {
        maxVoiceCash = 30;
        // Both paths end in a slash, so a file name can be appended directly.
        s_VoiceCashPath = Application.persistentDataPath + "/Voice/download/";
        s_VoiceRecordPath = Application.persistentDataPath + "/Voice/Record/";
        // Deletes .dat files left in the download folder and empties both cache collections; if
        // the folder does not exist yet, only the collections are emptied.
        ClearVoiceCash();
        if (!Directory.Exists(s_VoiceCashPath))
        {
            Directory.CreateDirectory(s_VoiceCashPath);
        }
        if (!Directory.Exists(s_VoiceRecordPath))
        {
            Directory.CreateDirectory(s_VoiceRecordPath);
        }
    }

    public string GetRecordPath()
    {
        return s_VoiceRecordPath;
    }

    public string GetCashPath()
    {
        return s_VoiceCashPath;
    }

    public void SetupAppIDAndKey(string appID, string appKey)
    {
        m_appID = appID;
        m_appKey = appKey;
    }

    public int SetupGCloudVoiceMode(GCloudVoiceMode mode)
    {
        int code = 0;
        code = m_voiceengine.SetMode(mode);
        ParserErrorCode(code, "设置语音模式成功");
        return code;
    }
    /// <summary>
    /// Only logs and never throws or changes state: a success code logs succStr, four named errors
    /// log fixed text, and any other value logs as unknown.
    /// </summary>
    public void ParserErrorCode(int code,string succStr)
    {
        GCloudVoiceErr err = (GCloudVoiceErr)code;
        switch (err)
        {
            case GCloudVoiceErr.GCLOUD_VOICE_SUCC:
                {
                    Debug.Log(succStr);
                }
                break;
            case GCloudVoiceErr.GCLOUD_VOICE_PARAM_NULL:
                {
                    Debug.LogError(code + " ,some param is null.参数无效.");
                }
                break;
            case GCloudVoiceErr.GCLOUD_VOICE_NEED_SETAPPINFO:
                {
                    Debug.LogError(code + " ,you should call SetAppInfo first before call other api.请先初始化语音引擎.");
                }
                break;
            case GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT:
                {
                    Debug.LogError(code + " ,you should call Init before do this operator.请先初始化语音引擎.");
                }
                break;
            case GCloudVoiceErr.GCLOUD_VOICE_PATH_ACCESS_ERR:
                {
                    Debug.LogError(code + " ,the path can not access ,may be path file not exists or deny to access.路径不存在.");
                }
                break;
            default:
                {
                    Debug.LogError(code + " ,未知错误");
                }
                break;
        }
    }

    public void SetPollEnabled(bool bEnable)
    {
        bOpenPoll = bEnable;
    }

    void Update()
    {
        if (m_voiceengine != null && bOpenPoll)
        {
            m_voiceengine.Poll();
        }
    }
    //增加语音到缓存中
    public void AddVoiceCash(string fileID, string filePath)
    {
        // Duplicates are ignored, so no fileID is queued twice and the queue stays in step with
        // the dictionary.
        if (m_VoiceCash.ContainsKey(fileID))
        {
            return;
        }
        // A path that is not on disk is not cached.
        if (!File.Exists(filePath))
        {
            return;
        }
        // With the cap at 30 and 30 entries, the oldest id is dequeued, removed and its file
        // deleted, leaving 29 before the new entry goes in, so the count never passes the cap.
        if (m_VoiceCash.Count >= maxVoiceCash)
        {
            string deqKey = m_VoiceCashList.Dequeue();
            string deqValue = m_VoiceCash[deqKey];
            m_VoiceCash.Remove(deqKey);
            if (File.Exists(deqValue))
            {
                File.Delete(deqValue);
            }
        }
        m_VoiceCashList.Enqueue(fileID);
        m_VoiceCash.Add(fileID, filePath);
    }
    //获取语音缓存
    public string GetVoiceCash(string fileID)
    {
        // An empty string means not cached, and callers must check for it before using the result
        // as a path.
        if (m_VoiceCash.Count <= 0)
        {
            return string.Empty;
        }
        if (m_VoiceCash.ContainsKey(fileID))
        {
            return m_VoiceCash[fileID];
        }
        return string.Empty;
    }
    //清除语音缓存
    public void ClearVoiceCash()
    {
        if (Directory.Exists(s_VoiceCashPath))
        {
            // Only .dat files in the download folder are deleted; the record folder and other
            // extensions are left in place.
            string[] fileList = Directory.GetFiles(s_VoiceCashPath, "*.dat");
            foreach(string path in fileList)
            {
                File.Delete(path);
            }
        }
        m_VoiceCash.Clear();
        m_VoiceCashList.Clear();
    }
    //删除语音文件
    public void DeleteVoiceFile(string filePath)
    {
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
    }
    //开始播放语音
    public int PlayRecordedFile(string file)
    {
        // A second play while one is active is refused and returns 0 without calling the engine.
        if (bIsPlaying)
        {
            Debug.Log("其他语音正在播放");
            return 0;
        }
        int code = m_voiceengine.PlayRecordedFile(file);
        if (code == 0)
        {
            // The flag is set only on success; it is cleared by StopPlayFile, OnReset, and the
            // play-complete callback.
            bIsPlaying = true;
        }
        ParserErrorCode(code, "播放语音");
        return code;
    }
    //停止播放语音
    public int StopPlayFile()
    {
        // With nothing playing, this returns 0 without calling the engine.
        if (!bIsPlaying)
        {
            return 0;
        }
        int code = m_voiceengine.StopPlayFile();
        // On failure the flag stays true, so PlayRecordedFile stays blocked until a stop succeeds
        // or OnReset or the play-complete handler clears it.
        if (code == 0)
        {
            bIsPlaying = false;
        }
        ParserErrorCode(code, "停止播放语音");
        return code;
    }
    //应用暂停或恢复时暂停或恢复语音引擎
    public void OnApplicationPause(bool pauseStatus)
    {
        // Unity calls this with true on pause and false on resume; both branches return early if
        // no engine exists yet.
        Util.Log("Voice OnApplicationPause: "+ pauseStatus);
        if (pauseStatus)
        {
            if (m_voiceengine == null)
            {
                return;
            }
            m_voiceengine.Pause();
        }
        else
        {
            if (m_voiceengine == null)
            {
                return;
            }
            m_voiceengine.Resume();
        }

    }
    //是否正在播放语音
    public bool IsPlaying()
    {
        return bIsPlaying;
    }

    public void OnReset()
    {
        // Stops any active playback and recording through the engine, then clears both flags
        // whatever the result, so the manager ends idle even if a stop fails.
        if (bIsPlaying)
        {
            StopPlayFile();
        }
        if (bIsRecording)
        {
            StopRecording();
        }
        bIsPlaying = false;
        bIsRecording = false;
    }

    private void OnDestroy()
    {
        // Cached download .dat files are removed when the component is destroyed.
        ClearVoiceCash();
    }

    /// <summary>
    /// 申请消息key
    /// </summary>
    /// <param name="msTimeout">单位毫秒</param>
    /// <returns></returns>
    public int ApplyMessageKey(int msTimeout)
    {
        // Returns 0 when a key is already applied, the need-app-info error when there is no
        // engine, and otherwise the engine's code; the key's outcome arrives later through
        // OnApplyMessageKeyComplete.
        int ret = 0;
        if (bIsApply)
        {
            return ret;
        }
        if (m_voiceengine != null)
        {
            ret = m_voiceengine.ApplyMessageKey(msTimeout);
        }
        else
        {
            ret = (int)GCloudVoiceErr.GCLOUD_VOICE_NEED_SETAPPINFO;
        }
        return ret;
    }
    //设置离线语音语音最大时间限制
    public void SetMaxMessageLength(int msTime)
    {
        int code = m_voiceengine.SetMaxMessageLength(msTime);
        ParserErrorCode(code, "设置离线语音最大时间");
    }
    /// <summary>
    /// Every engine notice passes through here to the one Lua function, with the message type first
    /// and the result code second.
    /// </summary>
    public void OnMassageCallBack(params System.Object[] args)
    {
        m_LuaCallBack.Call(args);
    }
    //注册离线语音回调
    public void RegisterChatVoiceCallback()
    {
        if (m_voiceengine == null)
        {
            ParserErrorCode((int)GCloudVoiceErr.GCLOUD_VOICE_NEED_SETAPPINFO, "注册离线语音回调");
            return ;
        }
        if (bIsRegister)
        {
            return;
        }
        // Success sets bIsApply, and any other code clears it so the next ApplyMessageKey asks
        // again.
        m_voiceengine.OnApplyMessageKeyComplete +=(IGCloudVoice.GCloudVoiceCompleteCode code) =>
        {
            if (code == IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_SUCC)
            {
                bIsApply = true;
            }
            else
            {
                bIsApply = false;
            }
            OnMassageCallBack(GCloudVoiceEngine.NoticeMessageType.MSG_ON_APPLY_AUKEY_COMPLETE, (int)code);
        };

        // On success the path is cached under the server fileId so GetVoiceCash can return it;
        // failures send only the type and code to Lua.
        m_voiceengine.OnUploadReccordFileComplete += (IGCloudVoice.GCloudVoiceCompleteCode code, string filePath, string fileId) =>
        {
            if (code == IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_DONE)
            {
                AddVoiceCash(fileId, filePath);
                OnMassageCallBack(GCloudVoiceEngine.NoticeMessageType.MSG_ON_UPLOADFILE_COMPLETE, (int)code, filePath, fileId);
            }
            else
            {
                OnMassageCallBack(GCloudVoiceEngine.NoticeMessageType.MSG_ON_UPLOADFILE_COMPLETE, (int)code);
            }
        };

        m_voiceengine.OnDownloadRecordFileComplete += new IGCloudVoice.DownloadRecordFileCompleteHandler((IGCloudVoice.GCloudVoiceCompleteCode code,string filePath, string fileId) =>
          {
              if (code == IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_DONE)
              {
                  AddVoiceCash(fileId, filePath);
                  OnMassageCallBack(GCloudVoiceEngine.NoticeMessageType.MSG_ON_DOWNFILE_COMPLETE, (int)code, filePath, fileId);
              }
              else
              {
                  OnMassageCallBack(GCloudVoiceEngine.NoticeMessageType.MSG_ON_DOWNFILE_COMPLETE, (int)code);
              }
          });

        // Clears bIsPlaying on success and failure alike, which frees PlayRecordedFile for the
        // next file.
        m_voiceengine.OnPlayRecordFilComplete += (IGCloudVoice.GCloudVoiceCompleteCode code, string filePath) =>
        {
            if (code == IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_PLAYFILE_DONE)
            {
                OnMassageCallBack(GCloudVoiceEngine.NoticeMessageType.MSG_ON_PLAYFILE_COMPLETE, (int)code, filePath);
            }
            else
            {
                OnMassageCallBack(GCloudVoiceEngine.NoticeMessageType.MSG_ON_PLAYFILE_COMPLETE, (int)code);
            }
            bIsPlaying = false;
        };

        m_voiceengine.OnSpeechToText += (IGCloudVoice.GCloudVoiceCompleteCode code, string fileId, string result) =>
        {
            if (code == IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_STT_SUCC)
            {
                // Lua gets the type, the code, a single space where other notices put a path, then
                // the fileId and the text.
                OnMassageCallBack(GCloudVoiceEngine.NoticeMessageType.MSG_ON_SPEECH_TO_TEXT, (int)code, " ", fileId, result);
            }
            else
            {
                OnMassageCallBack(GCloudVoiceEngine.NoticeMessageType.MSG_ON_SPEECH_TO_TEXT, (int)code);
            }

        };
        // Set only after all five handlers are attached.
        bIsRegister = true;
    }
    //添加语音回调
    public void AddListener(LuaFunction func)
    {
        // Replaces any earlier function, so only one Lua listener is kept; OnMassageCallBack calls
        // it directly, so it must be set before the first engine notice.
        m_LuaCallBack = func;
    }

    public int StartRecording(string filePath)
    {
        if (bIsRecording)
        {
            Debug.Log("已经在录音");
            // Refused with -1, while PlayRecordedFile returns 0 for the same case.
            return -1;
        }

        int code = m_voiceengine.StartRecording(filePath);
        if (code == 0)
        {
            bIsRecording = true;
        }
        ParserErrorCode(code, "开始录音");

        return code;
    }

    public int SpeechToText(string fileID)
    {
        // Uses the fixed arguments 0 and 6000; the text arrives later through the OnSpeechToText
        // handler.
        int code = m_voiceengine.SpeechToText(fileID, 0, 6000);
        ParserErrorCode(code, "翻译成功");
        return code;
    }

    public void CancelRecording(string filePath)
    {
        // Only an active recording is stopped and its file deleted; when idle, the file is kept.
        if (!bIsRecording)
        {
            return;
        }

        StopRecording();
        DeleteVoiceFile(filePath);
    }

    public int StopRecording()
    {
        int code = m_voiceengine.StopRecording();
        ParserErrorCode(code, "停止录音");
        // The flag clears even when the engine reports an error, so StartRecording can be called
        // again.
        bIsRecording = false;
        return code;
    }

    public int UploadRecordedFile(string filePath, int msTimeout)
    {
        // The fileId for this upload comes back through the upload-complete handler, which caches
        // filePath under it.
        int code = m_voiceengine.UploadRecordedFile(filePath, msTimeout);
        ParserErrorCode(code, filePath + " 上传成功");
        return code;
    }

    public int DownloadRecordedFile(string fileId, string downloadPath, int msTimeout)
    {
        // The completion handler caches the reported path under fileId, and AddVoiceCash skips it
        // if the file is missing.
        int code = m_voiceengine.DownloadRecordedFile(fileId, downloadPath, msTimeout);
        ParserErrorCode(code, downloadPath + " 下载成功");
        return code;
    }


    public bool IsRecording()
    {
        return bIsRecording;
    }
}
