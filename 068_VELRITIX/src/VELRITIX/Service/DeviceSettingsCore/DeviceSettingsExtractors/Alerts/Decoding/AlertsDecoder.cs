/*
 * Maps an alert's code to a dedicated decoder and returns the decoded alert together with a total
 * parameter. The table is filled once in the static constructor, with one decoder per AlertCode.
 * DecodeAlert looks the code up and lets that decoder produce both values. Codes not in the table
 * fall back to DecodedAlert.Undefined with a logged warning.
 */
using System;
using System.Collections.Generic;
using App.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using Microsoft.Extensions.Logging;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Abstract;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding
{
  public static class AlertsDecoder
  {
    /// <summary>
    /// Only written in the static constructor, so every call shares one decoder instance per code;
    /// Add throws on a repeated key, which would fail type initialization.
    /// </summary>
    private static IDictionary<AlertCode, IAlertsDecoder> _alertsDecoders;

    static AlertsDecoder()
    {
      _alertsDecoders = new Dictionary<AlertCode, IAlertsDecoder>();
      _alertsDecoders.Add(AlertCode.TonerHigh, new SimpleAlertMapping());
      _alertsDecoders.Add(AlertCode.StartGuideLowtoner, new Code1GroupAlertDecoder());
      _alertsDecoders.Add(AlertCode.TonerSpot, new RangedGroupAlertDecoder());
      _alertsDecoders.Add(AlertCode.TonerSpotWarn, new PrimaryAlertMapping());
      _alertsDecoders.Add(AlertCode.OpcLow, new DescriptionAlertMapping());
      _alertsDecoders.Add(AlertCode.AlertDevHwInitOpcNum, new Code801AlertDecoder());
      _alertsDecoders.Add(AlertCode.AlertDevHwTonerHighColor, new Code808GroupAlertDecoder());
      _alertsDecoders.Add(AlertCode.AlertDevHwTonerSpotColor, new TrainingLevelAlertDecoder());
      _alertsDecoders.Add(AlertCode.AlertDevHwTonerSpotWarnColor, new Code810AlertDecoder());
      _alertsDecoders.Add(AlertCode.AlertDevHwTonerEmptyColor, new Code812AlertDecoder());
      _alertsDecoders.Add(AlertCode.AlertPerLowReadyEjectTray, new Code903AlertDecoder());
      _alertsDecoders.Add(AlertCode.AlertSleep, new Code1001AlertDecoder());
      _alertsDecoders.Add(AlertCode.AlertPerReplacePunchDust, new Code1101ColorAlertDecoder());
      _alertsDecoders.Add(AlertCode.AlertPerCleanPunchDust, new Code1104ColorAlertDecoder());
      _alertsDecoders.Add(AlertCode.AlertErrPerCloseInnerFinisherStitchDoor, new Code1107AlertDecoder());
      _alertsDecoders.Add(AlertCode.AlertSetColorRatio, new Code1109AlertDecoder());
      _alertsDecoders.Add(AlertCode.TrayBinBelt, new Code1111GroupAlertDecoder());
      _alertsDecoders.Add(AlertCode.AlertPerCleanPunchDev, new SecondaryAlertMapping());
      _alertsDecoders.Add(AlertCode.AlertPerMECCColorChange, new Code1115ColorAlertDecoder());
      _alertsDecoders.Add(AlertCode.AlertPerShiaiPaperTray2, new PlainAlertMapping());
      _alertsDecoders.Add(AlertCode.AlertPerCalExecutingAutoBTR, new ParameterizedAlertMapping());
    }

    /// <summary>
    /// alertEntry must not be null; parameters may be null and is handed to the decoder unchanged.
    /// Example: an alert with Code TrayBinBelt goes to the Code1111GroupAlertDecoder registered
    /// above.
    /// </summary>
    public static DecodedAlertModel DecodeAlert(DeviceAlert alertEntry, ILogger logger, MappingAlertParameters parameters = null)
    {
      if (alertEntry == null)
        throw new ArgumentNullException("alertEntry");
      var alertCode = alertEntry.Code;
      if (_alertsDecoders.ContainsKey(alertCode))
      {
        var _decoder = _alertsDecoders[alertCode];
        var decodedAlert = _decoder.DecodeAlert(alertEntry, parameters);
        // The total parameter comes from the same decoder but through a separate call that does
        // not receive the mapping parameters.
        var getTotalParameter = _decoder.GetTotalParameter(alertEntry);
        return new DecodedAlertModel(decodedAlert, getTotalParameter);
      }
      logger.LogWarning("DecodeAlert can not decode alert with alertCode=<{0}>", alertCode);
      // undefined alert
      return new DecodedAlertModel(DecodedAlert.Undefined);
    }
  }
}
