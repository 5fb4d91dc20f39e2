// Stand-in for the Google Analytics plug-in, an analytics service that is not rebuilt here. It
// sends nothing; it only keeps each screen logged, for the host to print.
using System.Collections.Generic;

public class GoogleAnalytics
{
	public static GoogleAnalytics instance=new GoogleAnalytics();
	public List<string> screens=new List<string>();

	public void LogScreen(string title)
	{
		screens.Add(title);
	}
}
