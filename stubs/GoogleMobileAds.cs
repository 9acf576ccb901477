// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api). Ad services are not rebuilt: a
// BannerView keeps what it was made with and whether it was loaded, shown, hidden or destroyed.
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        readonly string name;

        AdSize(string name) { this.name = name; }

        public override string ToString() { return name; }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            AdUnitId = adUnitId;
            Size = adSize;
            Position = position;
        }

        public string AdUnitId { get; private set; }
        public AdSize Size { get; private set; }
        public AdPosition Position { get; private set; }
        public bool IsLoaded { get; private set; }
        /// <summary>
        /// A loaded banner shows until Hide.
        /// </summary>
        public bool IsVisible { get; private set; }
        public bool IsDestroyed { get; private set; }

        public void LoadAd(AdRequest request) { IsLoaded = IsVisible = !IsDestroyed; }
        public void Show() { IsVisible = IsLoaded && !IsDestroyed; }
        public void Hide() { IsVisible = false; }

        public void Destroy()
        {
            IsDestroyed = true;
            IsVisible = false;
        }
    }
}
