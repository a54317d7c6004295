// Stand-in for the Unity Ads service (UnityEngine.Advertisements.Advertisement): no ad network is reached.
// It is ready once initialized with a game id, and Show writes a line to Engine's log.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		internal static string gameId;
		public static void Initialize(string appId) { gameId = appId; }
		public static bool IsReady() { return !string.IsNullOrEmpty(gameId); }
		public static void Show() { Engine.Log("Advertisement.Show " + gameId); }
	}
}
