// Stand-in for the Google Analytics plug-in: sends nothing anywhere. Only what the game calls.
public class GoogleAnalytics
{
	public static GoogleAnalytics instance = new GoogleAnalytics();

	public void LogScreen(string title) { }
}
