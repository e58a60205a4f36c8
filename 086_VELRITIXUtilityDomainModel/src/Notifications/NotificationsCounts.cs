using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace VELRITIX.Utility.DomainModel.Notifications
{
	/// <summary>
	/// Class for holding Notification counts
	/// for a particular account 
	/// </summary>
	public class NotificationsCounts
	{
		/// <summary>
		/// Device Notification count
		/// </summary>
		public int Device { get; set; }

		/// <summary>
		/// System Notification count
		/// </summary>
		public int System { get; set; }

		/// <summary>
		/// User Notification count
		/// </summary>
		public int User { get; set; }
	}
}
