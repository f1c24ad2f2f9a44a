namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Represents the type of native ad format.
  /// </summary>
  public enum NativeAdType
  {
    /// <summary>
    /// Native custom template ad format.
    /// </summary>
    CustomTemplate,
  }
}
