// Stand-in for Unity Ads (UnityEngine.Advertisements). Ad services are not rebuilt: it keeps the
// game id it was initialised with.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static string gameId { get; private set; }
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
            isInitialized = true;
        }
    }
}
