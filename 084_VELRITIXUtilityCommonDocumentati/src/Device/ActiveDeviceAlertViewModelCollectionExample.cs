/*
 * Builds a one-element array of active device alert view models as sample documentation data. Each
 * call creates new objects, and ReceiveTime is read from the UTC clock at call time.
 */
using System;
using VELRITIX.Utility.DomainModel.Device.Alerts;

namespace VELRITIX.Utility.Common.DocumentationExamples.Device;

public sealed class ActiveDeviceAlertViewModelCollectionExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
{
    public object GetExamples()
    {
        // The method returns object, so a caller must cast the result to
        // ActiveDeviceAlertViewModel[] to read its items.
        return new ActiveDeviceAlertViewModel[]
        {
            new()
            {
                ActiveAlertCode = "0000000000000000",
                MessageTitle = "Alert message title",
                MessageAdvice = "Alert message advice",
                MessageBody = "Trouble shooting message",
                Coordinates = "100,100,12",
                ReceiveTime = DateTime.UtcNow,
                IsCompleted = false,
                HashCode = 0
            },
        };
    }
}
