// Stand-in for Unity Ads: no ad network, so no ad is ready unless a test sets ready.
namespace UnityEngine.Advertisements;

public static class Advertisement
{
    public static bool ready, isSupported = true;
    public static bool IsReady() => ready;

    public static class Banner
    {
        public static bool hidden;
        public static void Hide() => hidden = true;
    }
}
