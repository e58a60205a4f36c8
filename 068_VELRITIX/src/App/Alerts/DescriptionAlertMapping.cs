/*
 * Decodes alerts with code FeedSourceCorrupted and common alert MediaPathCannotFeedMedia,
 * returning MaximumDuplexingPrints when the alert description starts with the prefix constant and
 * MediaPathCannotFeedMedia otherwise.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

internal class DescriptionAlertMapping() : AlertDecoderBase(
    alertCode: AlertCode.FeedSourceCorrupted,
    commonAlert: DecodedAlert.MediaPathCannotFeedMedia)
{
    private const string MaximumDuplexingPrints = "F";
    protected override DecodedAlert ResolveAlert(DeviceAlert alert, MappingAlertParameters parameters)
    {
        // The cast is unconditional, so an alert of any other runtime type throws here, and the
        // prefix test is case-sensitive.
        if (((CurrentDeviceAlert)alert).Description.StartsWith(MaximumDuplexingPrints))
        {
            return DecodedAlert.MaximumDuplexingPrints;
        }
        
        return DecodedAlert.MediaPathCannotFeedMedia;
    }
}
