/*
 * Turns the stored toner reading of a device into a consumables request, posts it to the Velvirel
 * API and returns an OperationStatusInfo. Post loads the reading and may reject it when the
 * zero-level USB setting is on. It then passes the reading and the device's general consumables to
 * ConstructPostConsumablesModel. That builder adds toner entries in a fixed order: black, waste,
 * then cyan, magenta and yellow for colour devices. Unnamed black or colour cartridges are
 * replaced by placeholder entries from GetDummyTonerInformation. Coverage is built bottom-up:
 * GetCoverageData pairs an average with a usage count, GetCoverageColor groups six channels, and
 * GetCoverageInformation wraps the copy, fax, printer and total groups together with a period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Ioc;
using NetGW.DataAccess.Data.Access.DataAccess.Device.Abstract;
using NetGW.Service.Gateway.Service.Abstract;
using VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;
using VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum;
using NetGW.Utility.DomainModel.Settings;
using NetGW.Utility.DomainModel.VelvirelIntegration;
using NetGW.Worker.EvriZa.Client;
using NetGW.Worker.EvriZa.Services.Abstract;
using CoveragePeriod = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.CoveragePeriod;
using OBROVIK.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OnOffType = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.OnOffType;
using OBROVIK.Utility.DomainModel.Environment;
using OBROVIK.Utility.Common.DistinguishableLogging;
using OBROVIK.Utility.Common.Security.Logger;

namespace NetGW.Worker.EvriZa.Services
{
    /// <summary>
    /// Service for connection with Velvirel api after intent sent.
    /// </summary>
    public sealed class VelvirelIntegrationConsumablesService : BaseVelvirelIntegrationService, IVelvirelIntegrationConsumablesService
    {
        /// <summary>
        /// The lazy logger.
        /// </summary>
        private readonly Lazy<ILogger<VelvirelIntegrationConsumablesService>> _lazyLogger =
            IoC.Instance().GetLazy<ILogger<VelvirelIntegrationConsumablesService>>();

        /// <summary>
        /// The lazy gateway settings.
        /// </summary>
        private readonly Lazy<IOptions<GatewaySettings>> lazyGatewaySettings = IoC.Instance().GetLazy<IOptions<GatewaySettings>>();

        /// <summary>
        /// Gets the logger for logging.
        /// </summary>
        private ILogger<VelvirelIntegrationConsumablesService> _logger => _lazyLogger.Value;

        /// <summary>
        /// The gateway settings.
        /// </summary>
        private GatewaySettings gatewaySettings => lazyGatewaySettings.Value?.Value;

        /// <summary>
        /// Find consumables by device ID then post them to the VELVIREL99.
        /// </summary>
        /// <param name="deviceId">The device ID cipher.</param>
        /// <returns>Operation status of post data.</returns>
        public async Task<OperationStatusInfo> Post(string deviceId)
        {
            // Every failure becomes a status instead of propagating to the caller, so callers only
            // ever receive an OperationStatusInfo.
            try
            {
                // The device ID reaches the logs only as a LogProtector.Hash value, never in plain
                // form, in each message of this method that names the device.
                _logger.LogDebug("Post consumables(" + OBROVIK.Utility.Common.Security.LogProtector.Hash(deviceId) + ")");
                // The record read here supplies both the levels checked below and every toner and
                // coverage field of the request.
                VELRITIX.Utility.DomainModel.Device.TonersGateway tonersGateway = _obrovikDeviceDataAccess.GetLatestTonersGateway(deviceId);
                // A missing toner record ends the call with ConsumablesCannotFind before any
                // request is built or any network call is made.
                if (tonersGateway == null)
                {
                    _logger.LogError("Cannot create request Request is null " + OBROVIK.Utility.Common.Security.LogProtector.Hash(deviceId));
                    _logger.DistinguishableDordalixLogging("PostConsumable Cannot find consumables for device " + OBROVIK.Utility.Common.Security.LogProtector.Hash(deviceId),
                                                               LogStatus.F);
                    return OperationStatusInfo.ConsumablesCannotFind;
                }
                else if (gatewaySettings.ZeroTonerLevelUsb == OnOffType.On &&
                    _deviceRegistrationDataAccess.GetDataToRegisterDevice(deviceId).BaseInfo
                                                .GwConnectionType == VELRITIX.Utility.DomainModel.Device.Enums.ConnectionType.DeviceDiscoveryApaWs &&
                    (tonersGateway.Black == 0 || (tonersGateway.IsColor == true && 
                                                 (tonersGateway.Yellow == 0 || tonersGateway.Magenta == 0 || tonersGateway.Cyan == 0))))
                {
                    // This is reached when ZeroTonerLevelUsb is On, the device registration has
                    // connection type DeviceDiscoveryApaWs, and either black is 0 or a colour
                    // device has yellow, magenta or cyan at 0. The && chain short-circuits, so the
                    // registration lookup runs only when the setting is On. A null level does not
                    // compare equal to 0, so unknown levels pass this check. If the settings
                    // resolve to null, reading ZeroTonerLevelUsb throws and the general catch
                    // returns ConnectionsFailed.
                    _logger.LogError("Some consumables for USB device " + OBROVIK.Utility.Common.Security.LogProtector.Hash(deviceId) + " is 0");
                    // The same status as a missing record is returned, so callers cannot tell a
                    // rejected zero reading from an absent one.
                    return OperationStatusInfo.ConsumablesCannotFind;
                }

                // General consumables come from _deviceDataAccess, which is a different data
                // access object from the _obrovikDeviceDataAccess that supplied the toner record.
                IEnumerable<GeneralConsumable> generalConsumables = _deviceDataAccess.SelectGeneralConsumables(deviceId);
                PostConsumablesRequest request = this.ConstructPostConsumablesModel(tonersGateway, generalConsumables, deviceId);
                // The client call uses the access token settings and proxy held by the base class,
                // and it reports success only as a bool.
                bool result = await _clinet.PostConsumables(request, deviceId, _settings.AccessTokenRequest, _proxy);
                _logger.LogDebug($"The device post consumable status for deviceId:{OBROVIK.Utility.Common.Security.LogProtector.Hash(deviceId)} is {result}");
                // A false result maps to ConnectionsFailed, which is the same status used when an
                // exception is thrown.
                return result ? OperationStatusInfo.Ok : OperationStatusInfo.ConnectionsFailed;
            }
            catch (DeviceNotRegisteredException)
            {
                // Unlike the general catch below, this path writes no log entry.
                return OperationStatusInfo.DeviceNotRegisteredInVelvirelIntegrationProcesor;
            }
            catch (Exception ex)
            {
                // This catches anything thrown above, including failures in data access, in
                // building the request and in the client call.
                _logger.SecureLogError(ex, $"Exception occured during posting consumables");
                _logger.DistinguishableDordalixLogging("PostConsumable Occurred exception " + OBROVIK.Utility.Common.Security.LogProtector.Hash(deviceId),
                                                           LogStatus.F);
                return OperationStatusInfo.ConnectionsFailed;
            }
        }

        /// <summary>
        /// The toner list depends on which names are present. A null name for black, cyan, magenta
        /// or yellow yields a placeholder entry, but a null waste name leaves the waste entry out
        /// entirely. For example, a colour device with all names set and Waste 0 produces the
        /// entries Bk, Wst (Over), C, M and Y, in that order.
        /// </summary>
        private PostConsumablesRequest ConstructPostConsumablesModel(TonersGateway data, IEnumerable<GeneralConsumable> generalConsumables, string deviceId)
        {
            // Time is taken from the record's DateAdded, converted to milliseconds, not from the
            // current clock, so resending the same record keeps its original timestamp.
            ConsumableDetails consumableDetails = new ConsumableDetails()
            {
                DeviceId = deviceId,
                Time = DateTimeUtil.DateTimeToMilliSec(data.DateAdded),
                TonerInformation = new List<VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation>(),
                CoverageInformation = this.GetCoverageInformation(data)
            };

            // Black
            if (data.BlackTonerName != null)
            {
                VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation tonerInformation = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation()
                {
                    TonerType = TonerType.TonerTypeBk,
                    Name = data.BlackTonerName,
                    TonerStatus = new TonerStatus()
                };
                
                // A black name that is empty rather than null still produces an entry, but its
                // TonerStatus has Level and Exist left unspecified.
                if (!string.IsNullOrEmpty(data.BlackTonerName))
                {
                    // A null Black level is sent as 0, with Exist still marked as present.
                    tonerInformation.TonerStatus.Level = data.Black.GetValueOrDefault();
                    tonerInformation.TonerStatus.LevelSpecified = true;
                    tonerInformation.TonerStatus.Exist = TonerExistType.ExistTypeExist;
                    tonerInformation.TonerStatus.ExistSpecified = true;
                }

                consumableDetails.TonerInformation.Add(tonerInformation);
            }
            else
            {
                consumableDetails.TonerInformation.Add(GetDummyTonerInformation(TonerType.TonerTypeBk));
            }

            // Waste
            if (data.WasteTonerName != null)
            {
                VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation tonerInformation = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation()
                {
                    TonerType = TonerType.TonerTypeWst,
                    Name = data.WasteTonerName,
                    TonerStatus = new TonerStatus()
                };

                // Waste carries a status code rather than a level. 0 maps to Over, -1 maps to
                // Unknown, and any other value, including other negatives, maps to Normal. No
                // Level is ever set for waste.
                if (data.Waste.HasValue)
                {
                    if (data.Waste.GetValueOrDefault() == 0)
                    {
                        tonerInformation.TonerStatus.WasteTonerStatus = WasteTonerStatusType.WasteTonerStatusTypeOver;
                        tonerInformation.TonerStatus.WasteTonerStatusSpecified = true;
                    }
                    else if (data.Waste.GetValueOrDefault() == -1)
                    {
                        tonerInformation.TonerStatus.WasteTonerStatus = WasteTonerStatusType.WasteTonerStatusTypeUnknown;
                        tonerInformation.TonerStatus.WasteTonerStatusSpecified = true;
                    }
                    else
                    {
                        tonerInformation.TonerStatus.WasteTonerStatus = WasteTonerStatusType.WasteTonerStatusTypeNormal;
                        tonerInformation.TonerStatus.WasteTonerStatusSpecified = true;
                    }

                    tonerInformation.TonerStatus.Exist = TonerExistType.ExistTypeExist;
                    tonerInformation.TonerStatus.ExistSpecified = true;
                }
                else
                {
                    // A named waste container with no Waste value is reported as not existing.
                    tonerInformation.TonerStatus.Exist = TonerExistType.ExistTypeNone;
                    tonerInformation.TonerStatus.ExistSpecified = true;
                }

                consumableDetails.TonerInformation.Add(tonerInformation);
            }

            // Color
            if (data.IsColor.HasValue)
            {
                // Colour entries are added only when IsColor is true. When IsColor is null or
                // false, the list holds only black and, if it is named, waste.
                if (data.IsColor.Value)
                {
                    // Cyan
                    if (data.CyanTonerName != null)
                    {
                        VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation tonerInformation = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation()
                        {
                            TonerType = TonerType.TonerTypeC,
                            Name = data.CyanTonerName,
                            TonerStatus = new TonerStatus()
                        };

                        // Unlike black, an empty colour name is not checked. Once the name is
                        // non-null, the level (null is read as 0) and Exist are always specified.
                        tonerInformation.TonerStatus.Level = data.Cyan.GetValueOrDefault();
                        tonerInformation.TonerStatus.LevelSpecified = true;
                        tonerInformation.TonerStatus.Exist = TonerExistType.ExistTypeExist;
                        tonerInformation.TonerStatus.ExistSpecified = true;

                        consumableDetails.TonerInformation.Add(tonerInformation);
                    }
                    else
                    {
                        // A cyan cartridge without a name is sent as a placeholder with Level -1
                        // and Exist None.
                        consumableDetails.TonerInformation.Add(GetDummyTonerInformation(TonerType.TonerTypeC));
                    }

                    // Magenta
                    if (data.MagentaTonerName != null)
                    {
                        VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation tonerInformation = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation()
                        {
                            TonerType = TonerType.TonerTypeM,
                            Name = data.MagentaTonerName,
                            TonerStatus = new TonerStatus()
                        };

                        tonerInformation.TonerStatus.Level = data.Magenta.GetValueOrDefault();
                        tonerInformation.TonerStatus.LevelSpecified = true;
                        tonerInformation.TonerStatus.Exist = TonerExistType.ExistTypeExist;
                        tonerInformation.TonerStatus.ExistSpecified = true;

                        consumableDetails.TonerInformation.Add(tonerInformation);
                    }
                    else
                    {
                        // Magenta follows the same rule, getting a placeholder when its name is
                        // null.
                        consumableDetails.TonerInformation.Add(GetDummyTonerInformation(TonerType.TonerTypeM));
                    }

                    // Yellow
                    if (data.YellowTonerName != null)
                    {
                        VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation tonerInformation = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation()
                        {
                            TonerType = TonerType.TonerTypeY,
                            Name = data.YellowTonerName,
                            TonerStatus = new TonerStatus()
                        };

                        tonerInformation.TonerStatus.Level = data.Yellow.GetValueOrDefault();
                        tonerInformation.TonerStatus.LevelSpecified = true;
                        tonerInformation.TonerStatus.Exist = TonerExistType.ExistTypeExist;
                        tonerInformation.TonerStatus.ExistSpecified = true;

                        consumableDetails.TonerInformation.Add(tonerInformation);
                    }
                    else
                    {
                        // Yellow likewise gets a placeholder when its name is null.
                        consumableDetails.TonerInformation.Add(GetDummyTonerInformation(TonerType.TonerTypeY));
                    }
                }
            }

            // The general consumables are copied into a list. A null sequence would make ToList
            // throw, and Post turns that into ConnectionsFailed.
            consumableDetails.GeneralConsumableInformation = generalConsumables.ToList();

            PostConsumablesRequest postConsumablesRequest = new PostConsumablesRequest()
            {
                ConsumableDetails = consumableDetails
            };

            return postConsumablesRequest;
        }

        /// <summary>
        /// Creates a placeholder entry that marks a cartridge as absent, with Level -1 and Exist
        /// None, and with both Specified flags set to true.
        /// </summary>
        private VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation GetDummyTonerInformation(VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerType tonerType)
        {
            VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation tonerInformation = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation()
            {
                TonerType = tonerType,
                TonerStatus = new TonerStatus()
                {
                    Level = -1,
                    LevelSpecified = true,
                    Exist = TonerExistType.ExistTypeNone,
                    ExistSpecified = true
                }
            };

            // The name is chosen per colour. Any other type, such as waste, keeps a null name,
            // although ConstructPostConsumablesModel only asks for the four colour types.
            switch (tonerType)
            {
                case TonerType.TonerTypeBk:
                    tonerInformation.Name = "Black Container";
                    break;
                case TonerType.TonerTypeC:
                    tonerInformation.Name = "Cyan Container";
                    break;
                case TonerType.TonerTypeM:
                    tonerInformation.Name = "Magenta Container";
                    break;
                case TonerType.TonerTypeY:
                    tonerInformation.Name = "Yellow Container";
                    break;
                default:
                    break;
            }
            return tonerInformation;
        }

        /// <summary>
        /// An object is always returned, even when the period and all four coverage groups are
        /// null, so every request carries a CoverageInformation value.
        /// </summary>
        private CoverageInformation GetCoverageInformation(TonersGateway toners)
        {
            return new CoverageInformation()
            {
                Period = this.GetCoveragePeriod(toners),
                Value = new CoverageType()
                {
                    Copy = this.GetCopyCoverageColor(toners),
                    Fax = this.GetFaxCoverageColor(toners),
                    Printer = this.GetPrinterCoverageColor(toners),
                    Total = this.GetTotalCoverageColor(toners)
                }
            };
        }

        /// <summary>
        /// Returns null only when both dates are missing. If one is present, the other defaults to
        /// 0; for example, start 1000 and end null give StartDate 1000 and EndDate 0.
        /// </summary>
        private CoveragePeriod GetCoveragePeriod(TonersGateway toners)
        {
            if (toners.PeriodEndDate == null && toners.PeriodStartDate == null)
            {
                return null;
            }

            CoveragePeriod coveragePeriod = new CoveragePeriod()
            {
                EndDate = toners.PeriodEndDate ?? 0,
                StartDate = toners.PeriodStartDate ?? 0
            };

            return coveragePeriod;
        }

        /// <summary>
        /// Each of the four coverage getters reads the same six channels (BlackColor,
        /// BlackMonochrome, BlackTotal, Cyan, Magenta and Yellow) from average and usage fields
        /// carrying its own prefix, and the null rules of GetCoverageData apply to each channel.
        /// </summary>
        private CoverageColor GetCopyCoverageColor(TonersGateway toners)
        {
            CoverageData copyBlackColor = this.GetCoverageData(toners.CopyBlackColorAvg, toners.CopyBlackColorUsage);
            CoverageData copyBlackMonochrome = this.GetCoverageData(toners.CopyBlackMonochromeAvg, toners.CopyBlackMonochromeUsage);
            CoverageData copyBlackTotal = this.GetCoverageData(toners.CopyBlackTotalAvg, toners.CopyBlackTotalUsage);
            CoverageData copyCyan = this.GetCoverageData(toners.CopyCyanAvg, toners.CopyCyanUsage);
            CoverageData copyMagenta = this.GetCoverageData(toners.CopyMagentaAvg, toners.CopyMagentaUsage);
            CoverageData copyYellow = this.GetCoverageData(toners.CopyYellowAvg, toners.CopyYellowUsage);

            return this.GetCoverageColor(copyBlackColor, copyBlackMonochrome, copyBlackTotal, copyCyan, copyMagenta, copyYellow);
        }

        /// <summary>
        /// Fax coverage reads the Fax-prefixed average and usage fields.
        /// </summary>
        private CoverageColor GetFaxCoverageColor(TonersGateway toners)
        {
            CoverageData faxBlackColor = this.GetCoverageData(toners.FaxBlackColorAvg, toners.FaxBlackColorUsage);
            CoverageData faxBlackMonochrome = this.GetCoverageData(toners.FaxBlackMonochromeAvg, toners.FaxBlackMonochromeUsage);
            CoverageData faxBlackTotal = this.GetCoverageData(toners.FaxBlackTotalAvg, toners.FaxBlackTotalUsage);
            CoverageData faxCyan = this.GetCoverageData(toners.FaxCyanAvg, toners.FaxCyanUsage);
            CoverageData faxMagenta = this.GetCoverageData(toners.FaxMagentaAvg, toners.FaxMagentaUsage);
            CoverageData faxYellow = this.GetCoverageData(toners.FaxYellowAvg, toners.FaxYellowUsage);

            return this.GetCoverageColor(faxBlackColor, faxBlackMonochrome, faxBlackTotal, faxCyan, faxMagenta, faxYellow);
        }

        /// <summary>
        /// Printer coverage reads the Printer-prefixed average and usage fields.
        /// </summary>
        private CoverageColor GetPrinterCoverageColor(TonersGateway toners)
        {
            CoverageData printerBlackColor = this.GetCoverageData(toners.PrinterBlackColorAvg, toners.PrinterBlackColorUsage);
            CoverageData printerBlackMonochrome = this.GetCoverageData(toners.PrinterBlackMonochromeAvg, toners.PrinterBlackMonochromeUsage);
            CoverageData printerBlackTotal = this.GetCoverageData(toners.PrinterBlackTotalAvg, toners.PrinterBlackTotalUsage);
            CoverageData printerCyan = this.GetCoverageData(toners.PrinterCyanAvg, toners.PrinterCyanUsage);
            CoverageData printerMagenta = this.GetCoverageData(toners.PrinterMagentaAvg, toners.PrinterMagentaUsage);
            CoverageData printerYellow = this.GetCoverageData(toners.PrinterYellowAvg, toners.PrinterYellowUsage);

            return this.GetCoverageColor(printerBlackColor, printerBlackMonochrome, printerBlackTotal, printerCyan, printerMagenta, printerYellow);
        }

        /// <summary>
        /// Total coverage reads the Total-prefixed fields, which are stored on the record rather
        /// than summed here from the copy, fax and printer figures.
        /// </summary>
        private CoverageColor GetTotalCoverageColor(TonersGateway toners)
        {
            CoverageData totalBlackColor = this.GetCoverageData(toners.TotalBlackColorAvg, toners.TotalBlackColorUsage);
            CoverageData totalBlackMonochrome = this.GetCoverageData(toners.TotalBlackMonochromeAvg, toners.TotalBlackMonochromeUsage);
            CoverageData totalBlackTotal = this.GetCoverageData(toners.TotalBlackTotalAvg, toners.TotalBlackTotalUsage);
            CoverageData totalCyan = this.GetCoverageData(toners.TotalCyanAvg, toners.TotalCyanUsage);
            CoverageData totalMagenta = this.GetCoverageData(toners.TotalMagentaAvg, toners.TotalMagentaUsage);
            CoverageData totalYellow = this.GetCoverageData(toners.TotalYellowAvg, toners.TotalYellowUsage);

            return this.GetCoverageColor(totalBlackColor, totalBlackMonochrome, totalBlackTotal, totalCyan, totalMagenta, totalYellow);
        }

        /// <summary>
        /// Collapses to null only when all six channels are null. Otherwise a partly filled
        /// CoverageColor is returned, with the missing channels left null.
        /// </summary>
        private CoverageColor GetCoverageColor(
            CoverageData blackColor,
            CoverageData blackMonochrome,
            CoverageData blackTotal,
            CoverageData cyan,
            CoverageData magenta,
            CoverageData yellow)
        {
            if (blackColor == null && blackMonochrome == null && blackTotal == null &&
                cyan == null && magenta == null && yellow == null)
            {
                return null;
            }

            CoverageColor coverage = new CoverageColor()
            {
                BlackColor = blackColor,
                BlackMonochrome = blackMonochrome,
                BlackTotal = blackTotal,
                Cyan = cyan,
                Magenta = magenta,
                Yellow = yellow
            };

            return coverage;
        }

        /// <summary>
        /// A channel exists when either its average or its usage is set. The missing half of the
        /// pair is still passed to the base class's LongToUInt32, which decides the value used for
        /// null.
        /// </summary>
        private CoverageData GetCoverageData(long? average, long? usage)
        {
            if (average == null && usage == null)
            {
                return null;
            }

            CoverageData coverageData = new CoverageData()
            {
                Avergae = this.LongToUInt32(average),
                UsagePage = this.LongToUInt32(usage)
            };

            return coverageData;
        }
    }
}
