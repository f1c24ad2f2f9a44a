namespace GoogleMobileAds.iOS
{
  /// <summary> iOS specific mediation adapter information. </summary>
  public struct NativeAdTypes
  {
    /// <summary>
    /// Flags choosing which native ad formats an iOS loader requests.
    /// </summary>
    public bool CustomTemplateAd;
    public bool AppInstallAd;
    public bool ContentAd;
  }
}
