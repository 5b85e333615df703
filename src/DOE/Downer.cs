/*
 * Downloads one bundle with Unity's WWW inside a coroutine run on LuaManager.instance. It updates
 * its DownVO each frame and calls process while running, then calls complete or error once
 * finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


using LuaFramework;

namespace DOE
{
	/// <summary>
	/// 下载对象类
	/// </summary>
	public class Downer
	{
		public Action<Downer> complete;
		public Action<Downer> process;
		public Action<Downer> error;

		private string _ip;


		public DownVO downVO{ get; private set;}


		public Downer(string ip, DownTextVO dvo, Action<Downer> complete, Action<Downer> process, Action<Downer> error)
		{
			this._ip=ip;

			downVO=new DownVO(ip,dvo);

			this.complete = complete;
			this.process = process;
			this.error = error;
		}


        public void StartDown()
        {
            // Resets the DownVO so a restarted Downer keeps no bytes or state from a failed
            // attempt.
            downVO.model = null;
			downVO.state=DownState.STATE_INIT;
            downVO.process = 0f;
			LuaManager.instance.StartCoroutine(WWWDown());
        }



        IEnumerator WWWDown()
        {

			// The tick count makes the request URL differ on each attempt.
			string security = "?verion=" + System.DateTime.Now.Ticks;
			WWW www = new WWW(downVO.wwwpath + security);
            while (!www.isDone)
            {
				downVO.state=DownState.STATE_PROGRESS;
				downVO.process=www.progress;

                if (process != null) process(this);

                yield return 1;
            }
			
			// An empty body counts as failure, as does any WWW error.
			if (string.IsNullOrEmpty(www.error) && www.bytes.Length > 0) {
				downVO.model = www.bytes;
			}
			
			if (downVO.model != null) {

				downVO.process=1;
				downVO.state=DownState.STATE_COMPLETE;

				if (complete != null) complete(this);

			}else{

				downVO.process=0;
				downVO.state=DownState.STATE_ERROR;

				if (error != null) error(this);

			}
			
			
			www.Dispose();
			www = null;
			
        }



	}
}
