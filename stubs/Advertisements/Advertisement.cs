// Stand-in for Unity's ad service (UnityEngine.Advertisements): only what
// Module_ThisGame.deleteAds calls. It shows no ads, so there is nothing to hide.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static class Banner
        {
            public static void Hide(bool destroy = false)
            {
            }
        }
    }
}
