using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Utility.DomainModel.Reports
{
	/// <summary>
	/// Report model for toner events
	/// </summary>
	public class TonersReport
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
		/// The device serial number
		/// </summary>
		public string? SerialNumber { get; set; }

		/// <summary>
		/// The device asset number
		/// </summary>
		public string? AssetNumber { get; set; }

		/// <summary>
		/// The device ip address
		/// </summary>
		public DeviceAgentInformation? IpAddress { get; set; }

		/// <summary>
		/// The device tags
		/// </summary>
		public string? Tag { get; set; }

		/// <summary>
		/// The device location
		/// </summary>
		public string? SysLocation { get; set; }

		/// <summary>
		/// The a toner type
		/// </summary>
		public string? Toner { get; set; }

		/// <summary>
		/// The a toner level
		/// </summary>
		public string? Level { get; set; }

		/// <summary>
		/// Date when toner level went empty 
		/// </summary>
		public DateTime? DateOfEmpty { get; set; }

		/// <summary>
		/// Date when toner level went near empty
		/// </summary>
		public DateTime? DateOfLow { get; set; }

		/// <summary>
		/// Date of toner adding
		/// </summary>
		public DateTime? TonerAddedTime { get; set; }
	}
}
