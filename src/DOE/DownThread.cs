using System;
using System.Threading;
using System.Collections;
using System.IO;
using UnityEngine;
using System.Linq;


namespace DOE
{
    /// <summary>
    /// 线程类，用来实现下载后的存储
    /// </summary>
    public class DownThread
    {
        /// <summary>
        /// Synchronized because the worker dequeues _downList and fills _backList while the main
        /// thread does the opposite.
        /// </summary>
        private Queue _downList = Queue.Synchronized(new Queue());
		private Queue _backList = Queue.Synchronized(new Queue());

		private  Thread _thread;
        private bool _isThreadEnd;

		private string _bundleTxtName;

		private Action<DownVO> _saveback;

		private uint _scheduler;

		public DownThread ()
		{
		}

		public void SetDownTxtName(string bundleName)
		{
			_bundleTxtName = bundleName;
		}


		/// <summary>
		/// A worker that was not stopped keeps running, so no second worker or poll is started.
		/// </summary>
		public void StartThread(Action<DownVO> saveback)
		{
			if (_thread != null)
				return;
			_isThreadEnd = false;
			_saveback = saveback;
			_thread =new Thread (ThreadDownForByte);
			_thread.Start();
			// Polls every 0.1 s on the main thread so _saveback runs there and not on the worker.
			_scheduler = AppManager.scheduler.registerSchedule (UpdateBack, 0.1f, 0);
		}

		public void AddDownList(DownVO downvo)
		{
			_downList.Enqueue (downvo);
		}


		/// <summary>
		/// Delivers at most one saved pack per tick, so N packs need at least N ticks.
		/// </summary>
		private void UpdateBack(float scheduler)
		{
			if (_backList.Count > 0) {

				DownVO vo= _backList.Dequeue() as DownVO;

				if (_saveback != null)
					_saveback (vo);

			}
		}

		/// <summary>
		/// Worker loop. It writes each pack to abpath, records its asset lines, then queues it for
		/// the main thread. It checks for new work every 100 ms until _isThreadEnd is set.
		/// </summary>
		private void ThreadDownForByte(){

            while (!_isThreadEnd)
            {
                //从消息队列中取出一个消息
                //如果消息队列中的消息不为空
                while (_downList.Count > 0)
                {
					DownVO vo= _downList.Dequeue() as DownVO;

					DownTextVO downTextvo = vo.downtextvo;
                    //写入bundle(字节形式)资源到本地
					PersistentFileUtil.WriteFile (vo.abpath, vo.model);

					// With no record file name, packs are still written but no asset lines are
					// recorded.
					if(!string.IsNullOrEmpty(_bundleTxtName))
					{
					for(int j=downTextvo.assetlist.Count,i=0;i<j;i++)
					{
						DownAssetVO assetvo=downTextvo.assetlist[i];//asset 本地下载表存储 
						TextDown(assetvo);//资源中bundle 对应本地下载表存储
					}

					}
						

					_backList.Enqueue(vo);

				}

				//线程休息毫秒,让出cpu执行权
                Thread.Sleep(100);
                
            }



        }

		 /// <summary>
		 /// Appends the asset's line to the record file under the persistent path, creating the
		 /// folder first. A line already present is not added twice. Any failure is only logged.
		 /// </summary>
		 public  void TextDown(DownAssetVO downAssetvo)
		 {
			  try{
                     string cptxt = downAssetvo.txtLine;
				     string txtName=_bundleTxtName;
                    
                    

				     string assetbundlename =PathUtil.URL_COMPRESS_NAME;

				if (!Directory.Exists (PersistentFileUtil.PERSISTENT_ASSETS_PATH + "/" + assetbundlename))
					Directory.CreateDirectory (PersistentFileUtil.PERSISTENT_ASSETS_PATH + "/" + assetbundlename);




				if (!string.IsNullOrEmpty (txtName))
					assetbundlename = PathUtil.Combine (assetbundlename, txtName);
				
				// With no persistent path, the record path stays relative.
				string configFile =PersistentFileUtil.PERSISTENT_ASSETS_PATH!=null?PathUtil.Combine(PersistentFileUtil.PERSISTENT_ASSETS_PATH,assetbundlename):assetbundlename;


				string[] configLists = { cptxt };
				
                    if (File.Exists(configFile))
                    {
					byte[] configbt = File.ReadAllBytes(configFile);
					string[] configcontent=FileUtil.GetFileTextLines(configbt);
						
					var lists = configcontent.ToList();

					if (!lists.Contains(cptxt))
						lists.Add(cptxt);

					configLists = lists.ToArray();
				}


					File.WriteAllLines(configFile, configLists);

			  }catch(Exception){

				     Debug.Log("can write in "+downAssetvo.assetname);
			  }
		 }


		/// <summary>
		/// The poll is removed first so no save callback fires after stopping. Items left in
		/// _backList stay queued. It waits for the worker to end, so no write is cut short and a
		/// restart does not run beside the old worker.
		/// </summary>
		public void StopThread()
		{
			AppManager.scheduler.removeSchedule (_scheduler);
			_isThreadEnd = true;

			if (_thread != null)
				_thread.Join();

			_thread = null;
		}

    }


}
