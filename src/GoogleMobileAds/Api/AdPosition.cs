namespace GoogleMobileAds.Api
{
  /// <summary> Represents a position on the screen where the
  /// <see cref="BannerView.SetPosition(AdPosition)"/> will be shown.</summary>
  public enum AdPosition
  {
    /// <summary> Position on the top of the screen. </summary>
    Top,
    /// <summary> Position on the bottom of the screen. </summary>
    Bottom,
    /// <summary> Position on the top left of the screen. </summary>
    TopLeft,
    /// <summary> Position on the top right of the screen. </summary>
    TopRight,
    /// <summary> Position on the bottom left of the screen. </summary>
    BottomLeft,
    /// <summary> Position on the bottom right of the screen. </summary>
    BottomRight
  }
}
