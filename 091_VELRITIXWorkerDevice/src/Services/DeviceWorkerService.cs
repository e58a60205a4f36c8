/*
 * Stores polled printer data (location, asset number, toners, counters, certificates,
 * applications, optional functions, alerts, waste-toner and authentication state) through
 * data-access services that are resolved lazily from the IoC container. It also queries device
 * controllers for some of these values. Alerts follow one of two paths. MergeAndUpdateDeviceAlerts
 * loads the stored current alerts, injects synthetic admin online/offline alerts, and either
 * completes everything or lets GetDeviceAlertsForMerge split the alerts into completed and new
 * sets. AddAlertToUnmergedTable normalises a poll's alerts and stores them unmerged. For toner
 * prediction, AddTonerPeriodicDays loads histories and finds the prediction service through the
 * registry client. It then posts one per-color history, built by GetFullHistory, for each toner
 * that has a level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.Core.Exceptions;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.DeviceSettingsControllers;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.FunctionalityController;
using VELRITIX.AccessDevice.FunctionalityController.Controllers;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.Analytics.TonerPrediction;
using VELRITIX.Analytics.TonerPrediction.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors;
using VELRITIX.Service.DeviceSettingsCore.Exceptions;
using VELRITIX.Service.DeviceSettingsCore.Interfaces;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.ActiveReport;
using VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.Counter;
using VELRITIX.Utility.DomainModel.Consumables;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Certificates;
using VELRITIX.Utility.DomainModel.DeviceController.Dictionary;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.Device.Converters;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Interfaces;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.Device.Utils;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Extensions;
using VELRITIX.Utility.DomainModel.DeviceSettingsParams;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.IoT.Snmp;
using VELRITIX.Utility.DomainModel.IoT.Snmp.Implementation.IoLogic.Enum;
using VELRITIX.Utility.DomainModel.IoT.Snmp.ProtocolValues.Enum;
using VELRITIX.Utility.DomainModel.ImportMinezo;
using VELRITIX.Utility.DomainModel.Installer.Dictionaries;
using VELRITIX.Utility.DomainModel.Installer.DeviceSettingsWorker;
using VELRITIX.Utility.DomainModel.Installer.Setting;
using VELRITIX.Utility.DomainModel.PortManagement.HyPAS;
using VELRITIX.Utility.DomainModel.Scep;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction;
using VELRITIX.Utility.DomainModel.TonerReplacementPrediction.Enum;
using OBROVIK.Utility.DomainModel.WorkflowTask;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Worker.Base.Models;
using VELRITIX.Service.Device.Extensions;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.ProtocolHandlers.V2.ErrorStatus;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using VELRITIX.Utility.DomainModel.DeviceController.Exceptions;
using VELRITIX.Utility.Common;
using Newtonsoft.Json;
using Quartz.Util;
using VELRITIX.Utility.DomainModel.DeviceSettings.Dictionaries;
using BaseUtilities = VELRITIX.Utility.Common.BaseUtilities;
using OBROVIK.Utility.Ioc;
using VELRITIX.Utility.DomainModel.Device.Certificates;

namespace VELRITIX.Worker.Device.Services
{
    public partial class DeviceWorkerService : WorkerServiceExtension, IDeviceWorkerService
    {
        /// <summary>
        /// Supported-type id passed to UiModelHandler when IsSnmpV3AuthSupported looks up the
        /// model's supported type and its parameter list.
        /// </summary>
        private const int SnmpSupportedTypeId = 10152;

        /// <summary>
        /// Resolved on first access through `log`, so the container is only consulted when
        /// something is actually logged.
        /// </summary>
        private readonly Lazy<ILogger<DeviceWorkerService>> logger = IoC.Instance().GetLazy<ILogger<DeviceWorkerService>>();

        public ILogger<DeviceWorkerService> log => logger.Value;
        
        /// <summary>
        /// Each data-access dependency is created from the container on its first `.Value` read,
        /// not when the service is constructed.
        /// </summary>
        private Lazy<IDeviceWorkerDataAccess> deviceWorkerDa = new Lazy<IDeviceWorkerDataAccess>(() => IoC.Instance().Get<IDeviceWorkerDataAccess>());
        private Lazy<IDeviceAlertDataAccess> deviceAlertDa = new Lazy<IDeviceAlertDataAccess>(() => IoC.Instance().Get<IDeviceAlertDataAccess>());
        private Lazy<IDeviceDataAccess> deviceDa = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private readonly Lazy<IScepDataAccess> scepDa = IoC.Instance().GetLazy<IScepDataAccess>();
        private Lazy<ICertificateDataAccess> certificateDataAccess = new Lazy<ICertificateDataAccess>(() => IoC.Instance().Get<ICertificateDataAccess>());
        private readonly Lazy<IRegistryClient> registryClient = IoC.Instance().GetLazy<IRegistryClient>();


        /// <summary>
        /// Delegates to the worker data access and returns its success flag unchanged; no
        /// validation is done here.
        /// </summary>
        public bool UpdateDeviceLocation(string deviceId, string deviceIp, string location)
        {
            return deviceWorkerDa.Value.UpdateDeviceLocation(deviceId, deviceIp, location);
        }

        /// <summary>
        /// Pass-through to the worker data access; the boolean result comes straight from the
        /// store.
        /// </summary>
        public bool UpdateDeviceAssetNumber(string deviceId, string assetNumber)
        {
            return deviceWorkerDa.Value.UpdateDeviceAssetNumber(deviceId, assetNumber);
        }

        /// <summary>
        /// Reads the most recently stored toner levels from the device store, not from the device.
        /// </summary>
        public Toners GetLastDeviceToners(string deviceId)
        {
            return deviceDa.Value.GetLastDeviceToners(deviceId);
        }

        /// <summary>
        /// A fresh DeviceUpdateAdditionalParams with its default values accompanies every toner
        /// write made through this method.
        /// </summary>
        public bool UpdateDeviceToners(string deviceId, Toners toners)
        {
            return deviceWorkerDa.Value.UpdateDeviceToners(deviceId, toners, new DeviceUpdateAdditionalParams());
        }
        /// <summary>
        /// Gateway toner levels go through a separate data-access method from the regular Toners
        /// type.
        /// </summary>
        public bool UpdateTonersGateway(string deviceId, TonersGateway toners)
        {
            return deviceWorkerDa.Value.UpdateTonersGateway(deviceId, toners);
        }

        /// <summary>
        /// Writes the general extraction properties keyed by both device id and IP, returning the
        /// store's result.
        /// </summary>
        public bool UpdateGeneralDeviceProperties(string deviceId, string deviceIp, GeneralDeviceExtractionProperties properties)
        {
            return deviceWorkerDa.Value.UpdateGeneralDeviceProperties(deviceId, deviceIp, properties);
        }

        /// <summary>
        /// Counters are inserted or updated together with a default DeviceUpdateAdditionalParams,
        /// like the toner update above.
        /// </summary>
        public bool UpdateDeviceCounters(string deviceId, DeviceCounters counters)
        {
            return deviceWorkerDa.Value.InsertOrUpdateAddedTimeDeviceCounters(deviceId, counters, new DeviceUpdateAdditionalParams());
        }

        /// <summary>
        /// Reads the stored gateway counters before writing. If the new poll does not pass
        /// IsPolledSuccessfully against them, the old counters are written back and false is
        /// returned, so an incomplete poll never replaces a complete set.
        /// </summary>
        public bool UpdateDeviceCountersGateway(string deviceId, DeviceCountersGateway counters)
        {
            DeviceCountersGateway oldCounters = GetDeviceCountersGateway(deviceId);

            // The old counters must be read before any write, because both the check and the
            // fallback write depend on the previously stored values.
            if (!counters.IsPolledSuccessfully(oldCounters))
            {
                log.LogError("Some counters were missing save old counters");
                deviceWorkerDa.Value.InsertOrUpdateAddedTimeDeviceCounters(deviceId, oldCounters);

                return false;
            }

            return deviceWorkerDa.Value.InsertOrUpdateAddedTimeDeviceCounters(deviceId, counters);
        }

        /// <summary>
        /// Replaces the device's certificate list through the worker data access and returns its
        /// result.
        /// </summary>
        public bool UpdateDeviceCertificates(string deviceId, IEnumerable<DeviceCertificate> certificates)
        {
            return deviceWorkerDa.Value.UpdateDeviceCertificates(deviceId, certificates);
        }

        /// <summary>
        /// Protocol constraints are stored through the certificate data access, and any failure
        /// there is not reported back to the caller.
        /// </summary>
        public void UpdateProtocolsConstraints(string deviceId, AvailableProtocolsConstraints constraints)
        {
            certificateDataAccess.Value.InsertOrUpdateProtocolConstraints(deviceId, constraints);
        }

        /// <summary>
        /// Convenience overload that discards both out lists of active alerts.
        /// </summary>
        public bool MergeAndUpdateDeviceAlerts(string deviceId, DeviceAlertsInfo newAlerts, DeviceStatus deviceStatus)
        {
            return MergeAndUpdateDeviceAlerts(deviceId, newAlerts, deviceStatus, out _, out _);
        }

        /// <summary>
        /// Returns the data-access result. newActiveAlerts receives the alerts considered active
        /// after this poll, and oldActiveAlerts receives the stored current alerts after VELVIREL
        /// filtering. When no new alerts exist and nothing was filtered out, all stored alerts are
        /// marked completed; otherwise only the differences are merged.
        /// </summary>
        public bool MergeAndUpdateDeviceAlerts(string deviceId, DeviceAlertsInfo newAlertsInfo, DeviceStatus deviceStatus, out List<DeviceAlert> newActiveAlerts, out List<DeviceAlert> oldActiveAlerts)
        {
            // The full stored current-alert set is the baseline for both the merge and the
            // oldActiveAlerts output.
            var currentDeviceAlerts = deviceAlertDa.Value.GetFullCurrentDeviceAlerts(deviceId);
            var hadCompletedVelvirelAlerts = false;

            // In the VELVIREL feature set, current alerts whose decoded code is a gateway alert are
            // dropped from the current list. Leaving them out of the merge completes them, and the
            // flag below forces a merge even when the poll brought no alerts.
            if (IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet == OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.VELVIREL)
            {
                // Selects current alerts whose decoded code appears in the gateway alert list;
                // these are removed from the baseline below.
                var velvirelAlertsToComplete = currentDeviceAlerts.Where(alert => VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.GatewayConstants.GetAlerts().Contains(alert.DecodedCode)).ToList();

                hadCompletedVelvirelAlerts = velvirelAlertsToComplete.Count() > 0;

                if (hadCompletedVelvirelAlerts)
                {
                    currentDeviceAlerts = currentDeviceAlerts.Except(velvirelAlertsToComplete);
                }
            }

            var newAlerts = newAlertsInfo?.Alerts;

            // For admin states, a synthetic OK alert carrying the admin online/offline decoded
            // code is added, so the device's admin status is persisted like any other alert.
            if (deviceStatus == DeviceStatus.AdminOffLine || deviceStatus == DeviceStatus.AdminOnLine)
            {
                var polledDeviceOnlineAlert = new DeviceAlert
                {
                    Code = Utility.DomainModel.Device.Alerts.Enum.AlertCode.OK,
                    Description = string.Empty,
                };

                // AdminOnLine ignores the poll's alerts. Both lists are rebuilt from the stored
                // alerts without the AdminOffline marker, so that marker drops out of the merge
                // and is completed, while every other stored alert stays current.
                if (deviceStatus == DeviceStatus.AdminOnLine)
                {
                    polledDeviceOnlineAlert.DecodedCode = Utility.DomainModel.Device.Alerts.Enum.DecodedAlert.DeviceStatusAdminOnline;
                    // No poll data is used in the online case, so the page count comes from the
                    // latest stored value and the uptime is fixed at 0.
                    polledDeviceOnlineAlert.TotalPageCount = deviceWorkerDa.Value.GetDeviceLatestTotalPageCount(deviceId);
                    polledDeviceOnlineAlert.SysUpTime = 0;

                    newActiveAlerts = new List<DeviceAlert>(currentDeviceAlerts.Where(alert => alert.DecodedCode != Utility.DomainModel.Device.Alerts.Enum.DecodedAlert.DeviceStatusAdminOffline));
                    newAlerts = new List<DeviceAlert>(newActiveAlerts);
                }
                else
                {
                    // AdminOffLine keeps the poll's alerts and stamps the marker with the poll's
                    // own page count and uptime.
                    polledDeviceOnlineAlert.DecodedCode = Utility.DomainModel.Device.Alerts.Enum.DecodedAlert.DeviceStatusAdminOffline;
                    polledDeviceOnlineAlert.TotalPageCount = newAlertsInfo.TotalPageCount;
                    polledDeviceOnlineAlert.SysUpTime = newAlertsInfo.SysUpTime;

                    newActiveAlerts = new List<DeviceAlert>(newAlerts);
                }

                // The marker is added only when no alert already has its decoded code. This avoids
                // a duplicate when the stored or polled alerts already contain it.
                if (newActiveAlerts.FirstOrDefault(alert => alert.DecodedCode == polledDeviceOnlineAlert.DecodedCode) == null)
                    newActiveAlerts.Add(polledDeviceOnlineAlert);

                if (newAlerts.FirstOrDefault(alert => alert.DecodedCode == polledDeviceOnlineAlert.DecodedCode) == null)
                    newAlerts.Add(polledDeviceOnlineAlert);
            }
            else
            {
                // For non-admin statuses, only the out list is deduplicated with Distinct;
                // newAlerts itself goes to the merge as received.
                newActiveAlerts = new List<DeviceAlert>(newAlerts.Distinct());
            }

            // Taken after the VELVIREL filtering, so the alerts dropped above are not reported as old
            // active alerts.
            oldActiveAlerts = new List<DeviceAlert>(currentDeviceAlerts);

            // No unhandled alerts from new alert data and no completed VELVIREL alerts.
            if (!newAlerts.Any() && !hadCompletedVelvirelAlerts)
            {
                deviceAlertDa.Value.SetAllCompletedDeviceAlerts(deviceId);
                return true;
            }

            // Alerts present in both sets are left unchanged in the store; only the differences
            // are sent to MergeAlerts.
            var alertsResult = GetDeviceAlertsForMerge(newAlerts, currentDeviceAlerts);
            return deviceAlertDa.Value.MergeAlerts(deviceId, alertsResult);
        }

        /// <summary>
        /// Replaces the stored HyPAS application list for the device and returns the store's
        /// result.
        /// </summary>
        public bool UpdateHyPASApplications(string deviceId, IEnumerable<HyPASApplication> applications)
        {
            return deviceWorkerDa.Value.UpdateHyPASApplications(deviceId, applications);
        }

        /// <summary>
        /// Replaces the stored optional functions for the device through the worker data access.
        /// </summary>
        public bool UpdateOptionalFunctions(string deviceId, IEnumerable<OptionalFunction> optionalFunctions)
        {
            return deviceWorkerDa.Value.UpdateOptionalFunctions(deviceId, optionalFunctions);
        }
                
        /// <summary>
        /// Reads stored counters from the device store; no device communication happens here.
        /// </summary>
        public DeviceCounters GetDeviceCounters(string deviceId)
        {
            return deviceDa.Value.GetDeviceCounters(deviceId);
        }

        /// <summary>
        /// Also used by UpdateDeviceCountersGateway as the baseline for its completeness check.
        /// </summary>
        public DeviceCountersGateway GetDeviceCountersGateway(string deviceId)
        {
            return deviceDa.Value.GetDeviceCountersGateway(deviceId);
        }

        /// <summary>
        /// Returns false only in one case: the model has a supported type, that type has a
        /// parameter list, the method maps to a protocol string in SnmpV3AuthDictionary, and that
        /// string is missing from the list. An unknown model, a missing list or an unmapped method
        /// all yield true.
        /// </summary>
        public static bool IsSnmpV3AuthSupported(AuthProtocol snmpMethod, string modelName)
        {
            var uiModel = UiModelHandler.getUiModelHandler();
            String soltNavi = uiModel.getSupportedType(SnmpSupportedTypeId, modelName);

            if (soltNavi != null)
            {
                ArrayList authProtocols = uiModel.getSupportedParameter(SnmpSupportedTypeId, soltNavi);

                if (authProtocols != null)
                {
                    if (SnmpV3AuthDictionary.authProtocolToParamsDict.TryGetValue(snmpMethod, out string protocol))
                    {
                        if (!authProtocols.Contains(protocol))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the stored DeviceProperties and converts them to the extraction-properties shape
        /// used by the worker.
        /// </summary>
        public GeneralDeviceExtractionProperties GetGeneralDeviceProperties(string deviceId)
        {
            return deviceDa.Value.GetDeviceProperties(deviceId).Convert();
        }

        /// <summary>
        /// Tags and connection parameters are applied independently, so a failure in one does not
        /// skip the other. The status becomes Failure if either update fails or is refused, and
        /// ContinueTargetExecutionChain is always true.
        /// </summary>
        public OperationExecutionResult UpdateDeviceProperties(string deviceId, SetDevicePropertiesRequest properties, bool isLocalDeviceAgent)
        {
            var operationExecutionStatus = OperationExecutionStatus.Success;

            // A null Tags object skips the tag update entirely; because of short-circuiting, the
            // store is only called when tags are present.
            if (properties.Tags != null && !deviceDa.Value.UpdateDeviceTags(deviceId, properties.Tags.Tags, properties.TagsOperationType))
            {
                operationExecutionStatus = OperationExecutionStatus.Failure;
            }

            if (properties.ConnectionParams != null)
            {
                // Connection parameters are refused for a local device agent, and this alone marks
                // the result as Failure.
                if (isLocalDeviceAgent)
                {
                    log.LogWarning("Cannot set communication settings for local device agent");
                    operationExecutionStatus = OperationExecutionStatus.Failure;

                }
                else
                {
                    DeviceProperties deviceProperties = deviceDa.Value.GetDeviceProperties(deviceId);

                    // An SNMPv3 auth method that the stored base model does not support is
                    // replaced with SHA before saving. This change is made on the caller's request
                    // object.
                    if (!IsSnmpV3AuthSupported(properties.ConnectionParams.SnmpV3AuthentycationMethod, deviceProperties.BaseInfo.BaseModelName))
                    {
                        properties.ConnectionParams.SnmpV3AuthentycationMethod = AuthProtocol.SHA;
                    }

                    if (!deviceDa.Value.UpdateDeviceConnectionParams(deviceId, properties.ConnectionParams))
                    {
                        operationExecutionStatus = OperationExecutionStatus.Failure;
                    }
                }
            }

            return new OperationExecutionResult
            {
                Status = operationExecutionStatus,
                ContinueTargetExecutionChain = true
            };
        }

        /// <summary>
        /// Reads the AuthenticationInformation system property first. If that result is missing or
        /// an error, the mode is taken from the authentication settings controller instead. Any
        /// exception, or an unresolvable type, returns false without writing; otherwise the store's
        /// result is returned.
        /// </summary>
        public bool UpdateDeviceAuthenticationMode(string deviceId, DeviceAdaptorParams deviceAdaptorParams, IDeviceController controller)
        {
            try
            {
                var authenticationMode = AuthenticateMode.None;
                var requestResult = controller.GetProperty((int)SystemProperty.AuthenticationInformation) as RequestResult;

                if (requestResult == null || requestResult.isError())
                {
                    log.LogError("UpdateDeviceAuthenticationMode(): Attempt to obtain authentication mode using the device setting failed");

                    try
                    {
                        // Fallback path: a controller is built from the adaptor parameters, and
                        // its settings must carry a non-null AuthenticationType to be usable.
                        var authenticationSettings = GetAuthenticationSettingsController(deviceAdaptorParams).GetSettingsValue();

                        if (authenticationSettings == null || authenticationSettings.AuthenticationType == null)
                        {
                            log.LogError("UpdateDeviceAuthenticationMode(): Attempt to obtain authentication mode using the AuthenticationSettingsController failed");
                            return false;
                        }

                        // Off maps to None, and Local and Network map one-to-one. Any other value
                        // is logged and aborts without updating the store.
                        switch (authenticationSettings.AuthenticationType.Value)
                        {
                            case AuthenticationType.Off:
                                {
                                    authenticationMode = AuthenticateMode.None;
                                    break;
                                }
                            case AuthenticationType.Local:
                                {
                                    authenticationMode = AuthenticateMode.Local;
                                    break;
                                }
                            case AuthenticationType.Network:
                                {
                                    authenticationMode = AuthenticateMode.Network;
                                    break;
                                }
                            default:
                                {
                                    log.LogError($"UpdateDeviceAuthenticationMode(): Unknown authentication type: {authenticationSettings.AuthenticationType.Value}");
                                    return false;
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.LogError(ex, "UpdateDeviceAuthenticationMode(): Exception occurred while obtaining authentication mode using the AuthenticationSettingsController");
                        return false;
                    }
                }
                else
                {
                    // Substring matching checks "Local" before "Network". A string containing
                    // neither leaves the mode as None, which is still written.
                    if (requestResult.StringValue.Contains("Local"))
                    {
                        authenticationMode = AuthenticateMode.Local;
                    }
                    else if (requestResult.StringValue.Contains("Network"))
                    {
                        authenticationMode = AuthenticateMode.Network;
                    }
                }

                return deviceDa.Value.UpdateDeviceAuthenticationMode(deviceId, authenticationMode);
            }
            catch (Exception exception)
            {
                log.LogError($"Exception caught during authentication mode updating: {exception}");
                return false;
            }
        }

        /// <summary>
        /// Builds adaptor parameters and a two-element credential array of user access login and
        /// password. It loads the SOAP feature list for the model, then checks whether the system
        /// version supports the LoginUserName feature. That flag and the parameters choose the SNMP
        /// authentication settings controller.
        /// </summary>
        public static IAuthenticationSettingsController GetAuthenticationSettingsController(DeviceAdaptorParams deviceAdaptorParams)
        {
            string modelName = deviceAdaptorParams.ModelName;
            var adaptorParams = new AdaptorParams(deviceAdaptorParams);
            var authCredentials = new string[2] { adaptorParams.AdaptorLoginParams.UserAccessLogin, adaptorParams.AdaptorLoginParams.UserAccessPassword };
            adaptorParams.AdaptorSoapParams.SetFeatureList(deviceAdaptorParams.GetModelName());
            bool soapSupported = adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.LoginUserName);

            return SnmpAuthenticationSettingsController.GetController(adaptorParams.AdaptorSnmpParams, modelName, deviceAdaptorParams.BaseModelName, authCredentials, soapSupported, adaptorParams);
        }

        /// <summary>
        /// Returns the whole days from now until dateTime, truncated toward zero and clamped at 0,
        /// or null for null. Example: 3.7 days ahead gives 3, and a date in the past gives 0.
        /// </summary>
        int? GetOldDate(DateTime? dateTime)
        {
            if (dateTime == null) return null;
            var dateTimeOfDay = dateTime.Value - DateTime.UtcNow;
            return Math.Max(0, (int)dateTimeOfDay.TotalDays);
        }

        /// <summary>
        /// Posts one color's combined toner and counter history to the prediction endpoint and
        /// returns the parsed output, which may be null.
        /// </summary>
        private PredictionOutput GetTonerReplacementDayRemaining(List<Toners> tonersLevelsHistory, List<DeviceCounters> countersHistory, TonerColor tonerColor, string serviceUrls)
        {

            var input = new FullInput
            {
                DeviceHistory = GetFullHistory(tonersLevelsHistory, countersHistory, tonerColor)
            };

            // This blocks on the async post. The result can be null; the caller then leaves that
            // color's fields unset.
            var result = PostHelper.PostRequestWithStringResponse<FullInput, PredictionOutput>(serviceUrls, input).Result;

            if (result == null)
            {
                log.LogDebug("AddTonerPeriodicDays output is null toner count {0}, countersHistryCount {1}", tonersLevelsHistory.Count, countersHistory.Count);
            }
            else
            {
                // A result whose Result text equals "Failure" in any letter case is only logged at
                // debug level. It is still returned, so the caller copies its fields onto the
                // toners.
                if (result.Result != null && result.Result.ToUpper() == "Failure".ToUpper())
                {
                    log.LogDebug("AddTonerPeriodicDays DateOfEmpty {0}, DateOfLow {1}, PagesToEmpty {2}, LastTonerReplacementDate {3}, Message={4}", result.DateOfEmpty, result.DateOfLow, result.PagesToEmpty, result.LastTonerReplacementDate, result.Message);
                }

            }

            return result;
        }

        /// <summary>
        /// Fills prediction fields on the given toners object in place. It returns without changes
        /// when toners is null, when the month's toner history or the counter history is null or
        /// empty, or when the prediction service is not registered. Each color with a level is
        /// predicted by its own service call.
        /// </summary>
        public void AddTonerPeriodicDays(string deviceId, Toners toners)
        {
            if (toners == null) return;

            var tonersLevelsHistory = deviceDa.Value.GetTonerHistory(deviceId, DataRange.Month);
            if (tonersLevelsHistory == null || !tonersLevelsHistory.Any()) return;
            var countersHistory = deviceDa.Value.GetDeviceCountersTotalHistory(deviceId);
            if (countersHistory == null || !countersHistory.Any()) return;

            // Blocks on the registry lookup; a null definition ends the method before any
            // prediction is requested.
            var serviceDefinition = registryClient.Value.GetService(ServiceName.TonerReplacementPredictionService).Result;
            if (serviceDefinition == null)
            {
                log.LogWarning("TonerReplacementPredictionService is null skip");
                return;
            }
            // The endpoint is combined with the "full/predict" route once and reused for every
            // color.
            string serviceurl = TonerReplacementPredictionRoutes.ViewRouteHelper(serviceDefinition.ServiceEndpoint.ToString(), "full/predict");

            // Only non-null, non-negative levels are predicted. For example, Black = 40 triggers a
            // call, while Black = -1 or null leaves the black prediction fields untouched.
            if (toners.Black != null && toners.Black >= 0)
            {
                var prediction = GetTonerReplacementDayRemaining(tonersLevelsHistory, countersHistory, TonerColor.BLACK, serviceurl);
                if (prediction != null)
                {
                    toners.BlackExchangePredictedDate = prediction.DateOfEmpty;
                    // ExchangePredictedDay is the whole-day distance from now to DateOfEmpty, as
                    // computed by GetOldDate.
                    toners.BlackExchangePredictedDay = GetOldDate(prediction.DateOfEmpty);
                    toners.BlackDateOfLow = prediction.DateOfLow;
                    toners.BlackPagesToEmpty = prediction.PagesToEmpty;
                    toners.BlackTonerLastChange = prediction.LastTonerReplacementDate;
                }
            }

            // Black2, Magenta2, Cyan2 and Yellow2 follow the same rule as the primary colors, each
            // with its own service call.
            if (toners.Black2 != null && toners.Black2 >= 0)
            {
                var prediction = GetTonerReplacementDayRemaining(tonersLevelsHistory, countersHistory, TonerColor.BLACK2, serviceurl);
                if (prediction != null)
                {
                    toners.Black2ExchangePredictedDate = prediction.DateOfEmpty;
                    toners.Black2ExchangePredictedDay = GetOldDate(prediction.DateOfEmpty);
                    toners.Black2DateOfLow = prediction.DateOfLow;
                    toners.Black2PagesToEmpty = prediction.PagesToEmpty;
                    toners.Black2TonerLastChange = prediction.LastTonerReplacementDate;
                }
            }


            if (toners.Magenta != null && toners.Magenta >= 0)
            {
                var prediction = GetTonerReplacementDayRemaining(tonersLevelsHistory, countersHistory, TonerColor.MAGENTA, serviceurl);
                if (prediction != null)
                {
                    toners.MagentaExchangePredictedDate = prediction.DateOfEmpty;
                    toners.MagentaExchangePredictedDay = GetOldDate(prediction.DateOfEmpty);
                    toners.MagentaDateOfLow = prediction.DateOfLow;
                    toners.MagentaPagesToEmpty = prediction.PagesToEmpty;
                    toners.MagentaTonerLastChange = prediction.LastTonerReplacementDate;
                }
            }

            if (toners.Magenta2 != null && toners.Magenta2 >= 0)
            {
                var prediction = GetTonerReplacementDayRemaining(tonersLevelsHistory, countersHistory, TonerColor.MAGENTA2, serviceurl);
                if (prediction != null)
                {
                    toners.Magenta2ExchangePredictedDate = prediction.DateOfEmpty;
                    toners.Magenta2ExchangePredictedDay = GetOldDate(prediction.DateOfEmpty);
                    toners.Magenta2DateOfLow = prediction.DateOfLow;
                    toners.Magenta2PagesToEmpty = prediction.PagesToEmpty;
                    toners.Magenta2TonerLastChange = prediction.LastTonerReplacementDate;
                }
            }

            if (toners.Cyan != null && toners.Cyan >= 0)
            {
                var prediction = GetTonerReplacementDayRemaining(tonersLevelsHistory, countersHistory, TonerColor.CYAN, serviceurl);
                if (prediction != null)
                {
                    toners.CyanExchangePredictedDate = prediction.DateOfEmpty;
                    toners.CyanExchangePredictedDay = GetOldDate(prediction.DateOfEmpty);
                    toners.CyanDateOfLow = prediction.DateOfLow;
                    toners.CyanPagesToEmpty = prediction.PagesToEmpty;
                    toners.CyanTonerLastChange = prediction.LastTonerReplacementDate;
                }
            }

            if (toners.Cyan2 != null && toners.Cyan2 >= 0)
            {
                var prediction = GetTonerReplacementDayRemaining(tonersLevelsHistory, countersHistory, TonerColor.CYAN2, serviceurl);
                if (prediction != null)
                {
                    toners.Cyan2ExchangePredictedDate = prediction.DateOfEmpty;
                    toners.Cyan2ExchangePredictedDay = GetOldDate(prediction.DateOfEmpty);
                    toners.Cyan2DateOfLow = prediction.DateOfLow;
                    toners.Cyan2PagesToEmpty = prediction.PagesToEmpty;
                    toners.Cyan2TonerLastChange = prediction.LastTonerReplacementDate;
                }
            }

            if (toners.Yellow != null && toners.Yellow >= 0)
            {
                var prediction = GetTonerReplacementDayRemaining(tonersLevelsHistory, countersHistory, TonerColor.YELLOW, serviceurl);
                if (prediction != null)
                {
                    toners.YellowExchangePredictedDate = prediction.DateOfEmpty;
                    toners.YellowExchangePredictedDay = GetOldDate(prediction.DateOfEmpty);
                    toners.YellowDateOfLow = prediction.DateOfLow;
                    toners.YellowPagesToEmpty = prediction.PagesToEmpty;
                    toners.YellowTonerLastChange = prediction.LastTonerReplacementDate;
                }
            }

            if (toners.Yellow2 != null && toners.Yellow2 >= 0)
            {
                var prediction = GetTonerReplacementDayRemaining(tonersLevelsHistory, countersHistory,TonerColor.YELLOW2, serviceurl);
                if (prediction != null)
                {
                    toners.Yellow2ExchangePredictedDate = prediction.DateOfEmpty;
                    toners.Yellow2ExchangePredictedDay = GetOldDate(prediction.DateOfEmpty);
                    toners.Yellow2DateOfLow = prediction.DateOfLow;
                    toners.Yellow2PagesToEmpty = prediction.PagesToEmpty;
                    toners.Yellow2TonerLastChange = prediction.LastTonerReplacementDate;
                }
            }

        }

        /// <summary>
        /// Produces one FullMetrics per toner sample, timestamped with the sample's Added time. The
        /// toner level is taken for the requested color, and the counter comes from the counter
        /// sample closest in time to that toner sample.
        /// </summary>
        private List<FullMetrics> GetFullHistory(List<Toners> tonerLevelsHistory, List<DeviceCounters> countersHistory, TonerColor color)
        {

            List<FullMetrics> result = new List<FullMetrics>();
            foreach (var tonerLevels in tonerLevelsHistory)
            {
                var metrics = new FullMetrics
                {
                    Timestamp = tonerLevels.Added,
                };

                // A null or negative level becomes 0, so gaps in the history are sent as an empty
                // toner rather than omitted.
                ushort TonerLevelConvertor(int? level) { return level.HasValue && level >= 0 ? (ushort)level.Value : (ushort)0; }

                switch (color)
                {
                    case TonerColor.BLACK: metrics.TonerLevel = TonerLevelConvertor(tonerLevels.Black); break;
                    case TonerColor.MAGENTA: metrics.TonerLevel = TonerLevelConvertor(tonerLevels.Magenta); break;
                    case TonerColor.CYAN: metrics.TonerLevel = TonerLevelConvertor(tonerLevels.Cyan); break;
                    case TonerColor.YELLOW: metrics.TonerLevel = TonerLevelConvertor(tonerLevels.Yellow); break;
                    case TonerColor.BLACK2: metrics.TonerLevel = TonerLevelConvertor(tonerLevels.Black2); break;
                    case TonerColor.MAGENTA2: metrics.TonerLevel = TonerLevelConvertor(tonerLevels.Magenta2); break;
                    case TonerColor.CYAN2: metrics.TonerLevel = TonerLevelConvertor(tonerLevels.Cyan2); break;
                    case TonerColor.YELLOW2: metrics.TonerLevel = TonerLevelConvertor(tonerLevels.Yellow2); break;
                }

                // Picks the counter sample with the smallest absolute tick difference. For
                // example, a toner sample at 10:00 with counters at 09:50 and 10:20 uses 09:50.
                // First() needs a non-empty list, which AddTonerPeriodicDays checks before
                // calling.
                var counterHistory = countersHistory.OrderBy(c => Math.Abs((c.Added - tonerLevels.Added).Ticks)).First();

                if (counterHistory != null)
                {
                    uint CounterHistoryConvertor(long? counter) { return counter.HasValue && counter >= 0 ? (uint)counter.Value : (uint)0; }
                    // Only BLACK uses TotalTotal; every other color, including BLACK2, uses
                    // CopierFullColor. A null or negative counter is sent as 0.
                    metrics.DeviceCounter = CounterHistoryConvertor(color == TonerColor.BLACK ? counterHistory.TotalTotal : counterHistory.CopierFullColor);
                }

                result.Add(metrics);
            }

            return result;
        }


        /// <summary>
        /// Returns Item1 of the calculator's tuple, or null when the calculator returns null or
        /// throws; exceptions are logged as warnings instead of propagated.
        /// </summary>
        private DateTime? GetPredictTonerEmptyAndLowDateResponse(IPredictTonerReplacement predictability, IEnumerable<Tuple<DateTime, ushort>> tonersLevels, IEnumerable<Tuple<DateTime, uint>> counters)
        {
            try
            {
                var concreteResult = predictability.Calculate(tonersLevels, counters);

                if (concreteResult != null)
                    return concreteResult.Item1;
            }
            catch (Exception ex)
            {
                log.LogWarning("CalculatePredToner error: {0}", ex);
            }

            return null;
        }

        /// <summary>
        /// Projects the black level and TotalTotal counter of each sample into tuples with the same
        /// clamp-to-zero rule as GetFullHistory. The Select sequences are deferred and only
        /// evaluated inside Calculate.
        /// </summary>
        private DateTime? GetPredictTonerEmptyAndLowDate(IPredictTonerReplacement predictability, List<Toners> tonersLevels, List<DeviceCounters> counters)
        {
            var tonerLevels = tonersLevels.Select(t => new Tuple<DateTime, ushort>(t.Added, TonerLevelConvertor(t.Black)));
            ushort TonerLevelConvertor(int? level) { return level.HasValue && level >= 0 ? (ushort)level.Value : (ushort)0; }

            var countersLevels = counters.Select(c => new Tuple<DateTime, uint>(c.Added, CounterHistoryConvertor(c.TotalTotal)));
            uint CounterHistoryConvertor(long? counter) { return counter.HasValue && counter >= 0 ? (uint)counter.Value : (uint)0; }

            return GetPredictTonerEmptyAndLowDateResponse(predictability, tonerLevels, countersLevels);
        }

        /// <summary>
        /// Alerts are compared with DeviceAlert equality. For example, current {A, B} and new {B,
        /// C} give completed {A} and new current {C}, while B appears in neither list.
        /// </summary>
        private MergeAlertResult GetDeviceAlertsForMerge(IEnumerable<DeviceAlert> newAlerts, IEnumerable<DeviceAlert> currentAlerts)
        {
            var alertsResult = new MergeAlertResult();
            // Except also removes duplicates, and each alert that leaves the current set has its
            // IsCompleted flag set on the same object.
            alertsResult.FromCurrentToCompletedAlerts = currentAlerts.Except(newAlerts).Select(alert => {
                alert.IsCompleted = true;
                return alert;
            }).ToList();

            var newAlertsList = new List<DeviceAlert>();
            foreach (var alert in newAlerts)
            {

                var alertFrom = currentAlerts.FirstOrDefault(currentAlert => currentAlert.Equals(alert));

                // Only alerts absent from the current set get a receive time, so alerts that
                // persist across polls keep their stored time.
                if (alertFrom == null)
                {
                    ((CurrentDeviceAlert)alert).ReceiveTime = DateTime.UtcNow;
                    newAlertsList.Add(alert);
                }
            }

            alertsResult.NewCurrentAlerts = newAlertsList;
            return alertsResult;
        }

        

        /// <summary>
        /// Requests statuses for a single-id list and returns the Value of the first entry.
        /// </summary>
        public DeviceStatus GetDeviceStatus(string deviceId)
        {
            return deviceDa.Value.GetDeviceStatuses(new List<string> { deviceId }).FirstOrDefault().Value;
        }

        /// <summary>
        /// Stores the poll's alerts without merging them. A PhantomMark OK alert carrying the
        /// poll's page count and uptime is always appended, plus an admin marker for admin
        /// statuses. Every alert is then given defaults and a shared receive time before being
        /// passed to the unmerged-alert store.
        /// </summary>
        public bool AddAlertToUnmergedTable(string deviceId, DeviceAlertsInfo newAlertsInfo, DeviceStatus deviceStatus)
        {
          
            // The poll's alerts are copied into a new list, so the appends below do not change
            // newAlertsInfo.Alerts.
            List<DeviceAlert> newAlerts = new List<DeviceAlert>(newAlertsInfo.Alerts);
            DeviceAlert polledDeviceOnlineAlert = new DeviceAlert{
                    Code = Utility.DomainModel.Device.Alerts.Enum.AlertCode.OK,
                    Description = "phantom mark",
                    DecodedCode = Utility.DomainModel.Device.Alerts.Enum.DecodedAlert.PhantomMark,
                    TotalPageCount = newAlertsInfo.TotalPageCount,
                    SysUpTime = newAlertsInfo.SysUpTime
            };
            newAlerts.Add(polledDeviceOnlineAlert);

            // Unlike the merge path, the admin marker is appended without checking for an existing
            // alert with the same decoded code.
            if (deviceStatus == DeviceStatus.AdminOnLine || deviceStatus == DeviceStatus.AdminOffLine)
            {
                DeviceAlert polledDeviceAdminAlert = new DeviceAlert{
                    Code = Utility.DomainModel.Device.Alerts.Enum.AlertCode.OK,
                    Description = string.Empty
                };


                if (deviceStatus == DeviceStatus.AdminOnLine)
                {
                    polledDeviceAdminAlert.DecodedCode = Utility.DomainModel.Device.Alerts.Enum.DecodedAlert.DeviceStatusAdminOnline;
                    polledDeviceAdminAlert.TotalPageCount = deviceWorkerDa.Value.GetDeviceLatestTotalPageCount(deviceId);
                    polledDeviceAdminAlert.SysUpTime = 0;
                }
                else
                {
                    polledDeviceAdminAlert.DecodedCode = Utility.DomainModel.Device.Alerts.Enum.DecodedAlert.DeviceStatusAdminOffline;
                    polledDeviceAdminAlert.TotalPageCount = newAlertsInfo.TotalPageCount;
                    polledDeviceAdminAlert.SysUpTime = newAlertsInfo.SysUpTime;
                }

                newAlerts.Add(polledDeviceAdminAlert);

            }
            else
            {
                // Duplicates are removed only for non-admin statuses; the admin branch keeps the
                // list as built.
                newAlerts = new List<DeviceAlert>(newAlerts.Distinct());
            }

            // Subtracting the sub-second ticks truncates the time to whole seconds, for example
            // 12:00:05.678 becomes 12:00:05.000. Every alert in the batch then shares that
            // timestamp.
            DateTime adjustTime = DateTime.UtcNow;
            adjustTime = adjustTime.AddTicks(-(adjustTime.Ticks % TimeSpan.TicksPerSecond));

            foreach (var alert in newAlerts)
            {
                // site with nvram information not supported total page count and SysUptime.
                if (alert.TotalPageCount == null)
                {
                    // A missing page count is filled from the latest stored total, and falls back
                    // to 0 when none is stored.
                    alert.TotalPageCount = deviceWorkerDa.Value.GetDeviceLatestTotalPageCount(deviceId);
                    if (alert.TotalPageCount == null)
                    {
                        alert.TotalPageCount = 0;
                    }
                }
                if (alert.SysUpTime == null)
                {
                    alert.SysUpTime = 0;
                }
                ((CurrentDeviceAlert)alert).ReceiveTime = adjustTime;
                // Uptime is divided by 100 after the null default is applied, so a missing uptime
                // stays 0.
                alert.SysUpTime = alert.SysUpTime / 100;
            }

            return deviceAlertDa.Value.AddUnmergedAlerts(deviceId, newAlerts, deviceStatus);
        }

        /// <summary>
        /// Type test on the controller instance; no device call is made.
        /// </summary>
        public bool IsUsbDeviceController(IDeviceController controller)
        {
            return controller is UsbDeviceController;
        }

        /// <summary>
        /// Returns null unless the job status is FINISHED and the device supports document boxes
        /// plus an HDD/SSD, an optional HDD, or fax. Missing capability flags count as false, and
        /// any controller exception is logged and yields null.
        /// </summary>
        public int? GetDocumentBoxMaxQuota(DeviceAdaptorParams deviceAdaptorParameters, Status status, GeneralDeviceExtractionProperties properties)
        {
            if (status != Status.FINISHED)
            {
                return null;
            }

            var isSupportDocumentBox = properties.Capability.IsSupportDocumentBox.GetValueOrDefault();
            var isSupportHddSsd = properties.Capability.IsSupportHddSsd.GetValueOrDefault();
            var isOptionalHddInstalled = properties.Capability.IsOptionalHddInstalled.GetValueOrDefault();
            var isSupportFax = properties.Capability.IsSupportFax.GetValueOrDefault();

            if (isSupportDocumentBox && (isSupportHddSsd || isOptionalHddInstalled || isSupportFax))
            {
                try
                {
                    var adapterParams = new AdaptorParams(deviceAdaptorParameters);
                    // The SOAP system version is the last seven characters of the firmware
                    // version, or the whole value when it is shorter or missing.
                    var firmwareVersion = deviceAdaptorParameters.SystemFirmwareVersion;
                    adapterParams.AdaptorSoapParams.VersionSystem =
                        firmwareVersion?.Length > 7 ? firmwareVersion.Substring(firmwareVersion.Length - 7) : firmwareVersion;

                    // The controller is chosen by base model. The login and setServer calls happen
                    // in this order before the quota query for box "0".
                    var documentBoxController = DocumentBoxController.GetController(deviceAdaptorParameters.BaseModelName, adapterParams);
                    documentBoxController.login(deviceAdaptorParameters.LoginUserName, deviceAdaptorParameters.LoginPassword, false);
                    documentBoxController.setServer(deviceAdaptorParameters.BaseModelName, deviceAdaptorParameters.IpAddress);

                    return documentBoxController.getUserBoxMaxQuotaSize("0");
                }
                catch (Exception ex)
                {
                    log.LogError(
                        "GetDocumentBoxMaxQuota(): IP: " + deviceAdaptorParameters.IpAddress +
                        ". Exception: Message: " + ex.Message);
                }
            }

            return null;
        }

        public IEnumerable<string> GetRegisteredUsbDeviceIds(string ipAddress)
        {
            return deviceDa.Value.GetRegisteredUsbDeviceIds(ipAddress);
        }

        /// <summary>
        /// Derives the waste-toner status from the poll's alerts, stores it, and returns it. Bin
        /// alerts overwrite each other, so the last one in the list wins. For example, [BinIsFull,
        /// other, BinRemoved] gives Removed, and [other, BinIsNearlyFull, other] gives Full.
        /// </summary>
        public WasteTonerStatus GetWasteTonerStatus(string deviceId, DeviceAlertsInfo newAlertsInfo, DeviceStatus deviceStatus)
        {

            bool hasWasteTonerLimited = false;
            WasteTonerStatus? newStatus = null;

            foreach (var deviceAlert in newAlertsInfo.Alerts)
            {
                switch (deviceAlert.DecodedCode)
                {
                    case DecodedAlert.BinIsFallingOff:
                    case DecodedAlert.BinIsFallingOff2:
                        hasWasteTonerLimited = true;
                        newStatus = WasteTonerStatus.Limited;
                        break;
                    case DecodedAlert.BinIsFull:
                    case DecodedAlert.BinIsNearlyFull:
                        hasWasteTonerLimited = true;
                        newStatus = WasteTonerStatus.Full;
                        break;
                    case DecodedAlert.BinRemoved:
                        hasWasteTonerLimited = true;
                        newStatus = WasteTonerStatus.Removed;
                        break;
                    // Non-bin alerts set Normal only while no bin alert has been seen, so they
                    // never override an earlier bin status.
                    default:
                        if (!hasWasteTonerLimited)
                            newStatus = WasteTonerStatus.Normal;
                        break;
                }
            }

            // An empty alert list leaves newStatus null; Normal is then stored and returned.
            if (!newStatus.HasValue)
            {
                deviceWorkerDa.Value.UpdateDeviceWasteTonerStatus(deviceId, WasteTonerStatus.Normal);
                return WasteTonerStatus.Normal;
            }

            deviceWorkerDa.Value.UpdateDeviceWasteTonerStatus(deviceId, newStatus.Value);
            return newStatus.Value;
        }

        /// <summary>
        /// Reads the stored capability record for the device from the device data access.
        /// </summary>
        public DeviceCapability GetDeviceCapability(string deviceId)
        {
            return deviceDa.Value.GetDeviceCapabilities(deviceId);
        }
    }
}
