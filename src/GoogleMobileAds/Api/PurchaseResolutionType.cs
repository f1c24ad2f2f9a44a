namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Litiral specifying purchase resolution state.
  /// </summary>
  public enum PurchaseResolutionType
  {
    /// <summary>
    /// Purchase is Failure.
    /// </summary>
    Failure,

    /// <summary>
    /// Purchase is Success.
    /// </summary>
    Success,

    /// <summary>
    /// Purchase is Cancelled.
    /// </summary>
    Cancelled,

    /// <summary>
    /// Purchase is InvalidProduct.
    /// </summary>
    InvalidProduct
  }
}
