using System;
using GooglePlayGames.BasicApi.SavedGame;

// Common interfaces & classes.
namespace GooglePlayGames
{

    /// <summary>
    /// A callback to be used when acheivement progress is updated.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
