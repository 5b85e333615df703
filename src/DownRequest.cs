/// <summary>
/// Holds one public URL field and no behaviour.
/// </summary>
public class DownRequest
{
	public string _url;

	public DownRequest ()
	{
	}
}
