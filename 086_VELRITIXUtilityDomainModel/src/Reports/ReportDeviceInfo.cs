using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Utility.DomainModel.Reports
{
	/// <summary>
	/// Device info model for export reports
	/// </summary>
	public class ReportDeviceInfo
	{
		/// <summary>
		/// The device ID
		/// </summary>
		public string? DeviceId { get; set; }

		/// <summary>
		/// The device model name
		/// </summary>
		public string? ModelName { get; set; }

		/// <summary>
		/// The device ip address
		/// </summary>
		public DeviceAgentInformation? IpAddress { get; set; }

		/// <summary>
		/// The device serial number
		/// </summary>
		public string? SerialNumber { get; set; }

		/// <summary>
		/// The device host name
		/// </summary>
		public string? HostName { get; set; }

		/// <summary>
		/// The device tags
		/// </summary>
		public string? DeviceTags { get; set; }

		/// <summary>
		/// The device location
		/// </summary>
		public string? Location { get; set; }
	}
}
