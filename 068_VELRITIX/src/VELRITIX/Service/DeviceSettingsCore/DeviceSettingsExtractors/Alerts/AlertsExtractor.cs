/*
 * Reads a device's alert table through the controller and turns each row into a DeviceAlert with
 * counters, a decoded code and a sub-summary added. ExtractProperties wraps
 * ExtractAlertProperties. That method fetches the alert vector, reads the counter values, and sets
 * up life counts that are only read when needed, then walks the rows under a shared static lock.
 * Each row is parsed by GetAlertRow and dropped if it is already present or matched by
 * IsSkipAlert. It is then decoded by QuaroRen when that helper loads on Windows and reports a
 * vendor id, and otherwise by AlertsDecoder using the colour flag from ReadMappingAlertParameters.
 * Device read failures are logged and show up as null values or a null result.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.FeatureSupport;
using System.Runtime.InteropServices;
using VELRITIX.AccessDevice.DeviceController.QuaroRen;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts
{
  /// <summary>
  /// Keeps the device id and model name only for the QuaroRen load; the controller and Ip come from
  /// the base helper.
  /// </summary>
  public class AlertsExtractor : DevicePropertiesHelper, IDevicePropertiesExtractor<DeviceAlertsInfo>
  {
    private const int DevAlerts_ID = 5803;
    private const int SysUpTime_ID = 5017;
    private const int PageCount_ID = 5036;

    private const int LifeCount_ID = GatewayDeviceProperty.LIFE_COUNT;
    private const int ColorLifeCount_ID = GatewayDeviceProperty.COLOR_LIFE_COUNT;

    /// <summary>
    /// Static, so the lock in ExtractAlertProperties serializes QuaroRen handle use and row
    /// processing across every AlertsExtractor instance, not just this one.
    /// </summary>
    private static object lockObj = new object();
    private readonly string DeviceId;
    private readonly string ModelName;
    private readonly ILogger<AlertsExtractor> _logger = IoC.Instance().Get<ILogger<AlertsExtractor>>();

    /// <summary>
    /// Queries the colour flag each time it is called; ExtractAlertProperties calls it once per
    /// extraction and passes the result to every AlertsDecoder call.
    /// </summary>
    private MappingAlertParameters PreloadMappedParameters() => this.ReadMappingAlertParameters(this.controller);

    public AlertsExtractor(string ip, IDeviceController controller, string deviceId, string modelName) : base(
      controller, ip)
    {
      this.DeviceId = deviceId;
      this.ModelName = modelName;
    }

    /// <summary>
    /// Returns null on any failure; controller exceptions are logged by message only, others with
    /// the full exception.
    /// </summary>
    public DeviceAlertsInfo ExtractProperties(bool? pollingJobOperation = null)
    {
      try
      {
        return this.ExtractAlertProperties();
      }
      catch (DeviceControllerException ex)
      {
        this._logger.LogError("ExtractProperties ip=<{0}>, {1}", this.Ip, ex.Message);
      }
      catch (Exception ex)
      {
        this._logger.LogError("ExtractProperties ip=<{0}>, {1}", this.Ip, ex);
      }

      return null;
    }

    /// <summary>
    /// Resolved from the IoC container on each call; ExtractAlertProperties calls it once and uses
    /// the result to decide whether life counts are copied onto alerts.
    /// </summary>
    private bool IsAbe2Device() => IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet == OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.Abe2;

    private DeviceAlertsInfo ExtractAlertProperties()
    {
      DeviceAlertsInfo alertsInfo = new()
      {
        Alerts = new List<DeviceAlert>()
      };
      // A null vector means the read failed, because getVectorValue logs and swallows errors other
      // than timeouts, so the whole result is null rather than an empty alert list.
      var alertsColumn = this.getVectorValue(DevAlerts_ID);
      if (alertsColumn == null)
      {
        return null;
      }

      // These two are read at once and shared by every alert; a failed read gives null.
      alertsInfo.SysUpTime = this.GetPropertyValue(SysUpTime_ID).Value;
      alertsInfo.TotalPageCount = this.GetPropertyValue(PageCount_ID).Value;
      var isAbe2Device = IsAbe2Device();
      // Kept as Lazy: the device is queried only when the first Abe2 alert reads Value, and then
      // only once for the whole loop.
      var lifeCount = this.GetPropertyValue(LifeCount_ID);
      var colorLifeCount = this.GetPropertyValue(ColorLifeCount_ID);
      var parameters = PreloadMappedParameters();
      this._logger.LogDebug("ExtractProperties ip=<{0}>", this.Ip);

      Device3DData device3DData = null;
      QuaroRen quaroRen = null;
      var isWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
      var loadable = QuaroRen.IsLoadable;
      _logger.LogDebug($"isWindows: {isWindows}; isLoadable: {loadable}");

      // QuaroRen is only built when running on Windows and its native side reports it can load;
      // otherwise both stay null.
      if (isWindows && loadable)
      {
        device3DData = new Device3DData();
        quaroRen = new QuaroRen();
        quaroRen.Load3DBasicData(DeviceId, ModelName, this.controller, device3DData, null);
      }

      // The null-conditional comparison is false when device3DData is null, so quaroRen is only
      // used below when it was created and reported a positive vendor id.
      var quaroRenAvailable = isWindows && loadable && device3DData?.nVenderId > 0;
      _logger.LogDebug($"Use QuaroRen: {quaroRenAvailable}");

      lock (lockObj)
      {
        if (quaroRenAvailable)
        {
          quaroRen.CreateHandle(device3DData);
        }

        // Each entry is read as a seven-column row: severity, training level, group, group index,
        // location, code, description, in that order.
        foreach (ArrayList arrayList in alertsColumn)
        {
          var alert = this.GetAlertRow(arrayList);
          this._logger.LogDebug(
            $"0:{arrayList[0]} 1:{arrayList[1]} 2:{arrayList[2]} 3:{arrayList[3]} 4:{arrayList[4]} 5:{arrayList[5]} 6:{arrayList[6]}  ---   alertsRequestResult: Code={alert.Code}, Description={alert.Description}, Group={alert.Group}, GroupIndex={alert.GroupIndex}, Location={alert.Location}, TrainingLevel={alert.TrainingLevel}");
          // The duplicate check runs before the skip rules and relies on DeviceAlert equality;
          // only the first of equal rows is kept.
          if (alertsInfo.Alerts.Contains(alert))
          {
            _logger.LogDebug("DoWork(): Skip duplicated alert");
            continue;
          }

          if (this.IsSkipAlert(arrayList))
          {
            continue;
          }

          var decoded = false;

          if (quaroRenAvailable)
          {
            // The native table is reloaded with just this row, which is why tip index 0 is asked
            // for next.
            quaroRen.UpdateAlertTable(device3DData, new ArrayList { arrayList });
            alert.DecodedCode = (DecodedAlert)quaroRen.GetTipId(0, device3DData);
            decoded = alert.DecodedCode != DecodedAlert.None;
          }

          // Rows QuaroRen could not map (DecodedAlert.None), or all rows when QuaroRen is
          // unavailable, go through the code-keyed decoders instead.
          if (!decoded)
          {
            var decodedAlert = AlertsDecoder.DecodeAlert(alert, _logger, parameters);
            alert.DecodedCode = decodedAlert.Alert;
            alert.AlertMessageParameter = decodedAlert.AlertParameter;
          }

          alert.SysUpTime = alertsInfo.SysUpTime;
          alert.TotalPageCount = alertsInfo.TotalPageCount;
          // Reading Value here triggers the lazy life-count queries the first time.
          if (isAbe2Device)
          {
            alert.LifeCountTotal = lifeCount.Value;
            alert.ColorLifeCountTotal = colorLifeCount.Value;
            alert.TotalTotal = alertsInfo.TotalPageCount;
          }

          alert.SubSummary = this.GetSubSummary(alert);
          alertsInfo.Alerts.Add(alert);
        }
      }

      return alertsInfo;
    }

    /// <summary>
    /// Returns true for rows that should be hidden. Values are compared by their string form, so a
    /// column holding 503 as an int or as a string matches alike.
    /// </summary>
    private bool IsSkipAlert(ArrayList ar)
    {
      if (ar == null)
      {
        _logger.LogDebug("IsSkipAlert(): Alert table is null or not an ArrayList");
        return true;
      }

      // Rows without exactly seven columns are rejected before any column is indexed.
      if (ar.Count != 7)
      {
        _logger.LogDebug($"IsSkipAlert(): Alert table count is {ar.Count}");
        return true;
      }

      // Do not show "Ready" alert, hide internal state message
      if (ar[5].ToString().Equals("503"))
      {
        _logger.LogDebug("IsSkipAlert(): This alert table is 'Ready'");
        return true;
      }

      if (ar[5].ToString().Equals("1001"))
      {
        _logger.LogDebug(
          "IsSkipAlert(): This alert table is 'Sleep' or 'Please wait' or 'Low Power' etc...");
        return true;
      }

      // Do not show "Low Security" alert
      if (ar[5].ToString().Equals("7") && ar[0].ToString().Equals("5") && ar[2].ToString().Equals("2") &&
          ar[3].ToString().Equals("-1") && ar[4].ToString().Equals("0"))
      {
        _logger.LogDebug("IsSkipAlert(): This alert table is 'Low Security'");
        return true;
      }

      // A second row pattern that is also treated as 'Low Security': all of the first six columns
      // must match.
      if (ar[0].ToString().Equals("4") && ar[1].ToString().Equals("3") && ar[2].ToString().Equals("10") &&
          ar[3].ToString().Equals("1") && ar[4].ToString().Equals("0") && ar[5].ToString().Equals("1"))
      {
        _logger.LogDebug("IsSkipAlert(): This alert table is 'Low Security'");
        return true;
      }

      return false;
    }

    /// <summary>
    /// Wraps the read in a Lazy so nothing is sent until Value is read; any exception is logged and
    /// becomes null, so callers see null instead of an exception.
    /// </summary>
    private Lazy<int?> GetPropertyValue(int id)
    {
      return new Lazy<int?>((() =>
      {
        try
        {
          return this.controller.GetIntegerProperty(id);
        }
        catch (Exception ex)
        {
          this._logger.LogError("Canot get propertyId={0} for ip={1} exception: {2}", id, this.Ip,
            ex);
        }

        return new int?();
      }));
    }

    /// <summary>
    /// Timeouts are rethrown so they reach the catch blocks in ExtractProperties, which then return
    /// null; any other error is logged and gives null.
    /// </summary>
    private ArrayList getVectorValue(int id)
    {
      try
      {
        return this.controller.GetVectorValue(id, this._logger);
      }
      catch (DeviceControllerTimeoutException)
      {
        throw;
      }
      catch (Exception ex)
      {
        this._logger.LogError("Canot get propertyId={0} for ip={1} exception: {2}", id, this.Ip,
          ex);
      }

      return null;
    }

    private long? CalculateTotalTotal(IDeviceController controller, int? totalPageCount)
    {
      var vectorValue = this.getVectorValue(5178);
      if (vectorValue != null)
      {
        var fromTable1 = this.GetPropertyValue(5101).Value;
        var table1Count = fromTable1.HasValue ? (long?)fromTable1.GetValueOrDefault() : new long?();
        var fromTable2 = this.GetPropertyValue(5102).Value;
        var table2Count = fromTable2.HasValue ? (long?)fromTable2.GetValueOrDefault() : new long?();
        long? vectorCount = new long?(Convert.ToInt32(vectorValue[2]));
        var vectorCountOrZero = vectorCount ?? 0L;
        var table1CountOrZero = table1Count ?? 0L;
        var vectorAndTable1Sum = vectorCountOrZero + table1CountOrZero;
        var table2CountOrZero = table2Count ?? 0L;
        return vectorAndTable1Sum + table2CountOrZero;
      }

      return totalPageCount.HasValue ? new long?(totalPageCount.GetValueOrDefault()) : new long?();
    }

    /// <summary>
    /// Convert.ToInt32 throws if a column is not numeric. The enums are cast without a range check,
    /// so an unknown code value is kept as a raw number.
    /// </summary>
    private DeviceAlert GetAlertRow(ArrayList ar)
    {
      return new DeviceAlert
      {
        SeverityLevel = (AlertSeverityLevel)Convert.ToInt32(ar[0]),
        TrainingLevel = (AlertTrainingLevel)Convert.ToInt32(ar[1]),
        Group = (AlertGroup)Convert.ToInt32(ar[2]),
        GroupIndex = Convert.ToInt32(ar[3]),
        Location = Convert.ToInt32(ar[4]),
        Code = (AlertCode)Convert.ToInt32(ar[5]),
        Description = Convert.ToString(ar[6])
      };
    }

    /// <summary>
    /// IsColor is true only when the read succeeds and returns true; a failure or a null result
    /// gives false.
    /// </summary>
    private MappingAlertParameters ReadMappingAlertParameters(IDeviceController contr)
    {
      bool? isColor = null;
      try
      {
        isColor = contr.GetBoolProperty(5006, "color");
      }
      catch (Exception ex)
      {
        this._logger.LogError("Canot get propertyId={0} for ip={1} exception: {2}",
          5006, this.Ip, ex);
      }

      return new MappingAlertParameters()
      {
        IsColor = isColor.HasValue && isColor.Value
      };
    }

    /// <summary>
    /// Two rule sets give a sub-summary for TrayBinBelt-coded alerts; anything else, or a location
    /// or group index not listed, gives null. Example: an Error, Intermediate, DeviceHw alert with
    /// GroupIndex 1 and Location 3 returns BinEject.
    /// </summary>
    private SubSummary? GetSubSummary(DeviceAlert alert)
    {
      if ((alert.SeverityLevel == AlertSeverityLevel.Error || alert.SeverityLevel == AlertSeverityLevel.Warning) &&
          (alert.TrainingLevel == AlertTrainingLevel.Intermediate && alert.Group == AlertGroup.DeviceHw &&
           alert.GroupIndex == 1 && alert.Code == AlertCode.TrayBinBelt))
      {
        switch (alert.Location)
        {
          case 0:
          case 1:
            return new SubSummary?(SubSummary.TrayBinBelt);
          case 2:
            return new SubSummary?(SubSummary.DeliveryBin);
          case 3:
            return new SubSummary?(SubSummary.BinEject);
          case 4:
            return new SubSummary?(SubSummary.BinFold);
          case 5:
            return new SubSummary?(SubSummary.BinLift);
          case 10:
            return new SubSummary?(SubSummary.TrayBin1);
          default:
            return new SubSummary?();
        }
      }

      // Punch alerts at location 0 are told apart by GroupIndex instead; for example, GroupIndex
      // -1 gives PunchWasteFull. Only Error severity qualifies here, not Warning.
      if (alert.SeverityLevel == AlertSeverityLevel.Error && alert.TrainingLevel == AlertTrainingLevel.Intermediate &&
          (alert.Group == AlertGroup.Punch && alert.Location == 0) && alert.Code == AlertCode.TrayBinBelt)
      {
        switch (alert.GroupIndex)
        {
          case -1:
            return new SubSummary?(SubSummary.PunchWasteFull);
          case 1:
            return new SubSummary?(SubSummary.PunchHoleType);
          case 2:
            return new SubSummary?(SubSummary.PunchLevel);
          case 3:
            return new SubSummary?(SubSummary.PunchHPTClean);
          case 4:
            return new SubSummary?(SubSummary.PunchHPTUpTime);
          case 5:
            return new SubSummary?(SubSummary.PunchHPTNum);
          // Cases 6 and 7 each read the supported-alert vector from the device again and choose
          // the second sub-summary when the given id is listed.
          case 6:
            return new SubSummary?(!SupportedAlerts().Contains(31308)
              ? SubSummary.PunchMECCClean
              : SubSummary.PunchJOT1DecurlBrush1);
          case 7:
            return new SubSummary?(!SupportedAlerts().Contains(31309)
              ? SubSummary.PunchMECCUpTime
              : SubSummary.PunchJOT2DecurlBrush2);
          case 8:
            return new SubSummary?(SubSummary.PunchMECCPageNum);
        }
      }

      return new SubSummary?();
    }

    /// <summary>
    /// Collects integer ids from the supported-alert vector. Entries that do not parse are skipped,
    /// and a failed read gives an empty list, which makes cases 6 and 7 above pick their first
    /// option.
    /// </summary>
    private List<int> SupportedAlerts()
    {
      List<int> supportedAlertIds = new List<int>();
      var vectorValue = this.getVectorValue(5802);
      if (vectorValue != null)
      {
        foreach (var entry in vectorValue)
        {
          int alertId;
          if (int.TryParse(entry.ToString(), out alertId))
          {
            supportedAlertIds.Add(alertId);
          }
        }
      }

      return supportedAlertIds;
    }
  }
}
