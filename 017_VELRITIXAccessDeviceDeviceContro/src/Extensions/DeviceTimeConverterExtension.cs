using System;

namespace VELRITIX.AccessDevice.DeviceController.Extensions;

/// <summary>
/// Converts a device's local time to UTC. The device gives its zone as hhmm (930 is +09:30,
/// -500 is -05:00), as the HyPAS date entries read it.
/// </summary>
public static class DeviceTimeConverterExtension
{
    /// <summary>
    /// The fields of <paramref name="deviceTime"/> are taken as local time at the device's zone;
    /// subtracting the zone's offset gives the UTC time.
    /// </summary>
    public static DateTime ToUTC(DateTime deviceTime, int timeZone)
    {
        var offset = new TimeSpan(timeZone / 100, timeZone % 100, 0);
        return DateTime.SpecifyKind(deviceTime.Subtract(offset), DateTimeKind.Utc);
    }
}
