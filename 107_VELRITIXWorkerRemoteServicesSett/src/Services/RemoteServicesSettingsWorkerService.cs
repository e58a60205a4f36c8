/*
 * Reads and writes a device's remote services settings through the device's remote settings
 * controller, converting between the controller's models and the backend
 * DeviceRemoteServicesSettings model. GetSettings checks that the device is connected and that its
 * model is supported. It then reads the required remote services block and the optional remote
 * operation, communication protocol, AI diagnostic and proxy blocks, converts them with ToDcModel
 * and saves the result through the data access layer. SetSettings runs the same checks and splits
 * the backend model into up to five controller models with ToSdkControllerModel. It writes each
 * supported block with its own Set helper and reports a status for each block, plus one localized
 * result row for each setting. Controller error codes become OperationStatusInfo values through
 * ErrorCodeToOperationStatusInfo.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.RemoteServicesSettingsController;
using VELRITIX.AccessDevice.RemoteServicesSettingsController.Exceptions;
using VELRITIX.AccessDevice.RemoteServicesSettingsController.Models;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors;
using VELRITIX.Worker.RemoteServicesSettings.Helpers.Model;
using VELRITIX.Worker.RemoteServicesSettings.Services.Abstract;
using System;
using System.Collections.Generic;
using RemoteServicesSettingsController = VELRITIX.AccessDevice.RemoteServicesSettingsController;
using RevocationCheckType = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.REVOCATION_TYPE;

namespace VELRITIX.Worker.RemoteServicesSettings.Services;

/// <summary>
/// Gets adapter parameters and device status updates from WorkerServiceExtension. Apart from its
/// readonly fields it keeps no state between calls, so each public call builds its own controllers,
/// dictionaries and row lists.
/// </summary>
public class RemoteServicesSettingsWorkerService : WorkerServiceExtension, IRemoteServicesSettingsWorkerService
{
    /// <summary>
    /// Both dependencies are Lazy wrappers taken from the IoC container and are reached through
    /// .Value at each point of use. _dataAccess is used only by GetSettings, to persist what was
    /// read from the device.
    /// </summary>
    private readonly Lazy<ILogger<RemoteServicesSettingsWorkerService>> _logger = IoC.Instance().GetLazy<ILogger<RemoteServicesSettingsWorkerService>>();
    private readonly Lazy<IDeviceRemoteServicesSettingsDataAccess> _dataAccess = IoC.Instance().GetLazy<IDeviceRemoteServicesSettingsDataAccess>();

    // remote service settings
    private readonly string[] _serverAutoCertification = new string[] { "Validity period", "Server identity", "Chain", "Revocation" };

    // localization subOperation enable/disable
    private readonly string _on = "ON";
    /// <summary>
    /// _on and _off are appended to _optionPrefix to form the localization key of a row's on/off
    /// value. For example, _optionPrefix + _on gives "LBL_WIZARD_RSS-OPT_VALUE_ON".
    /// </summary>
    private readonly string _off = "OFF";
    /// <summary>
    /// Row names are _labelPrefix plus a setting suffix, for example "LBL_WIZARD_RSS-" + "PROXY".
    /// Values use _optionPrefix, which itself begins with _labelPrefix, so names and option values
    /// share one key family.
    /// </summary>
    private readonly string _labelPrefix = "LBL_WIZARD_RSS-";
    private readonly string _optionPrefix = "LBL_WIZARD_RSS-OPT_VALUE_";

    /// <summary>
    /// Reads the current settings from the device and persists them for deviceId. It returns
    /// Success only when SaveSettings reports true. Only RemoteSettingsControllerException is
    /// caught here, so any other exception from the controller or the properties extractor reaches
    /// the caller unchanged.
    /// </summary>
    public OperationStatusInfo GetSettings(string deviceId)
    {
        DeviceAdaptorParams adapterParams = GetAddaptorsParams(deviceId);

        // A disconnected device is marked ProcessingError_NetworkError before returning, so the
        // stored device status reflects the failed attempt even though nothing was read.
        if (DeviceController.GetController(adapterParams).IsDeviceConnected(_logger.Value) == false)
        {
            this._logger.Value.LogWarning("GetSettings(): Device is not connected");
            UpdateDeviceStatus(deviceId, DeviceStatus.ProcessingError_NetworkError);
            return OperationStatusInfo.DeviceConnectionError;
        }

        // use base model name before resolve device emulator name.
        string modelName = adapterParams.BaseModelName ?? adapterParams.ModelName;
        // Support is checked by model name before any settings call. An unsupported model returns
        // without changing the device status, unlike the connection failure above.
        if (DeviceRemoteSettingsController.CheckSupportedModel(modelName) == false)
        {
            this._logger.Value.LogWarning($"GetSettings(): '{modelName}' device doesn't support Remote Services Settings");
            return OperationStatusInfo.DeviceModel_NotSupported;
        }

        DeviceRemoteServicesSettings? deviceSettings = null;

        try
        {
            // All reads go through one controller instance built from the same adapter parameters.
            // GetModel supplies the per-model capability flags, of which GetSettings uses only
            // ServerCertificationSupport.
            RemoteServicesSettingsController.IDeviceRemoteSettingsController remoteServicesSettingController
                        = DeviceRemoteSettingsController.GetController(adapterParams);
            RemoteServicesSettingsController.RemoteServices? remoteServiceSettings = remoteServicesSettingController.GetSettingsValue();
            RemoteServicesSettingsController.RemoteServicesModel otherSettings = remoteServicesSettingController.GetModel();

            // this is the only required settings, others are optional based on
            //   device's support on those services
            if (remoteServiceSettings == null)
            {
                // Returning here skips the optional reads and the save, so nothing is persisted
                // when the device gives no remote services block.
                return OperationStatusInfo.DeviceInformationNotFound;
            }

            // Each optional block may come back null. ToDcModel then leaves the matching backend
            // fields at their defaults instead of failing.
            RemoteServicesSettingsController.AIDiagnosticService? aIDiagnosticService = remoteServicesSettingController.GetAIDiagnosticServiceValue();
            RemoteServicesSettingsController.Models.DORDALIXCommunicationProtocolServices? dordaLixCommunicationProtocolService
                                                = remoteServicesSettingController.GetDORDALIXCommunicationProtocolServiceValue();
            RemoteServicesSettingsController.RemoteOperation? remoteOperation = remoteServicesSettingController.GetRemoteOperationValue();
            RemoteServicesSettingsController.ProxySettings? proxySettings = remoteServicesSettingController.GetProxySettingsValue();

            // ToDcModel requires remoteServiceSettings to be non-null, which the check above
            // guarantees. The other four arguments are handled as optional.
            deviceSettings = ToDcModel(remoteServiceSettings,
                                       remoteOperation,
                                       aIDiagnosticService,
                                       dordaLixCommunicationProtocolService,
                                       proxySettings);

            // this setting is model dependent
            if (otherSettings.ServerCertificationSupport == true)
            {
                // The OCSP-only flag is computed only on models that report server certification
                // support. Otherwise IsOnlyOCSPSupported keeps the value that a new
                // DeviceRemoteServicesSettings starts with.
                DeviceSettingsPropertiesExtractor extractor = new(adapterParams);
                deviceSettings.IsOnlyOCSPSupported = IsOnlyOCSPSupported(extractor);
            }
        }
        catch (RemoteSettingsControllerException ex)
        {
            this._logger.Value.LogError(ex, $"GetSettings(): RemoteSettingsControllerException occurred while obtaining " +
                                            $"remote services settings. Error code = {ex.ErrorCode}");
            // The controller's error code is translated so the caller sees the specific failure,
            // for example DeviceAuthentication_Error for AuthenticationFailed. Nothing is saved on
            // this path.
            return ErrorCodeToOperationStatusInfo(ex.ErrorCode);
        }

        if (deviceSettings == null)
        {
            return OperationStatusInfo.DeviceInformationNotFound;
        }

        // Persisting is the last step. A false from SaveSettings becomes DeviceOperation_Error
        // even though the device read itself succeeded.
        if (_dataAccess.Value.SaveSettings(deviceId, deviceSettings))
        {
            return OperationStatusInfo.Success;
        }
        else
        {
            return OperationStatusInfo.DeviceOperation_Error;
        }
    }

    /// <summary>
    /// Applies the backend settings to the device block by block. It returns a status for each
    /// block, keyed by SubOperationType, and one row for each supplied setting for display. Blocks
    /// are written in a fixed order: remote services, remote operation, communication protocol, AI
    /// diagnostic, then proxy. A failure in one block does not stop the later ones, because each
    /// Set helper catches its own exceptions and returns a status.
    /// </summary>
    public RemoteServicesSettingResults SetSettings(string deviceId, DeviceRemoteServicesSettings remoteServicesSettings)
    {
        DeviceAdaptorParams adapterParams = GetAddaptorsParams(deviceId);

        // This generic device controller is used only for the connection check. Settings are
        // written through the remote settings controller created further down.
        IDeviceController deviceController = DeviceController.GetController(adapterParams);
        RemoteServicesSettingResults taskRes = new();
        Dictionary<SubOperationType, OperationStatusInfo> statusInfo = new Dictionary<SubOperationType, OperationStatusInfo>();
        List<SubOperationDetailedJSONResult> subOperations = new List<SubOperationDetailedJSONResult>();

        // The early exits add their single status to taskRes.statusInfo directly, under
        // RemoteServices_OpRecipientMfp, and attach an empty row list. The local statusInfo
        // dictionary is attached only at the end of a full run.
        if (deviceController.IsDeviceConnected(_logger.Value) == false)
        {
            this._logger.Value.LogWarning("SetSettings(): Device is not connected");
            UpdateDeviceStatus(deviceId, DeviceStatus.ProcessingError_NetworkError);
            taskRes.statusInfo.Add(SubOperationType.RemoteServices_OpRecipientMfp, OperationStatusInfo.DeviceConnectionError);
            taskRes.subOperations = subOperations;
            return taskRes;
        }

        // use base model name before resolve device emulator name.
        string modelName = adapterParams.BaseModelName ?? adapterParams.ModelName;
        // Same model gate as in GetSettings, using the base model name when one is set.
        if (DeviceRemoteSettingsController.CheckSupportedModel(modelName) == false)
        {
            this._logger.Value.LogWarning($"SetSettings(): '{modelName}' device doesn't support Remote Services Settings");
            taskRes.statusInfo.Add(SubOperationType.RemoteServices_OpRecipientMfp, OperationStatusInfo.DeviceModel_NotSupported);
            taskRes.subOperations = subOperations;
            return taskRes;
        }

        // GetModel is read before the conversion because ToSdkControllerModel needs its
        // ProxyNewModel flag, and the blocks below use its support flags to decide what is
        // actually written.
        RemoteServicesSettingsController.IDeviceRemoteSettingsController remoteServicesSettingController
            = DeviceRemoteSettingsController.GetController(adapterParams);

        // check supported settings
        RemoteServicesSettingsController.RemoteServicesModel remoteServicesModel = remoteServicesSettingController.GetModel();

        // device setting  RemoteServicesSettingsController.Models
        // settings to apply
        (
            RemoteServicesSettingsController.RemoteServices? remoteServices,
            RemoteServicesSettingsController.RemoteOperation? remoteOperation,
            RemoteServicesSettingsController.AIDiagnosticService? aIDiagnosticService,
            RemoteServicesSettingsController.Models.DORDALIXCommunicationProtocolServices? dordaLixCommunicationProtocolService,
            RemoteServicesSettingsController.ProxySettings? proxySettings
        ) = ToSdkControllerModel(remoteServicesSettings, remoteServicesModel);

        // For any non-null input, ToSdkControllerModel returns a non-null remoteServices, so all
        // five values are null only when the settings argument itself was null.
        if (remoteServices == null
            && remoteOperation == null
            && dordaLixCommunicationProtocolService == null
            && aIDiagnosticService == null
            && proxySettings == null)
        {
            this._logger.Value.LogError("SetSettings(): Unable to create a model to set on a device using provided information");

            // Both the remote services key and the proxy key get DeviceOperation_Error, the row
            // list is empty, and no device write is attempted.
            return new RemoteServicesSettingResults()
            {
                statusInfo = new Dictionary<SubOperationType, OperationStatusInfo>()
                {
                    { SubOperationType.RemoteServices_OpRecipientMfp, OperationStatusInfo.DeviceOperation_Error },
                    { SubOperationType.Proxy_Settings, OperationStatusInfo.DeviceOperation_Error }
                },
                subOperations = new List<SubOperationDetailedJSONResult>()
            };
        }

        // remoteServices is returned for every non-null input, even when all of its fields are
        // null, so SetRemoteServices is called in every full run.
        if (remoteServices != null)
        {
            // A copy of the certificate-verification fields is taken before they may be cleared
            // below, so rows can still be produced for them. The copy refers to the same Hash list
            // object, but setting remoteServices.Hash to null afterwards does not change the
            // copy's reference.
            RemoteServicesSettingsController.RemoteServices certVerificationSettings = new RemoteServicesSettingsController.RemoteServices()
            {
                ServerCertification = remoteServices.ServerCertification,
                ServerAutoCertification = remoteServices.ServerAutoCertification,
                Revocation = remoteServices.Revocation,
                Hash = remoteServices.Hash
            };

            // True when any of the four certificate fields was supplied. An empty Hash list counts
            // as not supplied. For example, supplying only Revocation gives true.
            bool hasCertVerificationSettings = (remoteServices.ServerCertification.HasValue ||
                                                remoteServices.ServerAutoCertification.HasValue ||
                                                remoteServices.Revocation.HasValue ||
                                                remoteServices.Hash.Count > 0) ? true : false;

            // On a model without server certification support, the certificate fields are cleared
            // so they are not written. The rest of the block (enable flag, connection mode,
            // expiration) is still sent in the same request.
            if(remoteServicesModel.ServerCertificationSupport == false && hasCertVerificationSettings)
            {
                remoteServices.ServerCertification = null;
                remoteServices.ServerAutoCertification = null;
                remoteServices.Revocation = null;
                remoteServices.Hash = null;

            }

            // One device write covers the whole remote services block, so every row from the two
            // ToSubOperationResult calls below starts from this one status.
            var remoteServicesResultType = SetRemoteServices(remoteServicesSettingController, remoteServices);
            statusInfo.Add(SubOperationType.RemoteServices_OpRecipientMfp, remoteServicesResultType);
            subOperations.AddRange(ToSubOperationResult(remoteServices, remoteServicesResultType));
            // The certificate rows come from the copy. When the model lacks support, their reason
            // becomes DeviceModel_NotSupported whatever the write returned. For example: the write
            // returns Success, support is false and Revocation is set, so the revocation row shows
            // Failed with reason DeviceModel_NotSupported, while the enable-flag row shows Done.
            subOperations.AddRange(ToSubOperationResult(certVerificationSettings, remoteServicesResultType,
                                                        remoteServicesModel.ServerCertificationSupport));
        }

        if (remoteOperation != null)
        {
            // A block the model does not support is never written. Its status stays
            // DeviceModel_NotSupported, and its rows are still listed, each marked Failed with
            // that reason. The same pattern applies to the protocol, AI diagnostic and proxy
            // blocks below.
            OperationStatusInfo remoteOperationResultType = OperationStatusInfo.DeviceModel_NotSupported;

            if (remoteServicesModel.RemoteOperationSupport == true)
            {
                remoteOperationResultType = SetRemoteOperation(remoteServicesSettingController, remoteOperation);
            }
            statusInfo.Add(SubOperationType.RemoteServices_OpRemote, remoteOperationResultType);
            subOperations.AddRange(ToSubOperationResult(remoteOperation, remoteOperationResultType));
        }

        if (dordaLixCommunicationProtocolService != null)
        {
            OperationStatusInfo dordaLixCommunicationProtocolServiceResultType = OperationStatusInfo.DeviceModel_NotSupported;

            if (remoteServicesModel.DORDALIXCommunicationProtocolServiceSupport == true)
            {
                dordaLixCommunicationProtocolServiceResultType = SetDORDALIXCommunicationProtocolService(remoteServicesSettingController
                                                                                           , dordaLixCommunicationProtocolService);
            }
            // Each block uses a different key (OpRecipientMfp, OpRemote, OpCommuc,
            // OpAIDiagnosticService, Proxy_Settings), and each is added at most once per run, so
            // Dictionary.Add cannot meet a duplicate key here.
            statusInfo.Add(SubOperationType.RemoteServices_OpCommuc, dordaLixCommunicationProtocolServiceResultType);
            subOperations.AddRange(ToSubOperationResult(dordaLixCommunicationProtocolService,
                                                        dordaLixCommunicationProtocolServiceResultType));
        }

        if (aIDiagnosticService != null)
        {
            OperationStatusInfo aiDiagnosticServiceResultType = OperationStatusInfo.DeviceModel_NotSupported;
            if (remoteServicesModel.AIDiagnosticServiceSupport == true)
            {
                aiDiagnosticServiceResultType = SetAiDiagnosticService(remoteServicesSettingController, aIDiagnosticService);
            }
            statusInfo.Add(SubOperationType.RemoteServices_OpAIDiagnosticService, aiDiagnosticServiceResultType);
            subOperations.AddRange(ToSubOperationResult(aIDiagnosticService, aiDiagnosticServiceResultType));
        }

        if (proxySettings != null)
        {
            // The proxy status and its rows go under SubOperationType.Proxy_Settings. It is the
            // only block not reported under a RemoteServices_* key.
            OperationStatusInfo proxySettingsResultType = OperationStatusInfo.DeviceModel_NotSupported;

            if (remoteServicesModel.SupportsProxySettings == true)
            {
                proxySettingsResultType = SetProxySettings(remoteServicesSettingController, proxySettings);
            }
            statusInfo.Add(SubOperationType.Proxy_Settings, proxySettingsResultType);
            subOperations.AddRange(ToSubOperationResult(proxySettings, proxySettingsResultType));
        }

        // The local dictionary replaces the statusInfo the new result was created with. It holds
        // one entry for each block that ToSdkControllerModel returned as non-null.
        taskRes.statusInfo = statusInfo;
        taskRes.subOperations = subOperations;

        return taskRes;
    }

    /// <summary>
    /// Use SDK device setting controller models and convert it to backend model
    /// </summary>
    private DeviceRemoteServicesSettings ToDcModel(RemoteServicesSettingsController.RemoteServices remoteServices
                                        , RemoteServicesSettingsController.RemoteOperation? remoteOperation
                                        , RemoteServicesSettingsController.AIDiagnosticService? aIDiagnosticService
                                        , RemoteServicesSettingsController.Models.DORDALIXCommunicationProtocolServices? dordaLixCommunicationProtocolService
                                        , RemoteServicesSettingsController.ProxySettings? proxySettings)
    {
        // Each call builds a new object, so fields whose source is null or absent keep the
        // defaults of DeviceRemoteServicesSettings. remoteServices must be non-null; the four
        // other blocks may be null.
        DeviceRemoteServicesSettings? dcInfo = new DeviceRemoteServicesSettings();

        // remote services settings
        dcInfo.IsUseRemoteServices = remoteServices.RemoteServicesEnable;

        // HTTPS maps to HTTPS and any other protocol value maps to HTTP. A null block or a null
        // protocol leaves the field unset.
        if (dordaLixCommunicationProtocolService?.DORDALIXCommunicationProtocolService != null)
        {
            dcInfo.DORDALIXCommunicationProtocolService = dordaLixCommunicationProtocolService.DORDALIXCommunicationProtocolService == RemoteServicesSettingsController.Models.DORDALIXProtocolType.Https ? DORDALIXProtocol.HTTPS : DORDALIXProtocol.HTTP;
        }

        if (remoteServices.ConnectionMode != null)
        {
            // Any connection mode other than Automatic becomes Manual.
            dcInfo.ConnectionMode = remoteServices.ConnectionMode == RemoteServicesSettingsController.ConnectionModeType.Automatic
                                                                             ? ConnectionMode.Automatic
                                                                             : ConnectionMode.Manual;
        }

        // Expiration values are copied as they are, nulls included.
        dcInfo.IsExpirationTime = remoteServices.ExpirationTimeSetting;
        dcInfo.ExpirationTime = remoteServices.ExpirationTime;

        // remote operations settings
        if (remoteOperation != null)
        {
            dcInfo.IsRemoteOperation = remoteOperation.RemoteOperationEnable;

            if (remoteOperation.RemoteOperationApprover != null)
            {
                // Administrator_only maps to Administrator, and any other approver value maps to
                // Users.
                dcInfo.RemoteOperationApprover = remoteOperation.RemoteOperationApprover == RemoteServicesSettingsController.RemoteOperationApproverType.Administrator_only
                                                                            ? RemoteOperationApprover.Administrator
                                                                            : RemoteOperationApprover.Users;
            }
        }
        // commonly used settings shared by other services
        dcInfo.IsUseServerCertification = remoteServices.ServerCertification == null ? (bool?)null
                                                                                     : remoteServices.ServerCertification == RemoteServicesSettingsController.Models.OnOffType.ON;

        // The value is carried across by its ToString text, so it is matched by member name. A
        // null Revocation formats to text that matches no member, so TryParse fails and
        // dcInfo.Revocation keeps its default.
        if (Enum.TryParse(remoteServices.Revocation.ToString(), out RevocationType revocationType))
        {
            dcInfo.Revocation = revocationType;
        }

        // The controller level is converted through its integer text, so the domain enum is
        // matched by number, not by name. None adds the single entry "None"; any other level N
        // adds the first N names of _serverAutoCertification. For example, level 3 adds "Validity
        // period", "Server identity" and "Chain". A null level fails to parse and adds nothing.
        if (Enum.TryParse(((int?)remoteServices.ServerAutoCertification).ToString(), out ServerAutoCertification serverAutoCertificationType))
        {
            if (serverAutoCertificationType == VELRITIX.Utility.DomainModel.DeviceRemoteSettings.ServerAutoCertification.None)
            {
                dcInfo.ServerAutoCertification.Add("None");
            }
            else
            {
                int svrAutoCertAsInt = (int)serverAutoCertificationType;
                for (int i = 0; i < svrAutoCertAsInt; i++)
                {
                    dcInfo.ServerAutoCertification.Add(_serverAutoCertification[i]);
                }
            }
        }

        // Each hash entry is turned back into its name text. Entries whose text does not parse as
        // HashType are skipped, so the backend list can be shorter than the device's list.
        if (remoteServices.Hash != null)
        {
            for (int i = 0; i < remoteServices.Hash.Count; i++)
            {
                if (Enum.TryParse(remoteServices.Hash[i].ToString(), out HashType hashType))
                {
                    dcInfo.Hash.Add(hashType.ToString());
                }
            }
        }

        // optional settings
        dcInfo.IsUseAiDiagnosticService = aIDiagnosticService?.aiDiagnosticService;

        // Only a non-null proxy block sets any proxy field. Apart from the mode mapping below, the
        // remaining proxy fields are copied one to one, nulls included.
        if (proxySettings != null)
        {
            // Both proxy modes map to true and Off maps to false. Any other mode, or a null
            // mode, leaves IsUseProxy null.
            dcInfo.IsUseProxy = proxySettings.ProxyEnable == RemoteServicesSettingsController.ProxyModeType.OnSame
                                || proxySettings.ProxyEnable == RemoteServicesSettingsController.ProxyModeType.OnDifferent
                                ? true
                                : (proxySettings.ProxyEnable == RemoteServicesSettingsController.ProxyModeType.Off ? false : (bool?)null);
            dcInfo.IsAutomaticallyDetectProxy = proxySettings.AutomaticallyDetect;
            dcInfo.IsUseAutomaticConfigurationScript = proxySettings.ConfigScript;
            dcInfo.ConfigurationScriptAddress = proxySettings.ConfigScriptAddress;
            dcInfo.ProxyServerHttp = proxySettings.ProxyAddressHTTP;
            dcInfo.PortNumberHttp = proxySettings.ProxyHTTP_port;
            dcInfo.IsSameProxyForAllProtocols = proxySettings.UseSameProxyServer;
            dcInfo.ProxyServerHttps = proxySettings.ProxyAddressHTTPS;
            dcInfo.PortNumberHttps = proxySettings.ProxyHTTPS_port;
            dcInfo.NotUseProxyDomains = proxySettings.DoNotUseProxyDomains;
        }

        return dcInfo;
    }

    /// <summary>
    /// Use backend model and convert it to device setting controller models to create request.
    /// </summary>
    /// <returns>
    /// The corresponding VELRITIX device's endpoint models <see cref="RemoteServicesSettingsController.RemoteServices"/>,
    /// <see cref="RemoteServicesSettingsController.RemoteOperation"/>,
    /// <see cref="RemoteServicesSettingsController.AIDiagnosticService"/>,
    /// <see cref="RemoteServicesSettingsController.Models.DORDALIXCommunicationProtocolServices"/>,
    /// <see cref="RemoteServicesSettingsController.ProxySettings"/>
    /// </returns>
    private (RemoteServicesSettingsController.RemoteServices? remoteServices,
            RemoteServicesSettingsController.RemoteOperation? remoteOperation,
            RemoteServicesSettingsController.AIDiagnosticService? aIDiagnosticService,
            RemoteServicesSettingsController.Models.DORDALIXCommunicationProtocolServices? dordaLixCommunicationProtocolService,
            RemoteServicesSettingsController.ProxySettings? proxySettings)
    ToSdkControllerModel(DeviceRemoteServicesSettings deviceRemoteServicesSettings
                        , RemoteServicesSettingsController.RemoteServicesModel otherSettings
                        )
    {
        // A null input yields five nulls, which SetSettings treats as nothing to apply.
        if (deviceRemoteServicesSettings == null)
        {
            this._logger.Value.LogError("ToDcModel(): Provided device remote services settings model is null");
            return (null, null, null, null, null);
        }
        // All five controller models start empty. remoteServices is always returned; the other
        // four are replaced by null when none of their fields was supplied, which is how
        // SetSettings knows to skip writing and reporting them.
        RemoteServicesSettingsController.RemoteServices remoteServices = new RemoteServicesSettingsController.RemoteServices();
        RemoteServicesSettingsController.RemoteOperation remoteOperation = new RemoteServicesSettingsController.RemoteOperation();
        RemoteServicesSettingsController.Models.DORDALIXCommunicationProtocolServices dordaLixCommunicationProtocolService = new RemoteServicesSettingsController.Models.DORDALIXCommunicationProtocolServices();
        RemoteServicesSettingsController.AIDiagnosticService aIDiagnosticService = new RemoteServicesSettingsController.AIDiagnosticService();
        RemoteServicesSettingsController.ProxySettings proxySettings = new RemoteServicesSettingsController.ProxySettings();

        // These flags record whether any field of the multi-field blocks was supplied. A field set
        // to false still counts as supplied.
        bool isAnyProxySet = false;
        bool isAnyRemoteOperationSet = false;

        // remote services settings
        if (deviceRemoteServicesSettings.IsUseRemoteServices != null)
        {
            remoteServices.RemoteServicesEnable = deviceRemoteServicesSettings.IsUseRemoteServices == true ? true
                                                                                                                        : false;
        }

        // Only Manual maps to Manual; any other backend mode becomes Automatic.
        if (deviceRemoteServicesSettings.ConnectionMode != null)
        {
            remoteServices.ConnectionMode = deviceRemoteServicesSettings.ConnectionMode == ConnectionMode.Manual
                                                 ? ConnectionModeType.Manual
                                                 : ConnectionModeType.Automatic;
        }

        if (deviceRemoteServicesSettings.IsExpirationTime != null)
        {
            remoteServices.ExpirationTimeSetting = deviceRemoteServicesSettings.IsExpirationTime == true ? true
                                                                                                                         : false;
        }
        if (deviceRemoteServicesSettings.ExpirationTime != null)
        {
            remoteServices.ExpirationTime = deviceRemoteServicesSettings.ExpirationTime ?? 24;
        }

        // remote operation
        if (deviceRemoteServicesSettings.IsRemoteOperation != null)
        {
            remoteOperation.RemoteOperationEnable = deviceRemoteServicesSettings.IsRemoteOperation;
            isAnyRemoteOperationSet = true;
        }

        if (deviceRemoteServicesSettings.RemoteOperationApprover != null)
        {
            remoteOperation.RemoteOperationApprover = deviceRemoteServicesSettings.RemoteOperationApprover == RemoteOperationApprover.Administrator
                                                                        ? RemoteOperationApproverType.Administrator_only
                                                                        : RemoteOperationApproverType.All_users;
            isAnyRemoteOperationSet = true;
        }
        // For example, when neither IsRemoteOperation nor RemoteOperationApprover is supplied,
        // remoteOperation becomes null, and SetSettings neither writes nor reports a remote
        // operation block.
        if (!isAnyRemoteOperationSet)
        {
            remoteOperation = null;
        }

        // DORDALIXCommunicationProtocolService
        if (deviceRemoteServicesSettings.DORDALIXCommunicationProtocolService != null)
        {
            // HTTPS maps to Https and any other value maps to Http. This block and the AI
            // diagnostic block each hold one field, so a null input field drops the whole block at
            // once.
            dordaLixCommunicationProtocolService.DORDALIXCommunicationProtocolService = deviceRemoteServicesSettings.DORDALIXCommunicationProtocolService == DORDALIXProtocol.HTTPS
                                                                                                           ? DORDALIXProtocolType.Https
                                                                                                           : DORDALIXProtocolType.Http;
        }
        else
        {
            dordaLixCommunicationProtocolService = null;
        }

        // AIDiagnosticService
        if (deviceRemoteServicesSettings.IsUseAiDiagnosticService != null)
        {
            aIDiagnosticService.aiDiagnosticService = deviceRemoteServicesSettings.IsUseAiDiagnosticService == true ? true
                                                                                                                     : false;
        }
        else
        {
            aIDiagnosticService = null;
        }
        // end AIDiagnosticService

        // commonly used settings shared by other services
        if (deviceRemoteServicesSettings.IsUseServerCertification != null)
        {
            // true maps to ON and false maps to OFF.
            remoteServices.ServerCertification = deviceRemoteServicesSettings.IsUseServerCertification == true ? OnOffType.ON : OnOffType.OFF;
        }

        if (deviceRemoteServicesSettings.ServerAutoCertification != null)
        {
            // A list that contains "None" anywhere selects LEVEL_0. Otherwise the level is the
            // list's length cast to ServerCertificationType, so only the count matters, not which
            // names are listed. For example, ["Validity period", "Chain"] gives level value 2,
            // which ToDcModel later reads back as the first two names, "Validity period" and
            // "Server identity".
            if (deviceRemoteServicesSettings.ServerAutoCertification.IndexOf("None") > -1)
            {
                remoteServices.ServerAutoCertification = ServerCertificationType.LEVEL_0;
            }
            else
            {
                remoteServices.ServerAutoCertification = (ServerCertificationType)deviceRemoteServicesSettings.ServerAutoCertification.Count;
            }
        }

        if (deviceRemoteServicesSettings.Revocation != null)
        {
            remoteServices.Revocation = deviceRemoteServicesSettings.Revocation.Value;
        }

        if (deviceRemoteServicesSettings.Hash != null)
        {
            foreach (string val in deviceRemoteServicesSettings.Hash)
            {
                // Strings that do not parse as HashType are dropped without error, and the match
                // is case-sensitive. An unknown hash name therefore shrinks the list rather than
                // failing the request.
                if (Enum.TryParse(val, out HashType hashType))
                {
                    remoteServices.Hash.Add(hashType);
                }
            }
        }

        // Proxy Settings
        if (deviceRemoteServicesSettings.IsUseProxy != null)
        {
            // With a proxy in use, "same proxy for all protocols" picks OnSame and
            // anything else picks OnDifferent. ToDcModel maps both back to true, so reading the
            // setting back does not tell the two apart.
            proxySettings.ProxyEnable = deviceRemoteServicesSettings.IsUseProxy == true
                                                        ? (deviceRemoteServicesSettings.IsSameProxyForAllProtocols == true
                                                                                                ? ProxyModeType.OnSame
                                                                                                : ProxyModeType.OnDifferent)
                                                        : ProxyModeType.Off;
            isAnyProxySet = true;
        }

        if (deviceRemoteServicesSettings.IsAutomaticallyDetectProxy != null)
        {
            // On models where ProxyNewModel is not true, automatic detection, the configuration
            // script flag and its address are forced to false or string.Empty instead of the
            // supplied value. They still mark the proxy block as supplied, so the block is sent.
            proxySettings.AutomaticallyDetect = otherSettings.ProxyNewModel == true
                                                ? (deviceRemoteServicesSettings.IsAutomaticallyDetectProxy == true ? true : false)
                                                : false;
            isAnyProxySet = true;
        }

        if (deviceRemoteServicesSettings.IsUseAutomaticConfigurationScript != null)
        {
            proxySettings.ConfigScript = otherSettings.ProxyNewModel == true
                                         ? (deviceRemoteServicesSettings.IsUseAutomaticConfigurationScript == true ? true : false)
                                         : false;
            isAnyProxySet = true;
        }

        if (deviceRemoteServicesSettings.ConfigurationScriptAddress != null)
        {
            proxySettings.ConfigScriptAddress = otherSettings.ProxyNewModel == true
                                                ? deviceRemoteServicesSettings.ConfigurationScriptAddress
                                                : string.Empty;
            isAnyProxySet = true;
        }

        if (deviceRemoteServicesSettings.ProxyServerHttp != null)
        {
            // The HTTP address and port are assigned before UseSameProxyServer and the HTTPS
            // fields. This order matters because the HTTPS branches below read these values.
            proxySettings.ProxyAddressHTTP = deviceRemoteServicesSettings.ProxyServerHttp;
            isAnyProxySet = true;
        }

        if (deviceRemoteServicesSettings.PortNumberHttp != null)
        {
            proxySettings.ProxyHTTP_port = deviceRemoteServicesSettings.PortNumberHttp;
            isAnyProxySet = true;
        }

        if (deviceRemoteServicesSettings.IsSameProxyForAllProtocols != null)
        {
            proxySettings.UseSameProxyServer = deviceRemoteServicesSettings.IsSameProxyForAllProtocols == true ? true : false;
            isAnyProxySet = true;
        }

        if (deviceRemoteServicesSettings.ProxyServerHttps != null)
        {
            // When the same proxy is used for all protocols, the HTTPS address is copied from the
            // HTTP address assigned above and the supplied HTTPS value is ignored. This branch
            // runs only when some HTTPS address was supplied. For example, HTTP "p1", HTTPS "p2"
            // and same-proxy true give ProxyAddressHTTPS "p1".
            proxySettings.ProxyAddressHTTPS = proxySettings.UseSameProxyServer == true
                                             ? proxySettings.ProxyAddressHTTP
                                             : deviceRemoteServicesSettings.ProxyServerHttps;
            isAnyProxySet = true;
        }

        if (deviceRemoteServicesSettings.PortNumberHttps != null)
        {
            // The port follows the same rule. With same-proxy true the HTTP port wins, for example
            // 8080 over a supplied 8443. If no HTTP port was supplied, ProxyHTTP_port is copied as
            // it stands.
            proxySettings.ProxyHTTPS_port = proxySettings.UseSameProxyServer == true
                                            ? proxySettings.ProxyHTTP_port
                                            : deviceRemoteServicesSettings.PortNumberHttps;
            isAnyProxySet = true;
        }

        if (deviceRemoteServicesSettings.NotUseProxyDomains != null)
        {
            proxySettings.DoNotUseProxyDomains = deviceRemoteServicesSettings.NotUseProxyDomains;
            isAnyProxySet = true;
        }

        // A proxy block with no supplied field is dropped, so SetSettings neither writes nor
        // reports proxy settings.
        if (isAnyProxySet == false)
        {
            proxySettings = null;
        }

        return (remoteServices, remoteOperation, aIDiagnosticService, dordaLixCommunicationProtocolService, proxySettings);
    }

    /// <summary>
    /// Each Set helper follows one pattern. True from the controller is Success and false is
    /// Failed. A RemoteSettingsControllerException is mapped by its error code, and any other
    /// exception becomes Failed. Because no exception leaves the helper, SetSettings can always go
    /// on to the next block.
    /// </summary>
    private OperationStatusInfo SetRemoteServices(RemoteServicesSettingsController.IDeviceRemoteSettingsController client
                                                , RemoteServicesSettingsController.RemoteServices remoteServicesSettings)
    {
        try
        {
            if (client.SetSettingsValue(remoteServicesSettings))
            {
                this._logger.Value.LogDebug("SetRemoteServices(): Remote services settings are successfully set");
                return OperationStatusInfo.Success;
            }
            else
            {
                this._logger.Value.LogDebug("SetRemoteServices(): Set remote services settings failed");
                return OperationStatusInfo.Failed;
            }
        }
        catch (RemoteSettingsControllerException ex)
        {
            this._logger.Value.LogError(ex, "SetRemoteServices(): Exception occurred during set remote services settings on a device");
            return ErrorCodeToOperationStatusInfo(ex.ErrorCode);
        }
        catch (Exception ex)
        {
            this._logger.Value.LogError(ex, "SetRemoteServices(): Exception occurred during set remote services settings on a device");
            return OperationStatusInfo.Failed;
        }
    }

    /// <summary>
    /// Same status mapping as SetRemoteServices, applied to the communication protocol write. Its
    /// log messages reuse the remote services wording.
    /// </summary>
    private OperationStatusInfo SetDORDALIXCommunicationProtocolService(RemoteServicesSettingsController.IDeviceRemoteSettingsController client
                                                , RemoteServicesSettingsController.Models.DORDALIXCommunicationProtocolServices dordaLixCommunicationProtocolServicesSettings)
    {
        try
        {
            if (client.SetDORDALIXCommunicationProtocolServiceValue(dordaLixCommunicationProtocolServicesSettings))
            {
                this._logger.Value.LogDebug("SetDORDALIXCommunicationProtocolService(): Remote services settings are successfully set");
                return OperationStatusInfo.Success;
            }
            else
            {
                this._logger.Value.LogDebug("SetDORDALIXCommunicationProtocolService(): Set remote services settings failed");
                return OperationStatusInfo.Failed;
            }
        }
        catch (RemoteSettingsControllerException ex)
        {
            this._logger.Value.LogError(ex, "SetDORDALIXCommunicationProtocolService(): Exception occurred during set remote services settings on a device");
            return ErrorCodeToOperationStatusInfo(ex.ErrorCode);
        }
        catch (Exception ex)
        {
            this._logger.Value.LogError(ex, "SetDORDALIXCommunicationProtocolService(): Exception occurred during set remote services settings on a device");
            return OperationStatusInfo.Failed;
        }
    }

    private OperationStatusInfo SetRemoteOperation(RemoteServicesSettingsController.IDeviceRemoteSettingsController client
                                                , RemoteServicesSettingsController.RemoteOperation remoteOperationSettings)
    {
        try
        {
            if (client.SetRemoteOperationValue(remoteOperationSettings))
            {
                this._logger.Value.LogDebug("SetRemoteOperation(): Remote operation is successfully set");
                return OperationStatusInfo.Success;
            }
            else
            {
                this._logger.Value.LogDebug("SetRemoteOperation(): Set remote operation failed");
                return OperationStatusInfo.Failed;
            }
        }
        catch (RemoteSettingsControllerException ex)
        {
            this._logger.Value.LogError(ex, "SetRemoteOperation(): Exception occurred during set remote operation on a device");
            return ErrorCodeToOperationStatusInfo(ex.ErrorCode);
        }
        catch (Exception ex)
        {
            this._logger.Value.LogError(ex, "SetRemoteOperation(): Exception occurred during set remote operation on a device");
            return OperationStatusInfo.Failed;
        }
    }

    private OperationStatusInfo SetAiDiagnosticService(RemoteServicesSettingsController.IDeviceRemoteSettingsController client
                                                , RemoteServicesSettingsController.AIDiagnosticService aiDiagnosticSettings)
    {
        try
        {
            if (client.SetAIDiagnosticServiceValue(aiDiagnosticSettings))
            {
                this._logger.Value.LogDebug("SetAiDiagnosticService(): Ai diagnostic service is successfully set");
                return OperationStatusInfo.Success;
            }
            else
            {
                this._logger.Value.LogDebug("SetAiDiagnosticService(): Set Ai diagnostic service failed");
                return OperationStatusInfo.Failed;
            }
        }
        catch (RemoteSettingsControllerException ex)
        {
            this._logger.Value.LogError(ex, "SetAiDiagnosticService(): Exception occurred during set Ai diagnostic service on a device");
            return ErrorCodeToOperationStatusInfo(ex.ErrorCode);
        }
        catch (Exception ex)
        {
            this._logger.Value.LogError(ex, "SetAiDiagnosticService(): Exception occurred during set Ai diagnostic service on a device");
            return OperationStatusInfo.Failed;
        }
    }

    /// <summary>
    /// A RemoteSettingsControllerException carrying ProxySettingError comes back as
    /// RemoteService_Failed_ProxySettings, which distinguishes it from a plain false return
    /// (Failed).
    /// </summary>
    private OperationStatusInfo SetProxySettings(RemoteServicesSettingsController.IDeviceRemoteSettingsController client
                                                , RemoteServicesSettingsController.ProxySettings proxySettings)
    {
        try
        {
            if (client.SetProxySettingsValue(proxySettings))
            {
                this._logger.Value.LogDebug("SetProxySettings(): Proxy settings are successfully set");
                return OperationStatusInfo.Success;
            }
            else
            {
                this._logger.Value.LogDebug("SetProxySettings(): Set proxy settings failed");
                return OperationStatusInfo.Failed;
            }
        }
        catch (RemoteSettingsControllerException ex)
        {
            this._logger.Value.LogError(ex, "SetProxySettings(): Exception occurred during set proxy settings on a device");
            return ErrorCodeToOperationStatusInfo(ex.ErrorCode);
        }
        catch (Exception ex)
        {
            this._logger.Value.LogError(ex, "SetProxySettings(): Exception occurred during set proxy settings on a device");
            return OperationStatusInfo.Failed;
        }
    }

    /// <summary>
    /// Maps controller error codes to operation statuses. Codes not listed here, and UnknownError,
    /// become Failed.
    /// </summary>
    private OperationStatusInfo ErrorCodeToOperationStatusInfo(ErrorCode errorCode)
    {
        // For example, TimeoutExpired becomes DeviceOperation_Timeout and CertificateError becomes
        // RemoteService_Failed_Certificate.
        switch (errorCode)
        {
            case ErrorCode.UnknownError:
            {
                return OperationStatusInfo.Failed;
            }
            case ErrorCode.OperationFailed:
            {
                return OperationStatusInfo.DeviceOperation_Error;
            }
            case ErrorCode.ModelNotSupported:
            {
                return OperationStatusInfo.DeviceModel_NotSupported;
            }
            case ErrorCode.AuthenticationFailed:
            {
                return OperationStatusInfo.DeviceAuthentication_Error;
            }
            case ErrorCode.AuthenticationParameterWrong:
            {
                return OperationStatusInfo.DeviceAuthentication_ParameterError;
            }
            case ErrorCode.NotImplemented:
            {
                return OperationStatusInfo.NotImplemented;
            }
            case ErrorCode.AuthenticationAccountLocked:
            {
                return OperationStatusInfo.DeviceAuthentication_AccountLocked;
            }
            case ErrorCode.InternalError:
            {
                return OperationStatusInfo.InternalServerError;
            }
            case ErrorCode.AccessDenied:
            {
                return OperationStatusInfo.DeviceOperation_LackAuthority;
            }
            case ErrorCode.DateAndTimeSettingError:
            {
                return OperationStatusInfo.RemoteService_Failed_DateAndTime;
            }
            case ErrorCode.NetworkSettingError:
            {
                return OperationStatusInfo.RemoteService_Failed_NetWorkSettings;
            }
            case ErrorCode.OtherSettingsError:
            {
                return OperationStatusInfo.RemoteService_Failed_OtherSettings;
            }
            case ErrorCode.DeviceInformationRequestError:
            {
                return OperationStatusInfo.RemoteService_Cannot_Get_Device_Info;
            }
            case ErrorCode.CertificateError:
            {
                return OperationStatusInfo.RemoteService_Failed_Certificate;
            }
            case ErrorCode.TimeoutExpired:
            {
                return OperationStatusInfo.DeviceOperation_Timeout;
            }
            case ErrorCode.ProxySettingError:
            {
                return OperationStatusInfo.RemoteService_Failed_ProxySettings;
            }
        }
        return OperationStatusInfo.Failed;
    }

    /// <summary>
    /// Convert setting into <see cref="SubOperationDetailedJSONResult"/>
    /// </summary>
    private List<SubOperationDetailedJSONResult> ToSubOperationResult(RemoteServicesSettingsController.RemoteServices remoteServices,
                                                                           OperationStatusInfo status)
    {
        // Rows are produced only for fields that are not null, so a request that only changed
        // ConnectionMode yields one row. For example, RemoteServicesEnable true gives Name
        // "LBL_WIZARD_RSS-REMOTE_SERVICES" and Value "LBL_WIZARD_RSS-OPT_VALUE_ON".
        List<SubOperationDetailedJSONResult> subOperationDetailedJSONResults = new();
        OperationStatusInfo statusTemp = status;
        if (remoteServices.RemoteServicesEnable != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.RemoteServices_OpRecipientMfp,
                                                                      statusTemp,
                                                                      _labelPrefix + "REMOTE_SERVICES",
                                                                      remoteServices.RemoteServicesEnable == true ? (_optionPrefix + _on) : (_optionPrefix + _off)));
        }

        if (remoteServices.ConnectionMode != null)
        {
            // The value key uses the upper-cased enum member name, for example
            // "LBL_WIZARD_RSS-OPT_VALUE_AUTOMATIC". Any mode other than Automatic is shown as
            // MANUAL.
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.RemoteServices_OpRecipientMfp,
                                                                            statusTemp,
                                                                            _labelPrefix + "CONNECTION_MODE",
                                                                            remoteServices.ConnectionMode == RemoteServicesSettingsController.ConnectionModeType.Automatic
                                                                            ? _optionPrefix + RemoteServicesSettingsController.ConnectionModeType.Automatic.ToString().ToUpper()
                                                                            : _optionPrefix + RemoteServicesSettingsController.ConnectionModeType.Manual.ToString().ToUpper()));
        }
        if (remoteServices.ExpirationTimeSetting != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.RemoteServices_OpRecipientMfp,
                                                                            statusTemp,
                                                                            _labelPrefix + "EXPIRATION_TIME_SETTINGS",
                                                                            remoteServices.ExpirationTimeSetting == true ? (_optionPrefix + _on) : (_optionPrefix + _off)));
        }

        if (remoteServices.ExpirationTime != null)
        {
            // The expiration time is shown as its plain number text, without the option prefix.
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.RemoteServices_OpRecipientMfp,
                                                                            statusTemp,
                                                                            _labelPrefix + "EXPIRATION_TIME",
                                                                            remoteServices.ExpirationTime.Value.ToString()));
        }
        return subOperationDetailedJSONResults;
    }

    /// <summary>
    /// Convert setting into <see cref="SubOperationDetailedJSONResult"/>
    /// </summary>
    private List<SubOperationDetailedJSONResult> ToSubOperationResult(RemoteServicesSettingsController.RemoteServices remoteServices,
                                                                           OperationStatusInfo status, bool hasCertSettingSupport)
    {
        List<SubOperationDetailedJSONResult> subOperationDetailedJSONResults = new();
        // Without certificate support, every row here carries DeviceModel_NotSupported, so each
        // one reads Failed even when the block write succeeded.
        OperationStatusInfo statusTemp = hasCertSettingSupport == true
                                         ? status
                                         : OperationStatusInfo.DeviceModel_NotSupported;
        if (remoteServices.ServerCertification != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.RemoteServices_OpRecipientMfp,
                                                                            statusTemp,
                                                                            _labelPrefix + "USE_DEFAULT_SETTINGS",
                                                                            remoteServices.ServerCertification == RemoteServicesSettingsController.Models.OnOffType.ON
                                                                            ? _optionPrefix + _on
                                                                            : _optionPrefix + _off));
        }

        if (remoteServices.ServerAutoCertification != null)
        {
            // The level is shown as its enum member name, without the option prefix.
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.RemoteServices_OpRecipientMfp,
                                                                            statusTemp,
                                                                            _labelPrefix + "SERVER_AUTO_CERTIFICATION",
                                                                            remoteServices.ServerAutoCertification.Value.ToString()));
        }

        if (remoteServices.Revocation != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.RemoteServices_OpRecipientMfp,
                                                                            statusTemp,
                                                                            _labelPrefix + "REVOCATION_CHECK_TYPE",
                                                                            _optionPrefix + remoteServices.Revocation.Value.ToString()));
        }

        // An empty Hash list produces no row, so EnumHashMethodValue is only reached with at least
        // one entry.
        if (remoteServices.Hash != null && remoteServices.Hash.Count > 0)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.RemoteServices_OpRecipientMfp,
                                                                            statusTemp,
                                                                            _labelPrefix + "HASH",
                                                                            EnumHashMethodValue(remoteServices.Hash)));
        }
        return subOperationDetailedJSONResults;
    }

    /// <summary>
    /// Convert setting into <see cref="SubOperationDetailedJSONResult"/>
    /// </summary>
    private List<SubOperationDetailedJSONResult> ToSubOperationResult(RemoteServicesSettingsController.RemoteOperation remoteOperation,
                                                                           OperationStatusInfo status)
    {
        List<SubOperationDetailedJSONResult> subOperationDetailedJSONResults = new();
        OperationStatusInfo statusTemp = status;
        // Remote operation rows carry RemoteServices_OpRecipientMfp as their type, while
        // SetSettings keys this block's status as RemoteServices_OpRemote.
        if (remoteOperation.RemoteOperationEnable != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.RemoteServices_OpRecipientMfp,
                                                                            statusTemp,
            _labelPrefix + "REMOTE_OPERATION",
                                                                            remoteOperation.RemoteOperationEnable == true ? (_optionPrefix + _on) : (_optionPrefix + _off)));
        }
        if (remoteOperation.RemoteOperationApprover != null)
        {
            // The value names come from the backend RemoteOperationApprover enum, upper-cased:
            // Administrator_only shows as ADMINISTRATOR and any other approver shows as USERS.
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.RemoteServices_OpRecipientMfp,
                                                                            statusTemp,
                                                                            _labelPrefix + "REMOTE_OPERATION_APPROVER",
                                                                            remoteOperation.RemoteOperationApprover == RemoteOperationApproverType.Administrator_only
                                                                            ? _optionPrefix + RemoteOperationApprover.Administrator.ToString().ToUpper()
                                                                            : _optionPrefix + RemoteOperationApprover.Users.ToString().ToUpper()));
        }
        return subOperationDetailedJSONResults;
    }

    /// <summary>
    /// Convert setting into <see cref="SubOperationDetailedJSONResult"/>
    /// </summary>
    private List<SubOperationDetailedJSONResult> ToSubOperationResult(RemoteServicesSettingsController.Models.DORDALIXCommunicationProtocolServices dordaLixCommunicationProtocolServices,
                                                                           OperationStatusInfo status)
    {
        List<SubOperationDetailedJSONResult> subOperationDetailedJSONResults = new();
        OperationStatusInfo statusTemp = status;
        // Shows HTTPS for Https and HTTP for any other value, built from the upper-cased member
        // names.
        if (dordaLixCommunicationProtocolServices.DORDALIXCommunicationProtocolService != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.RemoteServices_OpRecipientMfp,
                                                                            statusTemp,
                                                                            _labelPrefix + "COMMUNICATION_PROTOCOL",
                                                                            dordaLixCommunicationProtocolServices.DORDALIXCommunicationProtocolService == RemoteServicesSettingsController.Models.DORDALIXProtocolType.Https
                                                                            ? _optionPrefix + RemoteServicesSettingsController.Models.DORDALIXProtocolType.Https.ToString().ToUpper()
                                                                            : _optionPrefix + RemoteServicesSettingsController.Models.DORDALIXProtocolType.Http.ToString().ToUpper()));
        }
        return subOperationDetailedJSONResults;
    }

    /// <summary>
    /// Convert setting into <see cref="SubOperationDetailedJSONResult"/>
    /// </summary>
    private List<SubOperationDetailedJSONResult> ToSubOperationResult(RemoteServicesSettingsController.AIDiagnosticService aIDiagnosticService,
                                                                         OperationStatusInfo status)
    {
        List<SubOperationDetailedJSONResult> subOperationDetailedJSONResults = new();
        OperationStatusInfo statusTemp = status;
        if (aIDiagnosticService.aiDiagnosticService != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.RemoteServices_OpRecipientMfp,
                                                                            statusTemp,
                                                                            _labelPrefix + "AI_DIAGNOSTIC_SERVICE",
                                                                            aIDiagnosticService.aiDiagnosticService == true ? (_optionPrefix + _on) : (_optionPrefix + _off)));
        }
        return subOperationDetailedJSONResults;
    }

    /// <summary>
    /// Convert setting into <see cref="SubOperationDetailedJSONResult"/>
    /// </summary>
    private List<SubOperationDetailedJSONResult> ToSubOperationResult(RemoteServicesSettingsController.ProxySettings proxySettings,
                                                                          OperationStatusInfo status)
    {
        List<SubOperationDetailedJSONResult> subOperationDetailedJSONResults = new();
        OperationStatusInfo statusTemp = status;
        // Any proxy mode except Off is shown as ON, so OnSame and OnDifferent produce the same
        // row.
        if (proxySettings.ProxyEnable != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.Proxy_Settings,
                                                                            statusTemp,
                                                                            _labelPrefix + "PROXY",
                                                                            proxySettings.ProxyEnable == RemoteServicesSettingsController.ProxyModeType.Off
                                                                            ? _optionPrefix + _off
                                                                            : _optionPrefix + _on));
        }

        if (proxySettings.AutomaticallyDetect != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.Proxy_Settings,
                                                                            statusTemp,
                                                                            _labelPrefix + "AUTOMATICALLY_DETECT",
                                                                            proxySettings.AutomaticallyDetect == true ? (_optionPrefix + _on) : (_optionPrefix + _off)));
        }

        if (proxySettings.ConfigScript != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.Proxy_Settings,
                                                                                                statusTemp,
                                                                                                _labelPrefix + "USE_AUTOMATIC_CONFIGURATION_SCRIPT",
                                                                                                proxySettings.ConfigScript == true ? (_optionPrefix + _on) : (_optionPrefix + _off)));
        }

        if(proxySettings.ConfigScriptAddress != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.Proxy_Settings,
                                                                                                statusTemp,
                                                                                                _labelPrefix + "ADDRESS",
                                                                                                proxySettings.ConfigScriptAddress));
        }

        if (proxySettings.ProxyAddressHTTP != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.Proxy_Settings,
                                                                                                statusTemp,
                                                                                                _labelPrefix + "PROXY_SERVER_HTTP",
                                                                                                proxySettings.ProxyAddressHTTP));
        }

        // The HTTP and HTTPS ports both use the PORT_NUMBER label. In the list each port row
        // follows its matching server row, which is the only thing that tells the two apart.
        if (proxySettings.ProxyHTTP_port != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.Proxy_Settings,
                                                                                                statusTemp,
                                                                                                _labelPrefix + "PORT_NUMBER",
                                                                                                proxySettings.ProxyHTTP_port.ToString()));
        }

        if (proxySettings.UseSameProxyServer != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.Proxy_Settings,
                                                                                                statusTemp,
                                                                                                _labelPrefix + "USE_THE_SAME_PROXY_SERVER_FOR_ALL_PROTOCOLS",
                                                                                                proxySettings.UseSameProxyServer == true ? (_optionPrefix + _on) : (_optionPrefix + _off)));
        }

        if (proxySettings.ProxyAddressHTTPS != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.Proxy_Settings,
                                                                                                statusTemp,
                                                                                                _labelPrefix + "PROXY_SERVER_HTTPS",
                                                                                                proxySettings.ProxyAddressHTTPS));
        }

        if (proxySettings.ProxyHTTPS_port != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.Proxy_Settings,
                                                                                                statusTemp,
                                                                                                _labelPrefix + "PORT_NUMBER",
                                                                                                proxySettings.ProxyHTTPS_port.ToString()));
        }

        if(proxySettings.DoNotUseProxyDomains != null)
        {
            subOperationDetailedJSONResults.Add(ToSubOperationResult(SubOperationType.Proxy_Settings,
                                                                                                statusTemp,
                                                                                                _labelPrefix + "DO_NOT_USE_PROXY_FOR_FOLLOWING_DOMAINS",
                                                                                                proxySettings.DoNotUseProxyDomains));
        }
        return subOperationDetailedJSONResults;
    }

    /// <summary>
    /// Result becomes Done only for Success. Every other status, including
    /// DeviceModel_NotSupported, becomes Failed, while Reason keeps the exact status for display.
    /// </summary>
    private SubOperationDetailedJSONResult ToSubOperationResult(SubOperationType subOperationType, OperationStatusInfo status,
                                                                  string settingName, string settingValue)
    {
        SubOperationDetailedJSONResult subOperation = new SubOperationDetailedJSONResult()
        {
            Name = settingName,
            Value = settingValue,
            Type = subOperationType,
            Result = (status == OperationStatusInfo.Success) ? OperationStatus.Done : OperationStatus.Failed,
            Reason = status
        };
        return subOperation;
    }

    /// <summary>
    /// Maps the hash list to one display value. A single entry named "SHA1" stays "SHA1", any other
    /// single entry becomes "SHA2", and two or more entries become "BOTH". For example, a list of
    /// two entries gives "BOTH" whatever they are.
    /// </summary>
    private string EnumHashMethodValue(List<HashType> hashMethodOption)
    {
        string value = string.Empty;
        string hashMethodEnum = string.Empty;
        if (hashMethodOption.Count == 1) // SHA-1 || SHA-2
        {
            hashMethodEnum = hashMethodOption[0].ToString();

            value = hashMethodEnum == "SHA1" ? hashMethodEnum : "SHA2";

        }
        else
        {
            value = "BOTH"; // SHA-1 && SHA-2
        }

        return value;
    }

    /// <summary>
    /// Decides whether the device can check revocation only by OCSP. If the capability property
    /// comes back as an ErrorResult, device storage decides instead. If the property or its value
    /// is null, the result stays false. Otherwise the property's array decides.
    /// </summary>
    private bool IsOnlyOCSPSupported(DeviceSettingsPropertiesExtractor extractor)
    {
        bool IsOnlyOCSPSupported = false;
        // The property id is passed as given. When the property is not an error, the cast below
        // requires its value to be an array of RevocationCheckType.
        var revocationCheckType = extractor.GetCertVerificationCapabilityProp(60386);
        if (revocationCheckType is ErrorResult)
        {
            // CRL check needs either an installed HDD or an available RAM disk
            bool? isInstalledHDD = extractor.GetInstalledHDDStatus();
            bool? isRAMDiskAvailable = extractor.GetRAMDiskAvailability();

            // true only when neither an installed HDD nor an available RAM disk is reported, with
            // null counting as absent. For example, HDD null and RAM disk false give true.
            if (!(isInstalledHDD ?? false) && !(isRAMDiskAvailable ?? false))
            {
                IsOnlyOCSPSupported = true;
            }
        }
        else if (revocationCheckType != null && revocationCheckType.getValue() != null)
        {
            var val = (RevocationCheckType[])revocationCheckType.getValue();

            // Any CRL-only entry forces false and stops the scan; every other entry sets true. For
            // example, [other, AVAILABLE_ONLY_CRL] sets true, then false, and breaks, giving
            // false. An empty array leaves false.
            foreach (var item in val)
            {
                if (item == RevocationCheckType.AVAILABLE_ONLY_CRL_EXCEPT_ERROR || item == RevocationCheckType.AVAILABLE_ONLY_CRL)
                {
                    IsOnlyOCSPSupported = false;
                    break;
                }
                IsOnlyOCSPSupported = true;
            }
        }

        return IsOnlyOCSPSupported;
    }
}
