/*
 * Describes the device settings service by overriding ApplicationServiceDescriptor: a service
 * name, a URI name and the set of operation types it supports.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.DeviceSettings;

public class DeviceSettingsDescriptor : ApplicationServiceDescriptor
{
    public override ServiceName Name => ServiceName.DeviceSettings;

    public override IEnumerable<OperationType> Operations
    {
        get
        {
            // A new HashSet is built on every read of Operations, so callers each get their own
            // set, and any duplicate entry added here would collapse to one.
            return new HashSet<OperationType>()
            {
                OperationType.Read,
                OperationType.Create,
                OperationType.ExecuteAction,
                OperationType.GlobalRead,
                OperationType.GlobalCreate,
                // The operations the device settings worker (this service's controller's base) runs.
                OperationType.SetDeviceSettings,
                OperationType.GetDeviceSettings,
                OperationType.GetAdvancedSettings,
                OperationType.RefreshMessageBoard,
                OperationType.MessageBoard
            };
        }
    }

    /// <summary>
    /// The hyphenated URI name is a separate value from Name and does not change with it.
    /// </summary>
    public override string UriName  => "device-settings";
}
