namespace OBROVIK.Analytics.DataSender.Identity.Model
{
    /// <summary>
    /// Identity of one installation: its instance id and the tracking id its data is sent under.
    /// </summary>
    public class IdentityInfo
    {
        /// <summary>
        /// Identifies this installation (the client of every event sent).
        /// </summary>
        public string InstanceId { get; set; }

        /// <summary>
        /// The Google Analytics property the events are sent to.
        /// </summary>
        public string GATrackingId { get; set; }

        /// <summary>
        /// Where the events of this installation are posted; without it nothing is sent.
        /// </summary>
        public Uri CollectUri { get; set; }
    }
}
