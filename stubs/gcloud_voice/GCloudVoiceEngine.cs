// Stand-in for the voice SDK's engine, offline messages only. Calls answer at once with a GCloudVoiceErr
// (NEED_SETAPPINFO before SetAppInfo, NEED_INIT before Init); their completions are queued and raised on
// the next Poll, on the thread that polls. The server is the local folder
// <Application.temporaryCachePath>/VoiceServer/: an upload copies the file there as <fileId>, a download
// copies it back out. There is no microphone and no speech service: recording writes an empty file (its
// folder must exist) and speech to text completes with GV_ON_STT_FAILED and no text. Playing has no sound and ends
// on the next Poll.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace gcloud_voice
{
    public class GCloudVoiceEngine : IGCloudVoice
    {
        public enum NoticeMessageType
        {
            MSG_ON_JOINROOM_COMPLETE,
            MSG_ON_QUITROOM_COMPLETE,
            MSG_ON_UPLOADFILE_COMPLETE,
            MSG_ON_DOWNFILE_COMPLETE,
            MSG_ON_MEMBER_VOICE,
            MSG_ON_APPLY_AUKEY_COMPLETE,
            MSG_ON_PLAYFILE_COMPLETE,
            MSG_ON_SPEECH_TO_TEXT,
            MSG_ON_ROOM_OFFLINE,
        }

        public override event Action<GCloudVoiceCompleteCode> OnApplyMessageKeyComplete;
        public override event Action<GCloudVoiceCompleteCode, string, string> OnUploadReccordFileComplete;
        public override event DownloadRecordFileCompleteHandler OnDownloadRecordFileComplete;
        public override event Action<GCloudVoiceCompleteCode, string> OnPlayRecordFilComplete;
        public override event Action<GCloudVoiceCompleteCode, string, string> OnSpeechToText;

        readonly Queue<Action> m_Done = new Queue<Action>();
        bool m_AppInfo, m_Init;
        object m_Play;

        static string ServerPath { get { return Path.Combine(Application.temporaryCachePath, "VoiceServer"); } }

        /// <summary>The code for a call made out of order, or success.</summary>
        int Ready()
        {
            return (int)(!m_AppInfo ? GCloudVoiceErr.GCLOUD_VOICE_NEED_SETAPPINFO : !m_Init ? GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT : GCloudVoiceErr.GCLOUD_VOICE_SUCC);
        }

        /// <summary>Ready()'s code, else PARAM_NULL when a text argument is empty.</summary>
        int Ready(params string[] args)
        {
            int code = Ready();
            if (code == 0 && Array.Exists(args, string.IsNullOrEmpty)) code = (int)GCloudVoiceErr.GCLOUD_VOICE_PARAM_NULL;
            return code;
        }

        /// <summary>Does the file work now and queues the completion; an IO failure answers PATH_ACCESS_ERR and queues nothing.</summary>
        int Run(Action work, Action done = null)
        {
            try { work(); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { return (int)GCloudVoiceErr.GCLOUD_VOICE_PATH_ACCESS_ERR; }
            if (done != null) m_Done.Enqueue(done);
            return 0;
        }

        public override int SetAppInfo(string appID, string appKey, string openID)
        {
            if (string.IsNullOrEmpty(appID) || string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(openID)) return (int)GCloudVoiceErr.GCLOUD_VOICE_PARAM_NULL;
            m_AppInfo = true;
            return 0;
        }

        public override int Init()
        {
            if (!m_AppInfo) return (int)GCloudVoiceErr.GCLOUD_VOICE_NEED_SETAPPINFO;
            m_Init = true;
            return 0;
        }

        /// <summary>Only offline messages exist here, and recordings are empty, so mode and length change nothing.</summary>
        public override int SetMode(GCloudVoiceMode mode) { return Ready(); }

        /// <summary>Raises the completions queued before this call.</summary>
        public override int Poll()
        {
            for (int n = m_Done.Count; n > 0; n--) m_Done.Dequeue()();
            return Ready();
        }

        public override int Pause() { return Ready(); }

        public override int Resume() { return Ready(); }

        public override int ApplyMessageKey(int msTimeout)
        {
            int code = Ready();
            if (code == 0) m_Done.Enqueue(() => OnApplyMessageKeyComplete?.Invoke(GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_SUCC));
            return code;
        }

        public override int SetMaxMessageLength(int msTime) { return Ready(); }

        public override int StartRecording(string filePath)
        {
            int code = Ready(filePath);
            return code != 0 ? code : Run(() => File.WriteAllBytes(filePath, new byte[0]));
        }

        public override int StopRecording() { return Ready(); }

        public override int UploadRecordedFile(string filePath, int msTimeout)
        {
            int code = Ready(filePath);
            string fileId = Guid.NewGuid().ToString("N");
            return code != 0 ? code : Run(() => { Directory.CreateDirectory(ServerPath); File.Copy(filePath, Path.Combine(ServerPath, fileId)); },
                () => OnUploadReccordFileComplete?.Invoke(GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_DONE, filePath, fileId));
        }

        /// <summary>An id the server does not hold completes with GV_ON_DOWNLOAD_RECORD_ERROR.</summary>
        public override int DownloadRecordedFile(string fileId, string downloadPath, int msTimeout)
        {
            int code = Ready(fileId, downloadPath);
            if (code != 0) return code;
            string source = Path.Combine(ServerPath, fileId);
            if (File.Exists(source))
                return Run(() => File.Copy(source, downloadPath, true),
                    () => OnDownloadRecordFileComplete?.Invoke(GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_DONE, downloadPath, fileId));
            m_Done.Enqueue(() => OnDownloadRecordFileComplete?.Invoke(GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_ERROR, downloadPath, fileId));
            return 0;
        }

        /// <summary>A new play replaces the one playing; a stopped or replaced play raises no completion.</summary>
        public override int PlayRecordedFile(string filePath)
        {
            int code = Ready(filePath);
            if (code != 0) return code;
            if (!File.Exists(filePath)) return (int)GCloudVoiceErr.GCLOUD_VOICE_PATH_ACCESS_ERR;
            object play = m_Play = new object();
            m_Done.Enqueue(() =>
            {
                if (m_Play != play) return;
                m_Play = null;
                OnPlayRecordFilComplete?.Invoke(GCloudVoiceCompleteCode.GV_ON_PLAYFILE_DONE, filePath);
            });
            return 0;
        }

        public override int StopPlayFile()
        {
            int code = Ready();
            if (code == 0) m_Play = null;
            return code;
        }

        public override int SpeechToText(string fileID, int language, int msTimeout)
        {
            int code = Ready(fileID);
            if (code == 0) m_Done.Enqueue(() => OnSpeechToText?.Invoke(GCloudVoiceCompleteCode.GV_ON_STT_FAILED, fileID, string.Empty));
            return code;
        }
    }
}
