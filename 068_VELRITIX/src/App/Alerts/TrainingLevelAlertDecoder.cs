/*
 * Decodes Alert809 device alerts from the alert's training level alone, ignoring the group, the
 * index and the mapping parameters.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Decodifies '<see cref="AlertCode.Alert809" />' value.
/// </summary>
internal sealed class TrainingLevelAlertDecoder : AlertDecoderBase
{
    /// <summary>
    ///     Constructor. Initialize all parameters.
    /// </summary>
    public TrainingLevelAlertDecoder()
        : base(AlertCode.Alert809, DecodedAlert.Alert5002)
    {
    }

    /// <summary>
    /// Replaces the base table lookup. It is reached only after DecodeAlert has checked that the
    /// entry is non-null and that its code matches, and it returns Alert5002 for any level other
    /// than the two tested.
    /// </summary>
    protected override DecodedAlert ResolveAlert(DeviceAlert alertEntry, MappingAlertParameters parameters)
    {
        if (alertEntry.TrainingLevel == AlertTrainingLevel.TonerDispenserEmpty) // 4
        {
            return DecodedAlert.Alert123;
        }

        if (alertEntry.TrainingLevel == AlertTrainingLevel.DispenserCompletelyFull) // 3
        {
            return DecodedAlert.Alert5010;
        }

        return DecodedAlert.Alert5002;
    }
}
