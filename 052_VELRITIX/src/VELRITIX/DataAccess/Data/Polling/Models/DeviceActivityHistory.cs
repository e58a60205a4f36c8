namespace VELRITIX.DataAccess.Data.Polling.Models
{
    /// <summary>
    /// In-memory model of the DeviceActivityHistory table.
    /// </summary>
    public class DeviceActivityHistory 
    {
        /// <summary>
        /// Gets or sets the device that the polling history belongs to.
        /// </summary>
        public string deviceId { get; set; }

        /// <summary>
        /// Gets or sets the activity rating representing polling priority.
        /// </summary>
        public int activity_rating { get; set; }

        /// <summary>
        /// Gets or sets the damping rate of the activity rating.
        /// </summary>
        public int damping_factor { get; set; }
    }
}
