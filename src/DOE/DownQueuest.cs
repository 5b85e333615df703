/*
 * Runs a queue of bundle downloads in which each DownTextVO gets a Downer, at most
 * MAX_LOAD_QUEUEST download at once, and the rest wait in order. A finished Downer moves to the
 * complete list, and its DownVO goes to DownThread, which writes the bytes on a worker thread.
 * DownThread then hands the DownVO back to SaveBack on a scheduler poll, and SaveBack reports to
 * the caller and advances the shared QueueVO. Progress and error reports reach the same callback
 * directly, and a failed Downer stays in the error list until OnRestartDown.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace DOE
{
    /// <summary>
    /// 资源下载管理队列
    /// </summary>
    public class DownQueuest
    {

        private string _ip;

        private List<Downer> _downList = new List<Downer>();
        private List<Downer> _waitList = new List<Downer>();
        private List<Downer> _errorList = new List<Downer>();
        private List<Downer> _completeList = new List<Downer>();

        private bool _isStartDown;

        /// <summary>
        /// Defaults to 1, so one download runs at a time; raising it lets DownAsset and
        /// CheckStartDown start more at once.
        /// </summary>
        public int MAX_LOAD_QUEUEST = 1;


        private QueueVO _queuevo;

        private DownThread _downThread;
        private Action<DownVO> _downBack;

        public DownQueuest()
        {
            _downThread = new DownThread();
            _queuevo = new QueueVO();
        }

        private List<Downer> GetErrorList { get { return _errorList; } }



		public void SetDownTxtName(string name)
		{

				_downThread.SetDownTxtName (name);
		}


        public void OnStartDown(string url, DownTextVO[] list, Action<DownVO> downback)
        {
            this._ip = url;
            this._downBack = downback;
			_isStartDown = true;
            if (list != null)
            {
                // Progress starts at 1 when there are bundles, and SaveBack raises it by one per
                // saved bundle, capped at the count: three bundles read 1, 2, 3, 3.
                _queuevo.InitQueue(list.Length);
				// The save thread must be running before any Downer completes, since DownComplete
				// queues work on it.
				_downThread.StartThread (SaveBack);

				for(int i=0;i<list.Length;i++)
				{
					DownTextVO dvo=list[i];

                    DownAsset(dvo);
                }
            }
        }


        public void OnStopDown()
        {
			_downThread.StopThread ();
            _isStartDown = false;
        }



        /// <summary>
        /// Moves failed downers back to the wait list and restarts the save thread.
        /// CheckStartDown then starts a waiting one if a slot is free.
        /// </summary>
        public void OnRestartDown()
        {
            for (int i = 0; i < _errorList.Count; i++)
            {
                _waitList.Add(_errorList[i]);
            }

            _errorList.Clear();

			_isStartDown = true;

			_downThread.StartThread (SaveBack);

            CheckStartDown();
        }


        private void DownAsset(DownTextVO dvo)
        {
            if (_downList.Count < MAX_LOAD_QUEUEST)
            {
                Downer downer = new Downer(_ip, dvo, DownComplete, DownProcess, DownError);

                downer.StartDown();

                _downList.Add(downer);
            }
            else
            {
                Downer downer = new Downer(_ip, dvo, DownComplete, DownProcess, DownError);

                _waitList.Add(downer);
            }
        }

        private void CheckStartDown()
        {
            if (_isStartDown && _downList.Count < MAX_LOAD_QUEUEST)
            {
                if (_waitList.Count > 0)
                {
                    Downer downer = _waitList[0];

                    downer.StartDown();

                    _downList.Add(downer);

                    _waitList.RemoveAt(0);
                }
            }
        }


		private void SaveBack(DownVO vo)
		{

			vo.queuevo=_queuevo;

			if(_downBack!=null) _downBack (vo);

			_queuevo.AddProgress ();

		}


        private void DownComplete(Downer downer)
        {
			downer.downVO.queuevo = _queuevo;

            _downList.Remove(downer);

            _completeList.Add(downer);

			_downThread.AddDownList (downer.downVO);

            // Only a completed download pulls the next waiting Downer; DownError does not, so
            // after a failure with one slot the waiting Downers stay idle until OnRestartDown.
            CheckStartDown();
        }

        private void DownProcess(Downer downer)
        {
			downer.downVO.queuevo = _queuevo;
			
			if(_downBack!=null) _downBack (downer.downVO);
			
        }

        private void DownError(Downer downer)
        {
		    downer.downVO.queuevo = _queuevo;

            _downList.Remove(downer);

            _errorList.Add(downer);

            if (_downBack != null) _downBack(downer.downVO);
        }

    }
}
