/*
 * Contract for reading a custom native template ad: its template id, asset names, and text and
 * image bytes by key, plus click and impression reporting.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
  internal interface ICustomNativeTemplateClient
  {
    // Explicit getters
    string GetTemplateId();

    byte[] GetImageByteArray(string key);

    List<string> GetAvailableAssetNames();

    string GetText(string key);

    // Click actions
    void PerformClick(string assetName);

    void RecordImpression();
  }
}
