using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Client to interact with event data. Get the event client from PlayGamesPlatform.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all events.
        /// </summary>
        /// <param name="source">Source to read the event data from.</param>
        /// <param name="callback">Callback.</param>
        void FetchAllEvents(DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches just one event, by event id.
        /// </summary>
        /// <param name="source">Source to read the event data from.</param>
        /// <param name="eventId">Event id.</param>
        /// <param name="callback">Callback.</param>
        void FetchEvent(DataSource source, string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments an event with an associated that is of <code>Type.Increment</code>.
        /// Operation fails silently if the event doesn't exist or is not event not of type
        /// <code>Type.Increment</code>.
        /// </summary>
        /// <param name="eventId">Event id.</param>
        /// <param name="stepsToIncrement">Steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
