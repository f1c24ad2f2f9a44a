using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Fetches return a response status alongside the data, and steps are unsigned, so progress can
    /// only increase.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Retrieves all the events associated with this player.
        /// </summary>
        void FetchAllEvents(DataSource source, System.Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Retrieves the specified event.
        /// </summary>
        void FetchEvent(DataSource source, string eventId, System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the progress of the event by the specified number of steps.
        /// </summary>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
