using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Defines the visibility of a game event.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Hide the event from the Games UI.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// Reveal the event to the cloud.
        /// </summary>
        Revealed = 2,
    }

    /// <summary>
    /// The IEventsClient defines the interface for the Event feature.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Gets the events.
        /// </summary>
        /// <param name="source">Where to get the data from.</param>
        /// <param name="callback">The callback to handle the events.</param>
        void FetchAllEvents(DataSource source,
            System.Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Gets a specific event given its id.
        /// </summary>
        /// <param name="source">Where to get the data from.</param>
        /// <param name="eventId">event identifier.</param>
        /// <param name="callback">The callback to handle the event.</param>
        void FetchEvent(DataSource source, string eventId,
            System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments an event in the current user.
        ///
        /// This allows developers to increment an event they track in their own system.
        /// </summary>
        /// <remarks> Event names can be found via the Play Games          -> Services section of the developer's         -> console, and are also viewable by testers within the Google         -> Play Games UI.</remarks>
        /// <param name="eventId">The event identifier.</param>
        /// <param name="stepsToIncrement">The steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
