/*
 * Maps BookletCannotBeCreated to BookletDoesNotFitAvailableAreas and adds no tables or overrides
 * of its own.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

internal sealed class PlainAlertMapping() : AlertDecoderBase(
    alertCode: AlertCode.BookletCannotBeCreated,
    commonAlert: DecodedAlert.BookletDoesNotFitAvailableAreas);
