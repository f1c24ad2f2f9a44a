namespace GoogleMobileAds.Api
{
  /// <summary>
  /// A completed purchase identified by product id, closed by FinishPurchase.
  /// </summary>
  public interface IInAppPurchaseResult
  {
    /// <summary>
    /// Gets the product identifier.
    /// </summary>
    /// <value>The product identifier.</value>
    string ProductId { get; }

    /// <summary>
    /// Finishes an in-app purchase.
    /// </summary>
    void FinishPurchase();
  }
}
