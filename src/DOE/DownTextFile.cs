/*
 * Class with no members beyond an empty parameterless constructor.
 */
using UnityEngine;


namespace DOE
{
	public class DownTextFile
	{
		public DownTextFile ()
		{
		}
	}
}
