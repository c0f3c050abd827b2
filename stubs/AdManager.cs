// Stand-in for the ad network's manager: no ad network and no reward; it prints what an ad would
// show. A banner at the top, one at the bottom, and interstitials.
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public class BannerView
    {
        readonly string place;
        bool shown;

        public BannerView(string place) { this.place = place; }

        public void Show() { Set(true); }
        public void Hide() { Set(false); }

        void Set(bool show)
        {
            if (shown != show) Debug.Log("ad: " + place + " banner " + (show ? "shown" : "hidden"));
            shown = show;
        }
    }

    public static AdManager Instance;
    public static BannerView bannerViewtop = new BannerView("top");
    BannerView bannerViewbottom = new BannerView("bottom");

    void Awake()
    {
        Instance = this;
        bannerViewtop = new BannerView("top");
    }

    public void ShowInterstital() { Debug.Log("ad: interstitial"); }

    void ShowBannerAdAtTop()
    {
        bannerViewbottom.Hide();
        bannerViewtop.Show();
    }

    void ShowBannerAdAtBottom()
    {
        bannerViewtop.Hide();
        bannerViewbottom.Show();
    }
}
