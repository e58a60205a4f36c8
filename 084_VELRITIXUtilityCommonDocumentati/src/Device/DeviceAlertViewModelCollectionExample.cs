/*
 * Supplies one completed device alert as sample documentation data, returned as an array typed as
 * object.
 */
using System;
using VELRITIX.Utility.DomainModel.Device.Alerts;

namespace VELRITIX.Utility.Common.DocumentationExamples.Device;

/// <summary>
/// The device alert view model collection example documentation.
/// </summary>
public sealed class DeviceAlertViewModelCollectionExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
{
    public object GetExamples()
    {
        return new DeviceAlertViewModel[]
        {
            new()
            {
                // IsCompleted is true here, unlike the active-alert example, and ReceiveTime is
                // read from the UTC clock on every call.
                IsCompleted = true,
                AlertMessage = "Alert message",
                ReceiveTime = DateTime.UtcNow,
                TroubleshootingMessage = "Trouble shooting message"
            },
        };
    }
}
