/*
 * Carries one bundle's download: its server URL and local save path, both derived from the bundle
 * name, plus the downloaded bytes, progress and state that Downer updates.
 */
using UnityEngine;


namespace DOE
{
	public class DownVO
	{
		public QueueVO queuevo{get;set;}
		public DownTextVO downtextvo{ get; set;}
		
		public byte[] model{ get; set;}
		public float process{ get; set; }
		public int state{ get; set;}


		
		public string ip {get;private set;}
		public string bundlename{ get; private set;}
		public string wwwpath{ get; private set;}
		public string abpath{get;private set;}
		public string hash{get;private set;}
		
		public DownVO (string ip, DownTextVO downtextvo)
		{

			state = DownState.STATE_INIT;
			this.downtextvo = downtextvo;
			bundlename=downtextvo.bundlename;
			this.ip = ip;
			wwwpath=ip+PathUtil.URL_COMPRESS_NAME+"/"+bundlename;
			
			// Local path where DownThread writes the downloaded bytes.
			abpath =PersistentFileUtil.GetABName(bundlename);
		}
	}
}
