/*
 * Counts saved bundles against the total; progress starts at 1 when any exist and never exceeds
 * all.
 */
namespace DOE
{
	public class QueueVO
	{
		public int progress{ get; set; }
		public int all{get;set;}

		public QueueVO()
		{
			progress = 0;
			all = 0;
		}

		public void InitQueue(int all)
		{
			this.all=all;

			if (all > 0) {
				progress = 1;
			} else {
				progress=0;
			}


		}

		public void AddProgress()
		{
			progress += 1;

			if(progress>all)
			{
				progress=all;
			}
		}


	}
}
