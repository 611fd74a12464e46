/// <summary>
/// The two banner formats that a CachedBanner's AdSize field takes.
/// </summary>
public enum BannerSizes {BannerAd, SmartBanner};
