namespace GoogleMobileAds.Api
{
  /// <summary> Represents the custom in-app purchase behaviour.</summary>
  /// <remarks> Implement a custom in-app purchase if you want to handle your
  /// own purchase flow and just want to record the results using
  /// <see cref="RecordResolution(PurchaseResolutionType)"/>.</remarks>
  public interface ICustomInAppPurchase
  {
    /// <summary> Gets the product identifier. </summary>
    /// <value> The product identifier. </value>
    string ProductId { get; }
    /// <summary> Records the resolution.</summary>
    /// <param name='resolution'> Resolution type. </param>
    void RecordResolution(PurchaseResolutionType resolution);
  }

  /// <summary> Represents the custom in-app purchase listener.</summary>
  /// <remarks> Implement a custom in-app purchase processor, if you want to
  /// handle your own purchase flow and just want to record the results.</remarks>
  public interface ICustomInAppPurchaseProcessor
  {
    /// <summary> Processes an in-app purchase.</summary>
    /// <param name='purchase'> Purchase object. </param>
    void ProcessInAppPurchase(ICustomInAppPurchase purchase);
  }
}
