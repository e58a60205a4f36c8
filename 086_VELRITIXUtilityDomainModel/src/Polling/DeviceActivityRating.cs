/*
 * Pairs a device id string with an integer activity rating.
 */
namespace VELRITIX.Utility.DomainModel.Polling
{
    public class DeviceActivityRating
    {
        public string deviceId { get; set; }
        public int activityRating { get; set; }
    }
}
