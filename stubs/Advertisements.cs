// Stand-in for the ad services (UnityEngine.Advertisements): no ad is shown; a rewarded ad reports
// result to its callback, watched to the end unless a test sets another.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions { public Action<ShowResult> resultCallback; }

	public static class Advertisement {
		public static ShowResult result=ShowResult.Finished;
		public static void Show(string placementId){ Show(placementId,null); }
		public static void Show(string placementId, ShowOptions showOptions){
			if(showOptions!=null && showOptions.resultCallback!=null) showOptions.resultCallback(result);
		}
	}
}
