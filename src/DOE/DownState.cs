/*
 * Download state codes: STATE_INIT defaults to 0, progress 1, complete 2, error -1.
 */
namespace DOE
{
	public class DownState
	{
		public static int STATE_INIT;
		public static int STATE_COMPLETE = 2;
		public static int STATE_PROGRESS = 1;
		public static int STATE_ERROR = -1;
		public DownState ()
		{
		}
	}
}
