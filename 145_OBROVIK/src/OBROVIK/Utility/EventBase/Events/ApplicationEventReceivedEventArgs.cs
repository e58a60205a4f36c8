using OBROVIK.Utility.DomainModel.Event;

namespace OBROVIK.Utility.EventBase.Events
{
    /// <summary>
    /// Data of the notice that a service received an application event.
    /// </summary>
    public class ApplicationEventReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the data for <paramref name="applicationEvent"/>.
        /// </summary>
        public ApplicationEventReceivedEventArgs(ApplicationEvent applicationEvent)
        {
            ApplicationEvent = applicationEvent;
        }

        /// <summary>The received event.</summary>
        public ApplicationEvent ApplicationEvent { get; }
    }
}
