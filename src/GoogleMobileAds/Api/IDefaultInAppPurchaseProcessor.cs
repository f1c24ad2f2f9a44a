using System.Security.Cryptography;
using UnityEngine;

namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Represents whether an in-app purchase was successfully completed or not.
  /// </summary>
  public interface IDefaultInAppPurchaseProcessor
  {
    /// <summary>
    /// Processes a completed in-app purchase.
    /// </summary>
    /// <param name="result">A representation of the completed
    /// in-app purchase.</param>
    void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

    /// <summary>
    /// Determines whether an in-app purchase is valid given a specific SKU.
    /// </summary>
    /// <returns><see langword="true"/> if the purchase is valid, otherwise
    /// <see langword="false"/>.</returns>
    /// <param name="sku">SKU.</param>
    bool IsValidPurchase(string sku);

    /// <summary>
    /// Gets a public key used to verify purchases as required for Android
    /// compatibility.
    /// </summary>
    /// <value>An android-compatible public key.</value>
    string AndroidPublicKey { get; }
  }
}
