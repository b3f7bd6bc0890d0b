// Stand-in for the ads SDK, which can't be had here: showing a video ad only reports it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show ()
		{
			Engine.report ("video ad shown");
		}
	}
}
