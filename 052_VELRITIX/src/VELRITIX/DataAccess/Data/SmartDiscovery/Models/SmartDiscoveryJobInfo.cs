/*
 * Holds one completed smart discovery run: the connected device counts and timestamps recorded
 * before and after it.
 */
using System;

namespace VELRITIX.DataAccess.Data.SmartDiscovery.Models;

public class SmartDiscoveryJobInfo
{
	public int ConnectedDevicesBeforeSmartDiscovery { get; set; }

	public int ConnectedDevicesAfterSmartDiscovery { get; set; }

	public DateTime SmartDiscoveryStartTime { get; set; }

	public DateTime SmartDiscoveryEndTime { get; set; }
}
