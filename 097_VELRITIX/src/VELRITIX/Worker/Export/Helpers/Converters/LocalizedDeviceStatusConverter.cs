/*
 * Maps sixteen DeviceStatus values to the StringKey of their display text, so the text itself
 * comes from a resource lookup on that key. The parameterless constructor makes Unknown and
 * DeviceStatusUnknown the default pair. It also passes true for throwExceptionIfNotFound, where
 * the other converters in this folder pass false.
 */
using System;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;
using OBROVIK.Utility.Resources;

namespace VELRITIX.Worker.Export.Helpers.Converters;

public sealed class LocalizedDeviceStatusConverter : BaseMapConverter<DeviceStatus, StringKey>
{
    public LocalizedDeviceStatusConverter() : this(DeviceStatus.Unknown, StringKey.DeviceStatusUnknown, true)
    {
    }

    public LocalizedDeviceStatusConverter(DeviceStatus defaultKey, StringKey defaultValue, bool throwExceptionIfNotFound)
        : base(defaultKey, defaultValue, throwExceptionIfNotFound)
    {
    }

    protected override void Init()
    {
        // The empty catch discards any exception from Clear or Add. If one Add throws, Map keeps
        // only the entries added before it, and Init still returns normally.
        try
        {
            Map.Clear();
            Map.Add(DeviceStatus.Online, StringKey.DeviceStatusOnline);
            Map.Add(DeviceStatus.Offline, StringKey.DeviceStatusOffline);
            Map.Add(DeviceStatus.Error, StringKey.DeviceStatusError);
            Map.Add(DeviceStatus.Warning, StringKey.DeviceStatusWarning);
            // Unknown is both an ordinary entry and the constructor's default pair, so both paths
            // give the same key.
            Map.Add(DeviceStatus.Unknown, StringKey.DeviceStatusUnknown);
            Map.Add(DeviceStatus.Disabled, StringKey.DeviceStatusDisabled);
            Map.Add(DeviceStatus.Connecting, StringKey.DeviceStatusConnecting);
            Map.Add(DeviceStatus.Disconnected, StringKey.DeviceStatusDisconnected);
            Map.Add(DeviceStatus.Updating, StringKey.DeviceStatusUpdating);
            Map.Add(DeviceStatus.Maintenance, StringKey.DeviceStatusMaintenance);
            Map.Add(DeviceStatus.NotConfigured, StringKey.DeviceStatusNotConfigured);
            Map.Add(DeviceStatus.Locked, StringKey.DeviceStatusLocked);
            Map.Add(DeviceStatus.Tampered, StringKey.DeviceStatusTampered);
            Map.Add(DeviceStatus.LowBattery, StringKey.DeviceStatusLowBattery);
            Map.Add(DeviceStatus.Busy, StringKey.DeviceStatusBusy);
            Map.Add(DeviceStatus.Unreachable, StringKey.DeviceStatusUnreachable);
        }
        catch (Exception)
        {
        }
    }
}
