// Stand-in for the ads service that AdManager calls: it shows nothing, writes a log line and
// reports the video as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Show(string placementId, ShowOptions options)
		{
			Engine.Log("ad " + placementId);
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
