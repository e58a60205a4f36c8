/*
 * Builds a sample discovery request that fills all four address sources at once: the local network
 * on both IP versions, two listed addresses, two address ranges and two imported addresses. It
 * also sets a weekly automatic schedule, default connection parameters and a label.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery.Enums;

namespace VELRITIX.Utility.Common.DocumentationExamples.Discovery;

public class DiscoveryDetailsExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
{
    public object GetExamples()
    {
        // The first listed address is written as a literal equal to DeviceConstants.IpAddress
        // rather than by referring to the constant. Unlike DiscoverySettingsExample, this sample
        // sets Label and passes a DeviceConnectionParams with constructor defaults.
        var result = new DiscoveryDetails
        {
            ByLocalNetwork = new ByLocalNetwork
            {
                UseIPv4 = true,
                UseIPv6 = true
            },
            ByAddresses = new ByAddresses
            {
                Addresses = new List<string> {"192.168.50.55", "192.168.50.56"}
            },
            ByRangesAddresses = new ByRangesAddresses
            {
                RangesAddresses = new List<DiscoveryRange>
                {
                    new DiscoveryRange {StartIp = "192.168.40.1", EndIp = "192.168.40.254"},
                    new DiscoveryRange {StartIp = "192.168.50.1", EndIp = "192.168.50.254"}
                },
            },
            ByImportingAddresses = new ByImportingAddresses
            {
                Addresses = new List<string> {"192.168.50.57", "192.168.50.58"}
            },
            DeviceConnectionParams = new DeviceConnectionParams(),
            Label = "Task",
            AutomaticDiscovery = new AutomaticDiscovery
            {
                OnUpdatesToNetworkConfig = false,
                Schedule = new DiscoverySchedule
                {
                    Mode = RecurrenceMode.Weekly,
                    MonthDay = 0,
                    Weekday = Weekdays.Monday,
                    Time = "10:00"
                }
            }
        };
        return result;
    }
}
