/*
 * Holds one device row from the device IP query: its id, an optional address, a numeric sortable
 * form of that address, and its status.
 */
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.DataAccess.Data.SmartDiscovery.Models;

public class DeviceIpInfo
{
	public string DeviceId { get; set; }

	public string IpAddress { get; set; }

	public long SortableIp { get; set; }

	public DeviceStatus Status { get; set; }
}
