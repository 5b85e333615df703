/*
 * Copies every message Unity logs while this component is alive into text files under
 * persistentDataPath/Log, with one folder per log type and one file per day. HandleLog queues each
 * message in LogInfoList and starts a coroutine. Each coroutine waits while isWritting is set,
 * then writes and removes the oldest entry in the queue, so entries reach the files in the order
 * they arrived.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public class LogUtil : MonoBehaviour
{
    public struct LogInfo
    {
        /// <summary>
        /// 日志错误信息
        /// </summary>
        public string condition;

        /// <summary>
        /// 栈信息
        /// </summary>
        public string statckTrace;

        /// <summary>
        /// 日志类型
        /// </summary>
        public LogType type;

        /// <summary>
        /// 时间
        /// </summary>
        public string time;

        #region 获取日志类型字符串

        /// <summary>
        /// Gives the tag, such as [ERROR], that is put in front of each written message.
        /// </summary>
        public string GetLogType()
        {
            string temp = string.Empty;
            switch (type)
            { 
                case LogType.Log:
                    temp = "[DEBUG]";
                    break;

                case LogType.Error:
                    temp = "[ERROR]";
                    break;

                case LogType.Warning:
                    temp = "[WARNING]";
                    break;

                case LogType.Exception:
                    temp = "[EXCEPTION]";
                    break;

                case LogType.Assert:
                    temp = "[ASSERT]";
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Gives the folder name for this type, so each log type gets its own daily file.
        /// </summary>
        public string GetLogExportPath()
        {
            string temp = string.Empty;
            switch (type)
            {
                case LogType.Log:
                    temp = "DEBUG";
                    break;

                case LogType.Error:
                    temp = "ERROR";
                    break;

                case LogType.Warning:
                    temp = "WARNING";
                    break;

                case LogType.Exception:
                    temp = "EXCEPTION";
                    break;

                case LogType.Assert:
                    temp = "ASSERT";
                    break;
            }
            return temp;
        }
        #endregion
    }

    #region Field

    public bool isDebug = false;

    /// <summary>
    /// Queue of messages waiting to be written; HandleLog adds to the end and AsyncLogInfo removes
    /// from the front.
    /// </summary>
    public List<LogInfo> LogInfoList = new List<LogInfo>(10);
    private bool isWritting = false;

    private string logFilePath = string.Empty;

    #endregion


    private void Start()
    {
        // Messages are captured only after Start subscribes, which also ensures logFilePath is set
        // before any write.
        logFilePath = Application.persistentDataPath + "/Log/";
        Application.logMessageReceived += HandleLog;
    }

    private void OnDestroy()
    {
        // Unsubscribing stops the static event from calling this component after it is destroyed.
        Application.logMessageReceived -= HandleLog;
    }

    private void HandleLog(string logString, string statckTrace, LogType type)
    { 
        LogInfo info = new LogInfo();
        info.condition = logString;
        info.statckTrace = statckTrace;
        info.type = type;
        info.time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        LogInfoList.Add(info);
        // Starts one coroutine per message, and since each one removes a single entry, together
        // they empty the queue.
        StartCoroutine(AsyncLogInfo());
    }

    private IEnumerator AsyncLogInfo()
    {
        // Waits a frame while a write is marked as in progress.
        while (isWritting)
        {
            yield return new WaitForEndOfFrame();
        }
        WriteLogInfoIntoFile(LogInfoList[0]);
        LogInfoList.Remove(LogInfoList[0]);
        isWritting = false;
    }

    /// <summary>
    /// 将此条日志写入到文件
    /// </summary>
    private void WriteLogInfoIntoFile(LogInfo info)
    {
        isWritting = true;
        string todayTime = DateTime.Now.ToString("yyyyMMdd");
        // For example, an error goes to Log/ERROR/yyyyMMdd.txt, named for the day it is written.
        string filePath = logFilePath + info.GetLogExportPath() + "/" + todayTime + ".txt";  //今天的存储日志log文件路径
        string dirPath = logFilePath + info.GetLogExportPath();     //日志存储的文件夹路径

        //使用当前时间作为日志的时间
        string nowTimeStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");


        //先如果目录不存在，创建
        if (!Directory.Exists(dirPath))
        {
            Directory.CreateDirectory(dirPath);
        }

        //如果文件不存在，创建
        if (!File.Exists(filePath))
        {
            // Disposing closes the handle returned by File.Create so the StreamWriter below can
            // open the file.
            File.Create(filePath).Dispose();
        }

        // Opens in append mode with UTF-8, so a day's file keeps growing across runs.
        StreamWriter sw = new StreamWriter(filePath, true, System.Text.Encoding.UTF8);

        //拼接最终写入的日志
        if (info.type == LogType.Log || info.type == LogType.Warning)
        {
            // Logs and warnings get one line; errors, exceptions and asserts also get a second
            // line with the stack trace. Both lines carry the write time, not the time the message
            // arrived.
            string lastWriteLogStr = nowTimeStr + " " + info.GetLogType() + info.condition;

            sw.WriteLine(lastWriteLogStr);
        }
        else if (info.type == LogType.Error || info.type == LogType.Exception || info.type == LogType.Assert)
        {
            string errorMsg = nowTimeStr + " " + info.GetLogType() + info.condition;

            string stackTraceMsg = nowTimeStr + " " + info.GetLogType() + info.statckTrace;

            string lastWriteLogStr = errorMsg + "\n" + stackTraceMsg;

            sw.WriteLine(lastWriteLogStr);
        }
        sw.Close();
    }
}
