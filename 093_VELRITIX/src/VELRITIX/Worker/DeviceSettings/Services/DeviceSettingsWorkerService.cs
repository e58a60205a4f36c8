/*
 * Applies, reads and stores device settings for a worker process. On the write path,
 * SetDeviceSettings rewrites converted protocol keys, unprotects passwords, validates, and gathers
 * panel-taskbar entries into one list. CreateDeviceControllerSetValues then turns the UI values
 * into controller property values through per-setting rules, registry converters or grid
 * converters. The result is sent through the given controller, and the per-property statuses are
 * merged with the validation failures. On the read path, the two Get...FromDevice methods extract
 * values through the controller, protect passwords, and persist the values through the data access
 * service.
 */
#region Using Directives

using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.RestartDeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.Mste;
using VELRITIX.Worker.DeviceSettings.Services.PasswordsProtector.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors;
using VELRITIX.Worker.DeviceSettings.Services.Validation.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Exceptions;
using OBROVIK.Utility.DomainModel.ApplicationInformation;
using OBROVIK.Utility.Communication;
using Newtonsoft.Json;
using DeviceAdapters;

#endregion Using Directives

namespace VELRITIX.Worker.DeviceSettings.Services
{
    public class DeviceSettingsWorkerService : WorkerServiceExtension, IDeviceSettingsWorkerService, IWorkerServiceExtension
    {
        /// <summary>
        /// Each collaborator is a Lazy obtained from the IoC container, so its Value is created on
        /// first access and not when this service is constructed.
        /// </summary>
        readonly Lazy<IDeviceSettingsDeviceInfoService> _deviceService = IoC.Instance().GetLazy<IDeviceSettingsDeviceInfoService>();
        readonly Lazy<IDeviceSettingsDataAccess> _dataAccess = IoC.Instance().GetLazy<IDeviceSettingsDataAccess>();
        readonly Lazy<ILogger<IDeviceSettingsWorkerService>> _logger =
            IoC.Instance().GetLazy<ILogger<IDeviceSettingsWorkerService>>();
        readonly Lazy<IPropertyMapManager> _propertyMapManager = IoC.Instance().GetLazy<IPropertyMapManager>();
        readonly Lazy<IValuesValidator> _settingValidator = IoC.Instance().GetLazy<IValuesValidator>();
        readonly Lazy<ISetDeviceSettingsResultConverter> _setDeviceSettingsResultConverter = IoC.Instance().GetLazy<ISetDeviceSettingsResultConverter>();
        readonly Lazy<IDeviceSettingsPasswordProtectorService> _passwordService =
            IoC.Instance().GetLazy<IDeviceSettingsPasswordProtectorService>();

        /// <summary>
        /// Exposes the lazily resolved password protector to this class and its subclasses.
        /// </summary>
        protected IDeviceSettingsPasswordProtectorService passwordService => _passwordService.Value;

        /// <summary>
        /// Looks up model information for the device and passes no category list.
        /// </summary>
        public DeviceSettingsDeviceInfo GetConstrains(string deviceId)
        {
            return _deviceService.Value.GetDeviceModelInfo(deviceId, null);
        }

        /// <summary>
        /// Adds one RestartTypeResult for each device whose model info lookup is non-null. Devices
        /// for which the lookup returns null are skipped, so the result can be shorter than
        /// deviceIds. The same setting ids are evaluated for every device.
        /// </summary>
        public IEnumerable<RestartTypeResult> GetRestartType(IEnumerable<string> deviceIds, IEnumerable<int> ids)
        {
            var result = new List<RestartTypeResult>();
            foreach (var id in deviceIds)
            {
                var deviceInfo = _deviceService.Value.GetDeviceModelInfo(id, null, false, false);
                if (deviceInfo != null)
                {
                    var restartType = deviceInfo.GetRestartType(ids);
                    var typeResult = new RestartTypeResult(id, restartType);
                    result.Add(typeResult);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns statuses keyed by id. Each value that failed validation gets
        /// SNMP_TBC_INVALIDVALUE, and the statuses of everything sent are merged in.
        /// setParameters.Values is changed in place: the key rewrite and the password unprotection
        /// both work on that same dictionary.
        /// </summary>
        public Dictionary<int, OperationStatusInfo> SetDeviceSettings(string deviceId, IDeviceController deviceController, DeviceSettingsDeviceInfo deviceSettingsInformation, SetDeviceSettingsInformation setParameters)
        {
            DeviceSettingsValues deviceSettingsValues = setParameters.Values;
            _logger.Value.LogDebug("SetDeviceSettings deviceId={0} start validate", LogProtector.Hash(deviceId));
            // Runs before validation and conversion, so both of them see the shortened keys and
            // never the original protocol keys.
            deviceSettingsValues = ChangeAdvanced2Status(deviceSettingsValues);
            DeviceSettingsValues validSettingsValues = new DeviceSettingsValues();
            // Unprotection happens before the snapshot list below is taken, so the validator and
            // the values sent to the device both use the unprotected values.
            passwordService.UnprotectDeviceSettingsPasswords(deviceSettingsValues);
            // This snapshot fixes the order in which values are walked. The reordering block below
            // may replace it.
            var deviceSettingsValuesList = deviceSettingsValues.ToList();
            List<KeyValuePair<int, DeviceSettingError>> errors;
            // Any key that appears in errors is reported as invalid and is not sent to the device.
            _settingValidator.Value.Validate(deviceSettingsValues, deviceSettingsInformation, out errors);
            var validationResult = new Dictionary<int, OperationStatusInfo>();
            // When both 6781 and 6771 are present and 6771 is "On", 6781 is moved to just before
            // 6771, so it comes before 6771 in the order values are walked and sent. Only the
            // iteration list is reordered; the dictionary itself keeps its order.
            if (deviceSettingsValues.ContainsKey(6781) && deviceSettingsValues.ContainsKey(6771))
            {
                deviceSettingsValues.TryGetValue(6781, out object value);
                deviceSettingsValues.TryGetValue(6771, out object value1);
                if (value1 != null && value1.ToString().Equals("On"))
                {
                    var valueList = deviceSettingsValues.ToList();
                    int indexOfFax = valueList.FindIndex(a => a.Key.Equals(6781));
                    valueList.RemoveAt(indexOfFax);
                    int indexOfPlug = valueList.FindIndex(a => a.Key.Equals(6771));
                    valueList.Insert(indexOfPlug, new KeyValuePair<int, object>(6781, value));
                    deviceSettingsValuesList = valueList;
                }
            }
            // All taskbar keys share this one list. Each valid taskbar key is stored with the same
            // list object, so by the end of the walk every such key carries all entries gathered
            // from all taskbar keys.
            List<string> valueCustomizePanelTaskbar = new List<string>();
            foreach (var sets in deviceSettingsValuesList)
            {
                // For a standard taskbar key, the entry name is added for each table row whose key
                // matches and whose current value is "On". A key set to "Off" adds nothing.
                if (DevicePropertyList._customizePanelTaskbarSettingsStandard.Contains(sets.Key))
                {
                    foreach (var prop in DevicePropertyList._customTaskbarValuesStandard)
                    {
                        deviceSettingsValues.TryGetValue(prop.Key, out object p);
                        if (prop.Key == sets.Key && p != null && p.ToString() == "On")
                        {
                            valueCustomizePanelTaskbar.Add(prop.Value);
                        }
                    }
                }
                else if (DevicePropertyList._customizePanelTaskbarSettingsNew.Contains(sets.Key))
                {
                    // For a new-style taskbar key, the value's own text is added whenever it is
                    // not null, whatever that text is.
                    deviceSettingsValues.TryGetValue(sets.Key, out object p);
                    if (p != null)
                    {
                        valueCustomizePanelTaskbar.Add(p.ToString());
                    }
                }
                // Entries are gathered into the shared list before this check, so a taskbar key
                // that failed validation still contributes its entry even though it is reported as
                // invalid here.
                if (errors.Where(a => a.Key == sets.Key).Any())
                {
                    validationResult.Add(sets.Key, OperationStatusInfo.SNMP_TBC_INVALIDVALUE);
                }
                else
                {
                    if (DevicePropertyList._customizePanelTaskbarSettingsStandard.Contains(sets.Key) || DevicePropertyList._customizePanelTaskbarSettingsNew.Contains(sets.Key))
                    {
                        validSettingsValues.Add(sets.Key, valueCustomizePanelTaskbar);
                    }
                    else
                    {
                        validSettingsValues.Add(sets.Key, sets.Value);
                    }
                }
            }

            // Conversion can expand, mirror or drop keys. The keys of tempList are therefore
            // controller property ids and may differ from the UI keys.
            var tempList = CreateDeviceControllerSetValues(deviceController, new[] { validSettingsValues }, deviceSettingsInformation);
            // Additional settings are converted and appended after validation. Dictionary.Add
            // throws ArgumentException if conversion already produced the same key.
            if (setParameters.AdditionalSettings != null && (setParameters.AdditionalSettings.Count > 0))
            {
                var converter = new MsteValuesConverter();
                foreach (var setting in setParameters.AdditionalSettings)
                {
                    tempList.Add(setting.Key, converter.GetPropertyValue(setting.Value));
                }
            }
            
            // When nothing survives validation and no additional settings exist, the controller is
            // never called and only the validation failures are returned.
            if (!tempList.Any())
            {
                return validationResult;
            }
            // The keys are captured before the call so that a timeout can be reported for every
            // property that was meant to be sent.
            var ids = tempList.Keys.ToList();
            Dictionary<int, OperationStatusInfo> deviceResults;
            try
            {
                _logger.Value.LogDebug("SetDeviceSettings deviceId={0} start set", LogProtector.Hash(deviceId));
                var operationResultStatuses = deviceController.SetProperties(tempList);
                // The result converter receives the UI-level valid values together with the raw
                // controller statuses.
                deviceResults = _setDeviceSettingsResultConverter.Value.Convert(
                     validSettingsValues, deviceSettingsInformation, operationResultStatuses);
            }
            catch (DeviceControllerTimeoutException ex)
            {
                // Both kinds of controller timeout mark every id in tempList as TIMEOUT. Any other
                // exception propagates to the caller.
                _logger.Value.LogError("SetDeviceSettings(). SNMP timeout exception. Device id - {0}. Error - {1}", LogProtector.Hash(deviceId), ex);
                deviceResults = ids.ToDictionary(i => i, i => OperationStatusInfo.TIMEOUT);
            }
            catch (KmwsDeviceControllerTimeoutException ex)
            {
                _logger.Value.LogError("SetDeviceSettings(). WSDL timeout exception. Device id - {0}. Error - {1}", LogProtector.Hash(deviceId), ex);
                deviceResults = ids.ToDictionary(i => i, i => OperationStatusInfo.TIMEOUT);
            }
            // Device statuses are merged with Add, which throws ArgumentException on any key
            // already present in validationResult.
            foreach (var result in deviceResults)
            {
                validationResult.Add(result.Key, result.Value);
            }
            return validationResult;
        }

        /// <summary>
        /// Trims setParameters.Values in place to advanced properties only. It returns early and
        /// leaves the values unchanged when there is no source id, when the source is this device,
        /// when the feature set is not Professional, or when both models map to the same DevFile.
        /// </summary>
        public void FilterAdvancedSettings(string deviceId, string modelName, SetDeviceSettingsInformation setParameters)
        {
            if (string.IsNullOrEmpty(setParameters.SourceDeviceId))
                return;
            if (setParameters.SourceDeviceId == deviceId)
                return;
            //If FeatureSet = Express
            if (IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet != FeatureSet.Professional)
                return;
            //Get target model
            string targetModelName = ModelHandler.getModelHandler().getModel(modelName).DevFile;
            //Get source model
            DeviceAdaptorParams paramsOfDeviceMBP = GetAddaptorsParams(setParameters.SourceDeviceId);
            // The source model name comes from the source device's adaptor params and is mapped to
            // its DevFile in the same way as the target model.
            string sourceMBPModelName = ModelHandler.getModelHandler().getModel(paramsOfDeviceMBP.GetModelName()).DevFile;
            //If source and target model is same model type, just skip this function
            if (targetModelName == sourceMBPModelName)
                return;
            // Every value whose key is not an advanced property key is removed.
            var properties = _propertyMapManager.Value.GetAdvancedPropertyInfos();
            // ToList materializes the matching entries first, because removing from the dictionary
            // while enumerating it directly would throw.
            foreach (var item in setParameters.Values.Where(c => !properties.ContainsKey(c.Key)).ToList())
            {
                setParameters.Values.Remove(item.Key);
            }
        }

        /// <summary>
        /// Reads the requested categories from the device, protects their passwords, and stores
        /// them under the device id.
        /// </summary>
        public OperationStatusInfo GetDeviceSettingsFromDevice(string deviceId, DeviceSettingsUICategory[] categories, IDeviceController controller)
        {
            _logger.Value.LogDebug("GetDeviceSettingsFromDevice deviceId=<{0}>", LogProtector.Hash(deviceId));
            var deviceInfo = _deviceService.Value.GetDeviceModelInfo(deviceId, categories, false);
            var extractor = new DeviceSettingsExtractor();
            var extractResult = extractor.GetDeviceSettingsFromDevice(controller, categories, deviceId, deviceInfo);
            // Passwords are protected before the insert, so the stored settings hold protected
            // values. The insert happens whatever status the extractor reports.
            passwordService.ProtectGettedSettings(extractResult.Settings);
            _dataAccess.Value.InsertSettings(deviceId, extractResult.Settings);
            return extractResult.Status;
        }

        public OperationStatusInfo GetAdvancedSettingsFromDevice(string deviceId, IDeviceController controller)
        {
            _logger.Value.LogDebug("GetAdvancedSettingsFromDevice deviceId=<{0}>", LogProtector.Hash(deviceId));
            // Here the adapter is chosen by the model name in the device's adaptor params, not
            // through the device info service.
            var paramsModel = GetAddaptorsParams(deviceId);
            IDeviceControllerAdapterFactory factory = new DeviceControllerAdapterFactory();
            var deviceControllerAdapter = factory.GetDeviceController(paramsModel.GetModelName());
            // The same dictionary instance goes to GetAdvancedSettingsInformation and then to the
            // extractor, so any grid info the first call records reaches the second.
            var deviceSettingsGrids = new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo>();
            var advancedProperties = _deviceService.Value.GetAdvancedSettingsInformation(
                deviceControllerAdapter, deviceSettingsGrids);
            var extractor = new DeviceAdvancedSettingsExtractor();
            var extractResult = extractor.GetAdvancedSettings(controller, advancedProperties, deviceSettingsGrids);
            // As on the normal read path, protection comes before storage, and the extractor's
            // status is returned unchanged.
            passwordService.ProtectGettedSettings(extractResult.Settings);
            _dataAccess.Value.InsertAdvancedSettings(deviceId, extractResult.Settings);
            return extractResult.Status;
        }

        /// <summary>
        /// Maps each UI key and value to controller property values. Dispatch order is: string or
        /// DeviceSettingsValues values through the property map, taskbar lists unchanged,
        /// ConverterRegistry, then grid ids. An item that reaches the grid step but is not a
        /// supported grid is dropped without any status. If two items produce the same key, Add
        /// throws.
        /// </summary>
        private Dictionary<int, object> CreateDeviceControllerSetValues(IDeviceController deviceController, IEnumerable<DeviceSettingsValues> deviceSettingsValues, DeviceSettingsDeviceInfo deviceSettingsInformation)
        {
            var result = new Dictionary<int, object>();
            // Declared outside both loops. Once GBTLDAUTHSETP201 is seen with "rw" WSDL access,
            // the flag stays true for every later item in the pass, while earlier items were
            // converted with null.
            bool? wsdlAccess = null;

            foreach (var values in deviceSettingsValues)
            {
                foreach (var item in values)
                {
                    if (item.Value is string || item.Value is DeviceSettingsValues)
                    {
                        object wsdlValue = null;
                        object setValue = null;
                        // For this setting only, the current device value is read first and passed
                        // as setValue, and the fax port status is set from which firmware fields
                        // are non-empty. For every other key setValue stays null.
                        if (item.Key == (int)DeviceSettingID.GBTLPCOTHERSETTING2031)
                        {
                            var fax1 = !string.IsNullOrEmpty(deviceSettingsInformation.Device.FaxFirmware1);
                            var fax2 = !string.IsNullOrEmpty(deviceSettingsInformation.Device.FaxFirmware2);
                            setValue = (deviceController.GetProperty(item.Key) as RequestResult).getValue();
                            _propertyMapManager.Value.SetFaxPortStatus(fax1, fax2);
                        }
                        else if (item.Key == (int)DeviceSettingID.GBTLDAUTHSETP201)
                        {
                            ModelHandler modelHandler = ModelHandler.getModelHandler();
                            // If modelHandler is null, the comparison yields null, which is not
                            // true, so the flag stays unchanged.
                            if (modelHandler?.getWsdlAccess(item.Key, deviceSettingsInformation.Device.ModelName).Equals("rw") == true)
                            {
                                wsdlAccess = true;
                            }
                        }

                        wsdlValue = _propertyMapManager.Value.ConvertUiSettingValueToMsteValue(item, deviceSettingsInformation.Device.DeviceId, setValue, wsdlAccess);

                        // Sanitization date/time properties are also recorded through
                        // AddParamList, in addition to being added to result.
                        if (_propertyMapManager.Value.GetSanitizationDateTimeProperties().Contains(item.Key))
                        {
                            _propertyMapManager.Value.AddParamList(new KeyValuePair<int, object>(item.Key, wsdlValue));
                        }
                        else if(item.Key == (int)DeviceSettingID.GPOTHERSETTINGAVAIABLESTATUS2010)
                        {
                            // This status setting is sent wrapped in a single-element ArrayList.
                            wsdlValue = new ArrayList { wsdlValue };
                        }
                        else if(item.Key == (int)DeviceSettingID.GKICAVAILABLEPCSCSETTING208 && item.Value.Equals("On"))
                        {
                            // Applies only when the UI value equals the string "On". A
                            // DeviceSettingsValues value never equals it.
                            wsdlValue = "On(High)";
                        }
                        result.Add(item.Key, wsdlValue);

                        // The converted auto-login value is also written, unchanged, under the
                        // web-service login id.
                        if (item.Key == (int)DeviceSettingID.GKMAUTOLOGINSETTING2050)
                        {
                            result.Add((int)DeviceSettingID.GKMWSERVICELOGINSETTING2052, wsdlValue);
                        }
                        else if (item.Key == (int)DeviceSettingID.GBKICCOMMONAUTHCOMMUNICATIONSET2051 && DevicePropertyList._pop3CertificateAutoVerification.Any(item.Value.ToString().Contains))
                        {
                            // Reached when the text of the 2051 value contains any entry of the
                            // certificate auto-verification list. The same converted value is then
                            // also written under 2034.
                            result.Add((int)DeviceSettingID.GKMAWAREMAILLDAPCERTVALIDATION2034, wsdlValue);
                        }
                        // Skips the taskbar, registry and grid handling for values already
                        // converted.
                        continue;
                    }
                    else if (DevicePropertyList._customizePanelTaskbarSettingsStandard.Contains(item.Key) || DevicePropertyList._customizePanelTaskbarSettingsNew.Contains(item.Key))
                    {
                        // Taskbar keys carry the shared List<string> built in SetDeviceSettings
                        // and are passed through unconverted.
                        result.Add(item.Key, item.Value);
                        continue;
                    }
                    // A registry converter can expand one item into several controller entries. A
                    // null result means no converter exists for this id.
                    var advanceValues = ConverterRegistry.ConvertById(item);
                    if (advanceValues != null)
                    {
                        foreach (var advanceValue in advanceValues)
                        {
                            result.Add(advanceValue.Key, advanceValue.Value);
                        }
                        continue;
                    }

                    // Every remaining key is treated as a grid id. A key missing from
                    // SupportedGrids is skipped without logging or status.
                    DeviceSettingsGridId id = (DeviceSettingsGridId)item.Key;
                    if (deviceSettingsInformation.SupportedGrids.ContainsKey(id))
                    {
                        if (id == DeviceSettingsGridId.GM_MEDIA_TYPE)
                        {
                            var properties = deviceSettingsInformation.SupportedGrids[id];
                            var converter = new MediaTypeGridConverter { Properties = properties.Properties };
                            // The converter is given the grid's property list, and GetLogicType
                            // runs before values are written.
                            converter.GetLogicType();
                            // Converters called with ref write their entries directly into result
                            // instead of returning a single value.
                            converter.SetGridValues(ref result, item.Value);
                        }
                        else if (id == DeviceSettingsGridId.GM_MEDIA_INPUT)
                        {
                            var converter = new MediaInputGridConverter();
                            converter.SetGridValues(ref result, item.Value);
                        }
                        else if (id == DeviceSettingsGridId.GM_USER_PAPER_SIZES)
                        {
                            var converter = new CustomPaperSizeGridConverter();
                            converter.SetGridValues(ref result, item.Value, deviceSettingsInformation?.Device?.ModelName);
                        }
                        else if (id == DeviceSettingsGridId.GM_MAIN_USER_PAPER_SIZES)
                        {
                            var converter = new CustomOriginalSizeGridConverter();
                            converter.SetGridValues(ref result, item.Value);
                        }
                        else if (id == DeviceSettingsGridId.GM_WEEKLY_TIMER_SETTING)
                        {
                            // The weekly timer, search and external address book grids read the
                            // device's current property first, and the UI value is then converted
                            // against it.
                            var DeviceProp_Values = (deviceController.GetProperty((int)DeviceSettingID.GPWEEKLYTIMERSETTING30000) as RequestResult).getValue();
                            result.Add(item.Key, CreateDeviceSettingsGridConvertResult(item, DeviceProp_Values, deviceSettingsInformation.SupportedGrids[id]));
                        }
                        else if (id == DeviceSettingsGridId.GM_SEARCH_SETTING)
                        {
                            var DeviceProp_Values = (deviceController.GetProperty((int)DeviceSettingID.GEEXTERNALADDRSEARCHSTATUS10321) as RequestResult).getValue();
                            result.Add(item.Key, CreateDeviceSettingsGridConvertResult(item, DeviceProp_Values, deviceSettingsInformation.SupportedGrids[id]));
                        }
                        else if (id == DeviceSettingsGridId.GM_EXTERNALADDRESS_BOOK)
                        {
                            var EXTADDRESSBOOKId1_Result = (deviceController.GetProperty((int)DeviceSettingID.GBEADDRBOOKINDIVIDUAL10420) as RequestResult);
                            var EXTADDRESSBOOKId2_Result = (deviceController.GetProperty((int)DeviceSettingID.GBEADDRBOOKTRANSMISSIONSERVER10442) as RequestResult);
                            // The first address book branch also writes a GM_EXTERNALADDRESS2_BOOK
                            // entry, converted against the transmission-server property, so this
                            // branch adds two entries.
                            result.Add((int)DeviceSettingsGridId.GM_EXTERNALADDRESS2_BOOK, CreateTransmissionSettingConvertResult(item.Value, EXTADDRESSBOOKId2_Result.getValue()));
                            var DeviceProp_Values = EXTADDRESSBOOKId1_Result.getValue();
                            result.Add(item.Key, CreateDeviceSettingsGridConvertResult(item, DeviceProp_Values, deviceSettingsInformation.SupportedGrids[id]));
                        }
                        else if (id == DeviceSettingsGridId.GM_EXTERNALADDRESS2_BOOK)
                        {
                            // The second address book grid is converted against the
                            // transmission-server property, as the first book's branch converts it.
                            var DeviceProp_Values = (deviceController.GetProperty((int)DeviceSettingID.GBEADDRBOOKTRANSMISSIONSERVER10442) as RequestResult).getValue();
                            result.Add(item.Key, CreateTransmissionSettingConvertResult(item.Value, DeviceProp_Values));
                        }
                        else if (id == DeviceSettingsGridId.GM_INPUT_PAPER_SIZE_WITH_CASSETTES)
                        {
                            var converter = new InputPaperSizeWithCassettesGridConverter();
                            // Option types are loaded for the device before the grid values are
                            // set.
                            converter.SetOptionTypes(deviceSettingsInformation.Device.DeviceId);
                            converter.SetGridValues(ref result, item.Value);
                        }
                        else
                        {
                            // A supported grid with no converter is logged as an error, but its
                            // raw value is still sent.
                            _logger.Value.LogError("CreateDeviceControllerSetValues(). Invalid grid setting value. Setting id - {0}. Value - {1}", item.Key, item.Value);
                            result.Add(item.Key, item.Value);
                        }
                    }
                }
            }
            return result;

        }

        /// <summary>
        /// Picks a convertor by grid id and gives it the grid property list and the current device
        /// values. Ids other than the three handled cases return null.
        /// </summary>
        private object CreateDeviceSettingsGridConvertResult(KeyValuePair<int, object> item, object DeviceProp_Values, DeviceModelGridInfo gridInfo)
        {
            object GridValueforDevice = null;
            var id = (DeviceSettingsGridId)item.Key;
            switch (id)
            {
                case DeviceSettingsGridId.GM_SEARCH_SETTING:
                    GridValueforDevice = new ExternalAddressBookGridConvertor() { Properties = gridInfo.Properties, DevicePropValues = DeviceProp_Values }.SetGridValues(item.Value);
                    break;
                case DeviceSettingsGridId.GM_EXTERNALADDRESS_BOOK:
                    GridValueforDevice = new ExternalAddressBookFaxGridConvertor() { Properties = gridInfo.Properties, DevicePropValues = DeviceProp_Values }.SetGridValues(item.Value);
                    break;
                case DeviceSettingsGridId.GM_WEEKLY_TIMER_SETTING:
                    GridValueforDevice = new WeeklyTimerGridConvertor() { Properties = gridInfo.Properties, DevicePropValues = DeviceProp_Values }.SetGridValues(item.Value);
                    break;
            }
            return GridValueforDevice;
        }

        private object CreateTransmissionSettingConvertResult(object DeviceKM_Values, object DeviceProp_Values)
        {
            // Converts the UI value against the device's current transmission-server value with a
            // convertor that is given no grid property list.
            return new SearchSettingsGridConvertor() { DevicePropValues = DeviceProp_Values }.SetGridValues(DeviceKM_Values);
        }

        /// <summary>
        /// For every key in the converted protocol list, moves its value to the key formed by
        /// dropping the last two decimal digits (for example, 12345 becomes 123). Any value already
        /// stored there is overwritten, and the original key is removed. The same instance is
        /// changed and returned.
        /// </summary>
        private DeviceSettingsValues ChangeAdvanced2Status(DeviceSettingsValues dsv)
        {
            List<int> removeItems = new List<int>();

            var advanced_ids = dsv.Where(c => DevicePropertyList._convertedProtocolSettings.Contains(c.Key));
            // advanced_ids is a lazy query, so Count() and ElementAt(i) re-run it over dsv on each
            // pass. This avoids holding an open enumeration while dsv is being added to.
            for (int i = 0; i < advanced_ids.Count(); i++)
            {
                var target = advanced_ids.ElementAt(i);
                // Listed keys need at least three digits. With fewer, the substring is empty and
                // int.Parse throws.
                int keyLSB = int.Parse(target.Key.ToString().Substring(0, target.Key.ToString().Length - 2));

                dsv.TryGetValue(target.Key, out object getvalue);

                if (dsv.ContainsKey(keyLSB))
                {
                    dsv[keyLSB] = getvalue;
                }
                else
                {
                    dsv.Add(keyLSB, getvalue);
                }

                // Removal is deferred until after the loop. Removing inside it would shrink the
                // lazy query and make index i skip entries.
                removeItems.Add(target.Key);
            }

            foreach (var target in removeItems)
            {
                dsv.Remove(target);
            }

            return dsv;
        }

        /// <summary>
        /// Each explicit IWorkerServiceExtension member forwards to the base WorkerServiceExtension
        /// member of the same name, so callers holding the interface reach the base behaviour.
        /// </summary>
        bool IWorkerServiceExtension.IsDeviceDeleted(string deviceId)
        {
            return base.IsDeviceDeleted(deviceId);
        }

        bool IWorkerServiceExtension.RestartDevice(DeviceAdaptorParams deviceParams, DeviceSettingsRestartMode restartMode)
        {
            return base.RestartDevice(deviceParams, restartMode);
        }

        void IWorkerServiceExtension.ResetWifiDirectPass(DeviceAdaptorParams deviceParams)
        {
            base.ResetWifiDirectPass(deviceParams);
        }

        void IWorkerServiceExtension.UpdateDeviceStatus(string deviceId, DeviceStatus status)
        {
            base.UpdateDeviceStatus(deviceId, status);
        }

        void IWorkerServiceExtension.UpdateDeviceStatus(string deviceId, DeviceStatus status, out DeviceStatus oldStatus, out DeviceStatus newStatus, OfflineReason reason)
        {
            // The old and new statuses come back from the base call through the out parameters.
            base.UpdateDeviceStatus(deviceId, status, out oldStatus, out newStatus, reason);
        }

        DeviceAdaptorParams IWorkerServiceExtension.GetAddaptorsParams(string deviceId)
        {
            return base.GetAddaptorsParams(deviceId);
        }

        DeviceInfo IWorkerServiceExtension.GetDeviceInfo(string deviceId)
        {
            return base.GetDeviceInfo(deviceId);
        }

    }
}
