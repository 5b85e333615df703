using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;
using System;
using System.IO;
using System.Net;
using System.Threading;


/// <summary>
/// Here, there is something I want to say.
/// 
/// The method like registerScriptHandle, unregisterScriptHandle, 
/// urlDownloaderProgressFunc belong to OC,
/// I add these methods here, in order to mimic the behaviour of oc, 
/// so that I can invoke these methods smoothly, just like in OC.
/// 
/// In order to solve the thread issue, I add such a mechnism.
/// I create a mutex to protect the _msg queue, every time the download thread calls back, 
/// we need to lock the mutex, and append the message in the queue, than unlock it.
/// And in the main loop, we also lock mutex, check if there is any message in queue, then unlock the mutex
/// Then we deal with message.
/// Thus, every function we need to callback later, we just write in message form, and 
/// deal with the queue in the main loop. So, at each moment, we only handle one function.
/// </summary>
public class URLDownloader
{
    // Lua call back message, progress/error/...
    public delegate void ProgressNotify(string msg, Dictionary<string,string> dict);

    // Error code
    public enum ErrorCode
    {
        /// <summary>
        /// Values are only logged by _onDownloadError; scripts receive the plain "error" message
        /// without the code.
        /// </summary>
        eNoError                = 0,
        eInvalidURL             = 1,  
        eOpenFileFailed         = 2,   
        eNetworkError           = 3,
        eWebError               = 4,
    }

    public string _url; // 下载链接
    string _saveName; // 保存文件名字
    string _savePath; // 保存文件路径
    string _content; // urlDownloaderProgressFunc 回调时的回调文件路径
    HttpWebRequest request; // HTTP web 异步请求
    Action _process0;

    int _percent; // 当前下载百分比
    int _luaHandle; // lua 脚本回调函数句柄
    bool _continus; // 是否续传
    int _resultCode; // HTTPRequest gets result code 通讯时未获得回应时，获取结果代码
    Mutex _reqMutex = new Mutex(); // 请求Mutex，用于Abort Web Request
    Mutex _msgMutex = new Mutex(); // 消息Mutex，用于保护消息队列
    Queue<Action> _msg = new Queue<Action>(); // 消息队列
    Action _process;

    float _lastFlushTime;
    float _lastTimeoutTime;

    /// <summary>
    /// Reads use the whole buffer, so each chunk is at most 20480 bytes (_flushSize); each
    /// instance reads into its own buffer.
    /// </summary>
    static int _bufferSize = 1024 * 10;
    /// <summary>
    /// A forced flush needs more than 20480 bytes received since the last one, checked at most
    /// every 2 seconds.
    /// </summary>
    static int _flushSize = _bufferSize * 2;
    byte[] bufferRead = new byte[_flushSize];

    uint _scheHandle;
    bool _flush;
    int _recvCount;
    int _lastRecv;

    // For callers that follow the download (WebDownloader): the percentage as kept above, and
    // whether it still runs (until a timeout, error or success has shut it down).
    public int percent { get { return _percent; } }
    public bool isRunning { get { return _scheHandle != 0; } }

	// 设置下载url,保存路径，保存名字
    public void setDownloadInfo(string url, string savePath, string saveName, bool bContinus)
    {
        _url = url;
        _saveName = saveName;
        _savePath = savePath;
        _continus = bContinus;
    }

    /// <summary>
    /// 启动下载
    /// </summary>
	public bool launchDonwload()
	{
		// Queued first, so the scheduled update delivers "start" before any progress or result
		// message.
		_pushMessage (() => 
            {
                _onDownloadStart();
            });

        /* Create new thread to process url downloading */
        Thread thread = new Thread(_download);
        thread.Start();
        Action<float> update_fn = delegate(float t)
        {
            this.update(t);
        };
        // The update runs every 0.1 s on the main loop; _shuntDown removes it once a timeout,
        // error or success message has run.
        _scheHandle = AppManager.scheduler.registerSchedule(update_fn, 0.1f, 0);
        
        // Both clocks start at launch, so a server that never answers times out about 25 s later.
        _lastFlushTime = Time.realtimeSinceStartup;
        _lastTimeoutTime = Time.realtimeSinceStartup;

        _flush = false;
        _recvCount = 0;
        _lastRecv = 0;

		return true;
	}

    /// <summary>
    /// abort download
    /// </summary>
	public void Abort()
	{
        // Held so Abort cannot interleave with _webError, which swaps request to null under the
        // same mutex.
        _reqMutex.WaitOne();
        if (request != null)
        {
            request.Abort();
        }
        _reqMutex.ReleaseMutex();
	}

    // not implement
    void registerScriptHandle(int handle)
    {
    }

    // not implement yet
    void unregisterScriptHandle()
    {
    }

    /// <summary>
    /// 回调下载进度
    /// </summary>
    /// <param name="totalToDownload">Total to download.</param>
    /// <param name="nowDownloaded">Now downloaded.</param>
    bool urlDownloaderProgressFunc(int totalToDownload, int nowDownloaded)
    {
        // Hundredths of a percent: 5120 of 20480 bytes gives 2500; 0 while the length is unknown.
        // New messages are only built when this value changes or the length is unknown, so the
        // received bytes still reset the timeout clock.
        int percent = totalToDownload <= 0 ? 0 : (int)(((double)nowDownloaded / totalToDownload) * 10000);
        if (_percent != percent || totalToDownload <= 0)
        {
            _percent = percent;
            _msgMutex.WaitOne();
            // At most one _process0 waits in the queue; it runs the newest _process when dequeued,
            // so progress reports collapse into the latest values.
            if (_process0 == null)
            {
                _process0 = () =>
                {
                    _onDownloadProcess0();
                };
                _msg.Enqueue(_process0);
            }
            _process = () =>
            {
                _onDownloadProcess(_percent, totalToDownload, nowDownloaded);
            };
            _msgMutex.ReleaseMutex();
            return true;
        }
        return false;
    }

    // get result code, not implement yet
    int getResultCode()
    {
        return 0;
    }

    /// <summary>
    /// shunt down
    /// </summary>
    void _shuntDown()
    {
        AppManager.scheduler.removeSchedule(_scheHandle);
        _scheHandle = 0;
        // Drops any queued messages, so nothing else is handled after a timeout, error or success.
        _cleanMessage();
    }

    void _webError()
    {
        _pushMessage(() =>
            {
                _onDownloadError(ErrorCode.eNetworkError);
            });
        _reqMutex.WaitOne();
        WebRequest r = request;
        request = null;
        _reqMutex.ReleaseMutex();
        // Aborts the local copy taken under the lock, so a concurrent Abort never sees a
        // half-cleared request.
        r.Abort();
    }

    /// <summary>
    /// 下载线程函数
    /// </summary>
    public void _download()
    {
        if (_url == null)
        {
            _pushMessage(() => 
                {
                    _onDownloadError(ErrorCode.eInvalidURL);
                });
            return ;
        }
        
        // The path and name are joined with no separator, so savePath must end with one.
        string fileFullname = _savePath+_saveName;
        FileStream fs = null;
        try
        {
            fs = File.Open(fileFullname,
                FileMode.OpenOrCreate,
                FileAccess.ReadWrite);
        }
        catch (Exception)
        {
        }
        if (fs == null)
        {
            _pushMessage(() => 
                {
                    _onDownloadError(ErrorCode.eOpenFileFailed);
                });
            return ;
        }
        // The existing length sets the resume offset; a new or empty file starts from byte 0.
        long fileLen = fs.Length;
        fs.Close();
        
        Uri u = new Uri(_url);
        request = (HttpWebRequest)HttpWebRequest.Create(u);
        request.Timeout = 15 * 1000;
        request.ReadWriteTimeout = 15*1000;
        // Files over int.MaxValue bytes overflow this cast and send a wrong range.
        int fileLenInt = (int)fileLen;
        // Asks for the bytes after those already on disk; a 206 reply is appended, a 200 reply (the
        // whole file) replaces them.
        request.AddRange(fileLenInt);
        try{
        request.BeginGetResponse(new AsyncCallback(
            (rst) =>
            {
                HttpWebRequest req = (HttpWebRequest)rst.AsyncState;
                HttpWebResponse response = null;
                try
                {
                    response = (HttpWebResponse)req.EndGetResponse(rst);
                }
                catch (Exception e)
                {
                    Debug.Log(e.StackTrace.ToString());
                    _webError();
                    return ;
                }
                if (response.StatusCode != HttpStatusCode.OK
                    && response.StatusCode != HttpStatusCode.PartialContent)
				{
                    response.Close();
                    _webError();
					return ;
				}

				if (response.StatusCode == HttpStatusCode.OK)
				{
					fileLen = 0;
				}
				// ContentLength is only the remaining part when resuming, so the bytes already on
				// disk are added to it, as recvLen starts at them; -1 stays for an unknown length.
				int dataLen = response.ContentLength < 0 ? -1 : (int)(response.ContentLength + fileLen);
				int recvLen = (int)fileLen;
                FileStream fs1 = File.Open(fileFullname,
                    FileMode.OpenOrCreate,
                    FileAccess.ReadWrite);
                // Writes go to the end so received bytes follow what is kept on disk.
                fs1.SetLength(fileLen);
                fs1.Seek(0, SeekOrigin.End);
                Stream responseStream = null;

                AsyncCallback ReadCallback = null;
                ReadCallback = new AsyncCallback((IAsyncResult result) =>
                    {
                        int n = 0;
                        try
                        {
                            n = responseStream.EndRead(result);
							if (n > 0)
                            {
                                fs1.Write(bufferRead, 0, n);
                                recvLen += n;
								urlDownloaderProgressFunc(dataLen, recvLen);
								if(_flush)
								{
									Debug.Log("Flush");
									fs1.Flush();
									_flush = false;
								}
                                
                                // The next read starts after the write and flush, so no two
                                // callbacks use the file at once.
                                responseStream.BeginRead(bufferRead, 0, bufferRead.Length,
                                    ReadCallback, req);
                            }
                            else
                            {
                                // A read of zero bytes ends the stream; the file and the
                                // response are closed before success is queued.
                                fs1.Dispose();
                                response.Close();
                                urlDownloaderProgressFunc(dataLen, recvLen);
                                _pushMessage(() => 
                                    {
                                        _onDownloadSuccess();
                                    });
                            }
                        }
                        catch (Exception e)
                        {
                            fs1.Close();
                            response.Close();
                            _webError();
                            return ;
                        }
                    });
                
				try{
                    responseStream = response.GetResponseStream();
                    responseStream.BeginRead(bufferRead, 0, bufferRead.Length,
                                            ReadCallback, req);
					}
					catch(Exception e)
					{
                    fs1.Close();
                    response.Close();
                    _webError();
				}
            }), request);
            
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace.ToString());
            _webError();
        }
    }

	void _onDownloadStart()
	{
		_notifyLua ("start", 0);
	}

    void _onDownloadProcess0()
    {
        _msgMutex.WaitOne();
        _process0 = null;
        var tmp = _process;
        _msgMutex.ReleaseMutex();
        tmp();
    }

    void _onDownloadProcess(float percent, int totalToDownload, int nowDownloaded)
    {
        _recvCount += (nowDownloaded - _lastRecv);
        _lastRecv = nowDownloaded;
        _lastTimeoutTime = Time.realtimeSinceStartup;
		Debug.LogFormat("{0}", percent);
    }

    // 回调下载链接超时
    void _onDownloadTimeout()
    {
        _shuntDown();
        _notifyLua("error", 0);
        Debug.LogFormat("Timeout!!!");
    }

    // 回调下载错误
	void _onDownloadError(ErrorCode c)
	{
        _shuntDown();
        _notifyLua("error", 0);
		Debug.LogFormat("{0}", c);
	}

    // 回调下载成功
    void _onDownloadSuccess()
    {
        _shuntDown();
        _notifyLua("success", 0);
    }

    // 添加消息到队列中
    void _pushMessage(Action fn)
    {
        _msgMutex.WaitOne();
        _msg.Enqueue(fn);
        _msgMutex.ReleaseMutex();
    }

    // 清除消息队列
    void _cleanMessage()
    {
        _msgMutex.WaitOne();
        _msg.Clear();
        _msgMutex.ReleaseMutex();
    }

    // 处理请求超时 超时时间为25秒
    void _handleTimeout()
    {
        // Reset by each progress message, so only a stall of more than 25 s with no data counts.
        float t = Time.realtimeSinceStartup - _lastTimeoutTime;
        if (t > 25)
        {
	        // Resetting the clock stops the timeout being queued again on every tick while the
	        // abort runs.
	        _lastTimeoutTime = Time.realtimeSinceStartup;
            _pushMessage(() => 
                {
                    _onDownloadTimeout();
                });
            Abort();
        }
    }

    // 处理刷新文件
    void _handleFlush()
    {
        float now = Time.realtimeSinceStartup;
        float delta = now - _lastFlushTime;
        if (delta >= 2)
        {
            _lastFlushTime = now;
            // Only the download thread clears _flush, after its next write.
            if (!_flush && _recvCount > _flushSize)
            {
                _recvCount = 0;
                _flush = true;
            }
        }
    }

    // 处理消息，取消息队列中的消息执行下载动作
    void _handleMessage()
    {
        _msgMutex.WaitOne();
        if (_msg.Count > 0)
        {
            // One message per tick, released before running so the action can take the mutex
            // itself.
            Action a = _msg.Dequeue();
            _msgMutex.ReleaseMutex();
            a();
        }
        else
        {
            _msgMutex.ReleaseMutex();
        }
    }

    // 回调lua中handler
    void _notifyLua(string msg, int param)
    {
    }

    // 处理下载update
    void update(float dt)
    {
        _handleMessage();
        // if there's time out, abord all request, for example, url error, server time out.
        _handleTimeout();
        // if flush file time
        _handleFlush();
    }
}
