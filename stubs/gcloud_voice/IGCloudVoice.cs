// Stand-in for the voice SDK's types: the result codes, the completion codes and the engine's interface
// (an abstract class, so its delegate and enum can be nested in it). GCloudVoice.GetEngine() hands out
// the one engine, a GCloudVoiceEngine.
using System;

namespace gcloud_voice
{
    /// <summary>What every engine call answers; 0 is success.</summary>
    public enum GCloudVoiceErr
    {
        GCLOUD_VOICE_SUCC = 0,
        GCLOUD_VOICE_PARAM_NULL = 1,
        GCLOUD_VOICE_NEED_SETAPPINFO = 2,
        GCLOUD_VOICE_NEED_INIT = 3,
        GCLOUD_VOICE_PATH_ACCESS_ERR = 4,
    }

    /// <summary>Only offline messages exist here.</summary>
    public enum GCloudVoiceMode { Messages = 0 }

    public abstract class IGCloudVoice
    {
        /// <summary>What a completion raised on Poll reports.</summary>
        public enum GCloudVoiceCompleteCode
        {
            GV_ON_MESSAGE_KEY_APPLIED_SUCC = 1,
            GV_ON_UPLOAD_RECORD_DONE = 2,
            GV_ON_DOWNLOAD_RECORD_DONE = 3,
            GV_ON_DOWNLOAD_RECORD_ERROR = 4,
            GV_ON_PLAYFILE_DONE = 5,
            GV_ON_STT_SUCC = 6,
            GV_ON_STT_FAILED = 7,
        }

        public delegate void DownloadRecordFileCompleteHandler(GCloudVoiceCompleteCode code, string filePath, string fileId);

        public abstract event Action<GCloudVoiceCompleteCode> OnApplyMessageKeyComplete;
        public abstract event Action<GCloudVoiceCompleteCode, string, string> OnUploadReccordFileComplete;
        public abstract event DownloadRecordFileCompleteHandler OnDownloadRecordFileComplete;
        public abstract event Action<GCloudVoiceCompleteCode, string> OnPlayRecordFilComplete;
        public abstract event Action<GCloudVoiceCompleteCode, string, string> OnSpeechToText;

        public abstract int SetAppInfo(string appID, string appKey, string openID);
        public abstract int Init();
        public abstract int SetMode(GCloudVoiceMode mode);
        public abstract int Poll();
        public abstract int Pause();
        public abstract int Resume();
        public abstract int ApplyMessageKey(int msTimeout);
        public abstract int SetMaxMessageLength(int msTime);
        public abstract int StartRecording(string filePath);
        public abstract int StopRecording();
        public abstract int UploadRecordedFile(string filePath, int msTimeout);
        public abstract int DownloadRecordedFile(string fileId, string downloadPath, int msTimeout);
        public abstract int PlayRecordedFile(string filePath);
        public abstract int StopPlayFile();
        public abstract int SpeechToText(string fileID, int language, int msTimeout);
    }

    public static class GCloudVoice
    {
        static IGCloudVoice s_Engine;

        public static IGCloudVoice GetEngine()
        {
            return s_Engine ?? (s_Engine = new GCloudVoiceEngine());
        }
    }
}
