/*
 * Reads a device's settings through an IDeviceController and turns each raw property value into
 * entries of a GetDeviceSettingsResult. GetDeviceSettingsFromDevice chooses which property-map
 * entries apply. ExtractAndAddSimpleProperties queries every supported property in one controller
 * call and passes each returned pair to AddAndExtractProperty, which first reshapes the raw value
 * and then either stores it under its own key or folds it into a grid kept under a grid ID.
 * Several grids are assembled from separate pairs, so the result's Settings table is shared state,
 * and the order in which the controller yields pairs decides whether a later property can merge
 * into an existing grid. A failure on one property is logged and the remaining pairs are still
 * processed.
 */
using DeviceAdapters;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors
{
    /// <summary>
    /// Only the converter and the logger live beyond a call; each call to
    /// GetDeviceSettingsFromDevice builds its own value mapper, map manager and result.
    /// </summary>
    public class DeviceSettingsExtractor
    {
        /// <summary>
        /// Property IDs that arrive as pair keys from the controller and need handling beyond the
        /// default conversion; the four print-position sub-properties are only read back out of the
        /// built print-position rows.
        /// </summary>
        private const int FrameEraseProperty = 5028;
        private const int DeviceTimeoutProperty = 5085;
        private const int InactivityTimeProperty = 5086;
        private const int ModelCodeProperty = 5087;
        private const int ModelNameProperty = 5121;
        private const int ModelNumberProperty = 6700;
        private const int ModelNumberRequestProperty = 60171;
        private const int LocaleProperty = 60015;
        private const int IfaxSubjectProperty = 5651;
        private const int FaxExpressProperty = 6118;
        private const int TaskbarSwitchProperty1 = 30303;
        private const int TaskbarSwitchProperty2 = 30304;
        private const int TaskbarSwitchProperty3 = 30305;
        private const int TaskbarSwitchProperty4 = 30306;
        private const int TaskbarSwitchProperty5 = 30307;
        private const int TaskbarSwitchProperty6 = 30308;
        private const int TaskbarSwitchProperty7 = 30309;
        private const int TaskbarSwitchProperty8 = 30310;
        private const int TaskbarSwitchProperty9 = 30316;
        private const int TaskbarSwitchProperty10 = 30317;
        private const int TaskbarSwitchProperty11 = 30318;
        private const int TaskbarSwitchProperty12 = 30323;
        private const int TaskbarSwitchProperty13 = 30324;
        private const int TaskbarSwitchProperty14 = 60187;
        private const int TaskbarCustom1Property = 30327;
        private const int TaskbarCustom2Property = 30328;
        private const int TaskbarCustom3Property = 30329;
        private const int TaskbarCustom4Property = 30330;
        private const int PaperFeedPriorityProperty = 30000;
        private const int LongestPrintingPossibleProperty = 10321;
        private const int UsableAreaProperty = 10420;
        private const int PrintPositionProperty = 10442;
        private const int PrintPositionSubProperty1 = 10443;
        private const int PrintPositionSubProperty2 = 10444;
        private const int PrintPositionSubProperty3 = 10445;
        private const int PrintPositionSubProperty4 = 10446;
        private const int FeedInsertionStandardProperty = 5500;
        private const int FeedInsertionProperty1 = 5501;
        private const int FeedInsertionProperty2 = 5503;
        private const int InputTrayProperty1 = 5400;
        private const int InputTrayProperty2 = 5401;
        private const int InputTrayProperty3 = 5402;
        private const int InputTrayProperty4 = 5403;
        private const int InputTrayProperty5 = 5404;
        private const int InputTrayProperty6 = 5425;
        private const int InputTrayProperty7 = 6782;
        private const int InputTrayProperty8 = 6783;
        private const int InputTrayProperty9 = 60584;
        private const int SmtpServerProperty = 5405;
        private const int SmtpPortNumberProperty = 5406;
        private const int SmtpExtraProperty1 = 5407;
        private const int SmtpExtraProperty2 = 5408;
        private const int FaxStatusProperty = 6172;
        private const int ExternalAddressBookProperty = 30800;

        /// <summary>
        /// Grid IDs; each is cast to DeviceSettingsGridId when a grid is built, and also used as
        /// the int key under which that grid's row list is kept in the result's Settings.
        /// </summary>
        private const int PaperFeedPriorityGridId = 10000002;
        private const int LongestPrintingPossibleGridId = 900000;
        private const int UsableAreaGridId = 900001;
        private const int PrintPositionGridId = 900002;
        private const int FeedInsertionGridId = 10000004;
        private const int MediaTypeFeedInsertionGridId = 10000003;
        private const int PaperSizesFeedInsertionGridId = 10000018;
        private const int SmtpMappingsGridId = 10000016;
        private const int SmtpExtraMappingsGridId = 10000017;

        /// <summary>
        /// The Lazy wrapper defers obtaining the logger until the Logger property is first read.
        /// </summary>
        private readonly System.Lazy<ILogger<DeviceSettingsExtractor>> _logger = IoC.Instance().GetLazy<ILogger<DeviceSettingsExtractor>>();

        private ILogger<DeviceSettingsExtractor> Logger => _logger.Value;

        /// <summary>
        /// Maps a failed RequestResult to the OperationStatusInfo recorded on the result; created
        /// once per extractor.
        /// </summary>
        GetDeviceSettingsResultConverter _converter;
        public DeviceSettingsExtractor()
        {
            _converter = new GetDeviceSettingsResultConverter();
        }
        /// <summary>
        /// Returns a result filled from one batch read of the device. The categories narrow only
        /// the map handed to the value conversions; the set of queried properties still comes from
        /// deviceInfo.SupportedProperties.
        /// </summary>
        public GetDeviceSettingsResult GetDeviceSettingsFromDevice(IDeviceController controller, DeviceSettingsUICategory[] categories,
            string deviceId, DeviceSettingsDeviceInfo deviceInfo)
        {
            // The mapper is bound to the device's model name and shared by every property
            // conversion in this call.
            var valueMapper = new PropertyValueMapper(deviceInfo.Device.ModelName);
            Logger.LogDebug($"GetDeviceSettingsFromDevice deviceId=<{LogProtector.Hash(deviceId)}>");

            var result = new GetDeviceSettingsResult();

            var mapManager = new PropertyMapManager();
            Dictionary<int, PropertyMapEntry> fullMapTable = mapManager.GetAllPropertiesMap();
            Dictionary<int, PropertyMapEntry> simplePropertyMap = null;
            // Only one or two categories filter the map; null, an empty array or three or more
            // categories fall back to the full table.
            if (categories != null && categories.Count() > 0 && categories.Count() <= 2)
            {
                simplePropertyMap = new Dictionary<int, PropertyMapEntry>();
                foreach (var category in categories)
                {
                    // Each pass rebuilds the dictionary from the entries gathered so far plus the
                    // entries whose UICategory equals this category, so two categories give the
                    // first category's entries followed by the second's.
                    simplePropertyMap = simplePropertyMap.Concat(
                        fullMapTable.Where(t => t.Value.UICategory == category))
                        .ToDictionary(t => t.Key, t => t.Value);
                }
            }
            else
            {
                simplePropertyMap = fullMapTable;
            }

            ExtractAndAddSimpleProperties(controller, result, valueMapper, deviceInfo, simplePropertyMap);

            return result;
        }
        /// <summary>
        /// Builds the query set, reads all properties in a single controller call and processes
        /// each returned pair in the order the controller yields them.
        /// </summary>
        private void ExtractAndAddSimpleProperties(IDeviceController controller,
            GetDeviceSettingsResult deviceSettings,
            PropertyValueMapper valueMapper,
            DeviceSettingsDeviceInfo dConfig,
            Dictionary<int, PropertyMapEntry> simplePropertyMap)
        {
            // Starts from the keys the device reports as supported; keys listed in
            // DevicePropertyList._duplicateSettings are removed so they are never queried.
            HashSet<int> propertyForQueryCollection = new HashSet<int>(dConfig.SupportedProperties.Keys);
            propertyForQueryCollection.RemoveWhere(p => DevicePropertyList._duplicateSettings.Contains(p));

            // Arguments are evaluated left to right, so SetPropertiesEnum has already added the
            // model number property to this same set before Count is read; for example 10
            // supported keys including the model-number request property give 11 entries, and 5 is
            // passed.
            foreach (var _pair in controller.GetProperties(
                                                SetPropertiesEnum(propertyForQueryCollection),
                                                Logger,
                                                propertyForQueryCollection.Count / 2))
            {
                // Catching per pair keeps one bad value, such as an unexpected type hitting a
                // cast, from dropping the rest; entries already written to Settings stay in place.
                try
                {
                    AddAndExtractProperty(deviceSettings, valueMapper, _pair, dConfig, simplePropertyMap);
                }
                catch (Exception ex)
                {
                    Logger.LogError("ExtractAndAddSimpleProperties property.Key=<{0}>, ex=<{1}>", _pair.Key, ex);
                }
            }
        }

        /// <summary>
        /// Returns the very set it receives, so the caller's collection is changed in place. The
        /// model number is queried whenever the model-number request property is in the set; adding
        /// it when already present changes nothing.
        /// </summary>
        private HashSet<int> SetPropertiesEnum(HashSet<int> properties)
        {
            var localProperties = properties;
            if (properties.Contains(ModelNumberRequestProperty))
            {
                localProperties.Add(ModelNumberProperty);
            }
            return localProperties;
        }

        /// <summary>
        /// Handles one property in two stages: the first switch reshapes the raw value per
        /// property, the second decides whether it becomes a grid and where it is stored. A null
        /// raw value stores an explicit null under the property key, while a null reshaped value
        /// stores nothing at all.
        /// </summary>
        private void AddAndExtractProperty(GetDeviceSettingsResult devicsettings, PropertyValueMapper valueMapper, KeyValuePair<int, RequestResult> pair, DeviceSettingsDeviceInfo deviceInfo, Dictionary<int, PropertyMapEntry> simplePropertyMap)
        {
            // start回収失敗 かつ 対象外エラー（チャネル切断エラー以外）はエラーを記録し、継続する
            if (devicsettings.Status == OperationStatusInfo.Success && pair.Value.isError())
            {
                // Whatever the status outcome, the pair's value is still extracted below.
                var converted = _converter.Convert(pair.Value);
                Logger.LogWarning("AddAndExtractProperty value is error key=<{0}>, result=<{1}>", pair.Key, converted);

                if (converted != OperationStatusInfo.ExceptionChannelOverException)
                {
                    devicsettings.Status = converted;
                }
            }
            object value = pair.Value.getValue();
            // A missing model name becomes an empty string so it still reaches MyConvert and is
            // stored as a value, instead of taking the null path below.
            if (pair.Key == ModelNameProperty && value == null)
            {
                value = "";
            }
            if (value == null)
            {
                Logger.LogWarning("AddAndExtractProperty value is null key=<{0}>", pair.Key);
                // The indexer writes null under the property key and no grid is touched, so a null
                // member of a grid leaves that grid as it was.
                devicsettings.Settings[pair.Key] = null;
                return;
            }
            object convertedValue;
            switch (pair.Key)
            {
                // Strings pass through unchanged; otherwise the value must be a boxed int, with 0
                // giving On and any other number Off. Any other type throws at the unboxing and is
                // logged by the caller's catch.
                case DeviceTimeoutProperty:
                    {

                        if (value is string)
                        {
                            convertedValue = (string)value;
                        }
                        else
                        {
                            if ((int)value == 0)
                            {
                                convertedValue = "On";
                            }
                            else
                            {
                                convertedValue = "Off";
                            }
                        }
                    }
                    break;
                case InactivityTimeProperty:
                    {
                        convertedValue = value;
                        // Scaled only when the device lists the property with a non-null,
                        // read-only config. Integer division by 1024, so 2048 gives 2, 1500 gives
                        // 1 and 512 stays 512; a writable or unlisted property keeps its raw
                        // value.
                        if (deviceInfo.SupportedProperties.TryGetValue(pair.Key, out var config)
                                && config != null
                                && config.ReadOnly)
                        {
                            var proValue = (int)value;
                            if (proValue >= 1024)
                            {
                                convertedValue = proValue / 1024;
                            }
                            else
                            {
                                convertedValue = proValue;
                            }
                        }
                    }
                    break;
                case LocaleProperty:
                    {
                        convertedValue = value;
                        // A locale outside the device's supported parameters is replaced by the
                        // first supported parameter, so the list needs at least one element; the
                        // config must be a DeviceCommonSettingInfo for the cast to succeed.
                        if (deviceInfo.SupportedProperties.TryGetValue(pair.Key, out var config))
                        {
                            var deviceCommonSettingInfo = (DeviceCommonSettingInfo)config;
                            if (deviceCommonSettingInfo != null
                                && deviceCommonSettingInfo.SupportedParameters != null
                                && !deviceCommonSettingInfo.SupportedParameters.Contains(value))
                            {
                                convertedValue = deviceCommonSettingInfo.SupportedParameters[0];
                            }
                        }
                    }
                    break;
                case IfaxSubjectProperty:
                case FaxExpressProperty:
                    {
                        // Only the first element of an ArrayList is kept; a non-ArrayList value or
                        // an empty list yields null, which skips storing entirely.
                        ArrayList arrList = value as ArrayList;
                        if (arrList == null || arrList.Count <= 0)
                        {
                            convertedValue = null;
                        }
                        else
                        {
                            convertedValue = arrList[0];
                        }
                    }
                    break;
                case TaskbarSwitchProperty1:
                case TaskbarSwitchProperty2:
                case TaskbarSwitchProperty3:
                case TaskbarSwitchProperty4:
                case TaskbarSwitchProperty5:
                case TaskbarSwitchProperty6:
                case TaskbarSwitchProperty7:
                case TaskbarSwitchProperty8:
                case TaskbarSwitchProperty9:
                case TaskbarSwitchProperty10:
                case TaskbarSwitchProperty11:
                case TaskbarSwitchProperty12:
                case TaskbarSwitchProperty13:
                case TaskbarSwitchProperty14:
                    {
                        // Each entry of _customTaskbarValuesStandard pairs a property ID with a
                        // taskbar value; the switch is On when an entry carries this property's ID
                        // and its value appears in the device's list. Every non-matching entry
                        // sets Off and a match breaks out, so the result is Off unless a match
                        // exists; with an empty standard table the raw list is kept.
                        List<string> list = value as List<string>;
                        var customTaskbarValues = DevicePropertyList._customTaskbarValuesStandard;
                        foreach (var val in customTaskbarValues)
                        {

                            if (list != null && list.Count > 0 && pair.Key == val.Key && list.Contains(val.Value))
                            {
                                value = "On";
                                break;
                            }
                            value = "Off";
                        }

                        convertedValue = value;
                        break;
                    }
                case TaskbarCustom1Property:
                    {

                        // The four custom taskbar properties read positions 0 to 3 of a string
                        // list. A non-list value gives null and nothing is stored; a list shorter
                        // than the needed position throws and is logged by the caller.
                        List<string> tkValue = value as List<string>;
                        convertedValue = tkValue == null ? null : tkValue[0];
                        break;
                    }
                case TaskbarCustom2Property:
                    {

                        List<string> tkValue = value as List<string>;
                        convertedValue = tkValue == null ? null : tkValue[1];
                        break;
                    }
                case TaskbarCustom3Property:
                    {

                        List<string> tkValue = value as List<string>;
                        convertedValue = tkValue == null ? null : tkValue[2];
                        break;
                    }
                case TaskbarCustom4Property:
                    {

                        List<string> tkValue = value as List<string>;
                        convertedValue = tkValue == null ? null : tkValue[3];
                        break;
                    }
                case FrameEraseProperty:
                    {
                        convertedValue = value;
                        // When the device reports a value outside its supported list, one of the
                        // three known labels is translated by position: Off maps to
                        // SupportedParameters[0], Long edge to [1] and Short edge to [2]. Any
                        // other unsupported value is kept as it is.
                        if (deviceInfo.SupportedProperties.TryGetValue(pair.Key, out var config))
                        {
                            var deviceCommonSettingInfo = (DeviceCommonSettingInfo)config;
                            if (deviceCommonSettingInfo != null
                                && deviceCommonSettingInfo.SupportedParameters != null
                                && !deviceCommonSettingInfo.SupportedParameters.Contains(value))
                            {
                                List<string> checkValue = ["Off", "Long edge", "Short edge"];

                                // Contains<object> compares the value with each label through
                                // Equals, so only a string equal to a label passes, and IndexOf
                                // then finds that same position.
                                if (checkValue.Contains<object>(value))
                                {
                                    var count = checkValue.IndexOf(value.ToString());
                                    if (count > -1)
                                    {
                                        convertedValue = deviceCommonSettingInfo.SupportedParameters[count];
                                    }
                                }
                            }
                        }
                    }
                    break;
                default:
                    {
                        convertedValue = value;
                        break;
                    }
            }
            // From here a reshaped value becomes a grid update, a grid of its own or a single
            // entry; every path that merges into an already stored grid returns early.
            if (convertedValue != null)
            {
                object parameter = null;
                GridSettingValueInfo gridSetting = null;
                // グリッドIDを持つパラメータかを確認
                switch (pair.Key)
                {
                    case PaperFeedPriorityProperty:
                        {
                            // Whole-grid properties: the mapper builds the complete grid from this
                            // one value, and the rows are later added through the IList branch
                            // under gridSetting.GridId.
                            gridSetting =
                                 (GridSettingValueInfo)valueMapper
                                                        .BuildGridValue(
                                                         deviceInfo.SupportedGrids,
                                                         convertedValue,
                                                        (DeviceSettingsGridId)PaperFeedPriorityGridId);
                            parameter = gridSetting.GridValues;
                        }
                        break;
                    case LongestPrintingPossibleProperty:
                        {
                            gridSetting =
                                 (GridSettingValueInfo)valueMapper
                                                        .BuildGridValue(
                                                         deviceInfo.SupportedGrids,
                                                         convertedValue,
                                                        (DeviceSettingsGridId)LongestPrintingPossibleGridId);
                            parameter = gridSetting.GridValues;
                        }
                        break;
                    case UsableAreaProperty:
                        {
                            gridSetting =
                                 (GridSettingValueInfo)valueMapper
                                                        .BuildGridValue(
                                                         deviceInfo.SupportedGrids,
                                                         convertedValue,
                                                        (DeviceSettingsGridId)UsableAreaGridId);
                            parameter = gridSetting.GridValues;
                        }
                        break;
                    case PrintPositionProperty:
                        {
                            gridSetting =
                                 (GridSettingValueInfo)valueMapper
                                                        .BuildGridValue(
                                                         deviceInfo.SupportedGrids,
                                                         convertedValue,
                                                        (DeviceSettingsGridId)PrintPositionGridId);
                            parameter = gridSetting.GridValues;
                        }
                        break;
                    case FeedInsertionStandardProperty:
                        {
                            gridSetting =
                                 (GridSettingValueInfo)valueMapper
                                                        .BuildGridValue(
                                                         deviceInfo.SupportedGrids,
                                                         convertedValue,
                                                        (DeviceSettingsGridId)FeedInsertionGridId);
                            parameter = gridSetting.GridValues;
                        }
                        break;
                    case FeedInsertionProperty1:
                    case FeedInsertionProperty2:
                        {
                            // These merge only into a feed-insertion grid that
                            // FeedInsertionStandardProperty has already stored. If that has not
                            // happened yet, the case breaks with a null parameter, MyConvert also
                            // returns null, and a null entry is added under the property's own
                            // key.
                            if (devicsettings.Settings.TryGetValue(FeedInsertionGridId, out var ps))
                            {
                                var plist = (List<DeviceSettingsValues>)ps;
                                gridSetting =
                                              (GridSettingValueInfo)valueMapper
                                                                     .BuildUpdatedGridValue(
                                                                      plist,
                                                                      convertedValue,
                                                                      pair.Key,
                                                                      deviceInfo.SupportedGrids,
                                                                     (DeviceSettingsGridId)FeedInsertionGridId);
                                devicsettings.Settings[FeedInsertionGridId] = gridSetting.GridValues;
                                return;
                            }
                        }
                        break;
                    case InputTrayProperty1:
                    case InputTrayProperty2:
                    case InputTrayProperty3:
                    case InputTrayProperty4:
                    case InputTrayProperty5:
                    case InputTrayProperty6:
                    case InputTrayProperty7:
                    case InputTrayProperty8:
                    case InputTrayProperty9:
                        {
                            // Input tray values go to at most one grid: the media-type grid is
                            // tried first, then the paper-size grid, each only when the device
                            // supports that grid and the property is in the matching
                            // DevicePropertyList set.
                            if (deviceInfo.SupportedGrids.ContainsKey(
                                  (DeviceSettingsGridId)MediaTypeFeedInsertionGridId)
                                  && DevicePropertyList._inputMediaTypeProperties.Contains(pair.Key))
                            {

                                // A stored media-type grid is updated with this tray's value and
                                // replaced in Settings.
                                if (devicsettings.Settings.TryGetValue(MediaTypeFeedInsertionGridId, out var psbt))
                                {
                                    var pslist = (List<DeviceSettingsValues>)psbt;
                                    gridSetting =
                                       (GridSettingValueInfo)valueMapper
                                                              .BuildUpdatedGridValue(
                                                               pslist,
                                                               convertedValue,
                                                               pair.Key,
                                                               deviceInfo.SupportedGrids,
                                                              (DeviceSettingsGridId)MediaTypeFeedInsertionGridId);
                                    devicsettings
                                       .Settings[MediaTypeFeedInsertionGridId]
                                       = gridSetting.GridValues;
                                    return;
                                }
                                else
                                {
                                    // No media-type grid is stored yet, so the mapper builds one
                                    // from null rows and it is added under the GridId it reports;
                                    // later tray properties then take the update path above.
                                    var bookletGridSetting = (GridSettingValueInfo)valueMapper
                                                                .BuildUpdatedGridValue(
                                                                  null,
                                                                  convertedValue,
                                                                  pair.Key,
                                                                  deviceInfo.SupportedGrids,
                                                                 (DeviceSettingsGridId)MediaTypeFeedInsertionGridId);
                                    devicsettings
                                           .Settings
                                           .Add(bookletGridSetting.GridId, bookletGridSetting.GridValues);
                                    return;
                                }
                            }

                            if (deviceInfo.SupportedGrids.ContainsKey(
                                   (DeviceSettingsGridId)PaperSizesFeedInsertionGridId)
                                   && DevicePropertyList._inputPaperSizeWithCassettesProperties.Contains(pair.Key))
                            {
                                // Same create-or-update pattern for the paper-size grid.
                                if (devicsettings.Settings.TryGetValue(PaperSizesFeedInsertionGridId, out var value1))
                                {
                                    var insertionValue1 = (List<DeviceSettingsValues>)value1;
                                    var paperSizeGridSetting = (GridSettingValueInfo)valueMapper
                                                                .BuildUpdatedGridValue(
                                                                 insertionValue1,
                                                                 convertedValue,
                                                                 pair.Key,
                                                                 deviceInfo.SupportedGrids,
                                                                (DeviceSettingsGridId)PaperSizesFeedInsertionGridId);
                                    devicsettings
                                        .Settings[PaperSizesFeedInsertionGridId]
                                        = paperSizeGridSetting.GridValues;
                                    return;
                                }
                                else
                                {
                                    var paperSizeGridSetting = (GridSettingValueInfo)valueMapper
                                                            .BuildUpdatedGridValue(
                                                             null,
                                                             convertedValue,
                                                             pair.Key,
                                                             deviceInfo.SupportedGrids,
                                                            (DeviceSettingsGridId)PaperSizesFeedInsertionGridId);
                                    devicsettings
                                        .Settings
                                        .Add(paperSizeGridSetting.GridId, paperSizeGridSetting.GridValues);
                                    return;
                                }
                            }
                        }
                        // A tray property that fits neither grid is dropped without any Settings
                        // entry.
                        return;
                    case SmtpServerProperty:
                    case SmtpPortNumberProperty:
                        {
                            // Unlike the feed-insertion pair, the first SMTP property also creates
                            // its grid: the new rows leave through the generic storing code below
                            // under gridSetting.GridId, while later SMTP properties replace the
                            // stored rows and return.
                            if (devicsettings.Settings.TryGetValue(SmtpMappingsGridId, out var existing))
                            {
                                var dsValue = (List<DeviceSettingsValues>)existing;
                                gridSetting =
                                     (GridSettingValueInfo)valueMapper
                                                            .BuildUpdatedGridValue(
                                                             dsValue,
                                                             convertedValue,
                                                             pair.Key,
                                                             deviceInfo.SupportedGrids,
                                                            (DeviceSettingsGridId)SmtpMappingsGridId);
                                devicsettings.Settings[SmtpMappingsGridId] = gridSetting.GridValues;
                                return;
                            }
                            else
                            {
                                gridSetting =
                                     (GridSettingValueInfo)valueMapper
                                                            .BuildUpdatedGridValue(
                                                             null,
                                                             convertedValue,
                                                             pair.Key,
                                                             deviceInfo.SupportedGrids,
                                                            (DeviceSettingsGridId)SmtpMappingsGridId);

                                parameter = gridSetting.GridValues;
                            }
                        }
                        break;
                    case SmtpExtraProperty1:
                    case SmtpExtraProperty2:
                        {
                            // Same create-or-update pattern for the second SMTP grid.
                            if (devicsettings.Settings.TryGetValue(SmtpExtraMappingsGridId, out var existing))
                            {
                                var dsValue = (List<DeviceSettingsValues>)existing;
                                gridSetting =
                                     (GridSettingValueInfo)valueMapper
                                                            .BuildUpdatedGridValue(
                                                             dsValue,
                                                             convertedValue,
                                                             pair.Key,
                                                             deviceInfo.SupportedGrids,
                                                            (DeviceSettingsGridId)SmtpExtraMappingsGridId);
                                devicsettings.Settings[SmtpExtraMappingsGridId] = gridSetting.GridValues;
                                return;
                            }
                            else
                            {
                                gridSetting =
                                     (GridSettingValueInfo)valueMapper
                                                            .BuildUpdatedGridValue(
                                                             null,
                                                             convertedValue,
                                                             pair.Key,
                                                             deviceInfo.SupportedGrids,
                                                            (DeviceSettingsGridId)SmtpExtraMappingsGridId);

                                parameter = gridSetting.GridValues;
                            }
                        }
                        break;
                    case FaxStatusProperty:
                        {
                            // A fax line counts as present when its firmware string is non-empty;
                            // both flags go to the mapper together with the value.
                            var hasFaxLine1 = !string.IsNullOrEmpty(deviceInfo.Device.FaxFirmware1);
                            var hasFaxLine2 = !string.IsNullOrEmpty(deviceInfo.Device.FaxFirmware2);
                            parameter = valueMapper.ConvertValueWithFaxStatus(pair.Key, simplePropertyMap, convertedValue, hasFaxLine1, hasFaxLine2);
                        }
                        break;
                    case ExternalAddressBookProperty:
                        {
                            // The device ID from deviceInfo is passed along with the value and the
                            // property map.
                            parameter = valueMapper.ConvertExternalAddressBookValue(pair.Key, simplePropertyMap, convertedValue, deviceInfo.Device.DeviceId);
                        }
                        break;
                    default:
                        // Every other property is converted through the property map; a null
                        // return falls back to MyConvert below.
                        parameter = valueMapper.ConvertValueToUi(pair.Key, simplePropertyMap, convertedValue);
                        break;
                }

                // Print position gets no entry of its own: row i of its grid is copied into row i
                // of the usable-area grid, with TryAdd so keys already in a row are kept. If
                // UsableAreaProperty has not been stored before this pair, the print-position
                // values are discarded. The loop expects at least as many print-position rows as
                // usable-area rows.
                if (pair.Key == PrintPositionProperty)
                {
                    if (devicsettings.Settings.TryGetValue(UsableAreaGridId, out var existing))
                    {
                        var dsValue = (List<DeviceSettingsValues>)existing;
                        var positionValues = (List<DeviceSettingsValues>)parameter;
                        for (int i = 0; i < dsValue.Count; i++)
                        {
                            dsValue[i].TryAdd(PrintPositionProperty, positionValues[i][PrintPositionProperty]);
                            dsValue[i].TryAdd(PrintPositionSubProperty1, positionValues[i][PrintPositionSubProperty1]);
                            dsValue[i].TryAdd(PrintPositionSubProperty2, positionValues[i][PrintPositionSubProperty2]);
                            dsValue[i].TryAdd(PrintPositionSubProperty3, positionValues[i][PrintPositionSubProperty3]);
                            dsValue[i].TryAdd(PrintPositionSubProperty4, positionValues[i][PrintPositionSubProperty4]);
                        }
                        devicsettings.Settings[UsableAreaGridId] = dsValue;
                    }
                    return;
                }

                if (parameter == null)
                {
                    // Only model code, name and number get a value here; for every other key
                    // parameter stays null and reaches the last branch, which adds a null entry
                    // under the property key.
                    parameter = MyConvert(pair.Key, convertedValue);
                }

                if (parameter is string)
                {
                    // String results use the Settings overload that takes the string, the property
                    // key and false.
                    devicsettings.Settings.Add((string)parameter, pair.Key, false);
                }
                else if (parameter is IList)
                {
                    // Lists built as grids are keyed by their grid ID; lists returned by the other
                    // conversions are keyed by the property ID.
                    if (gridSetting != null)
                    {
                        devicsettings.Settings.Add((int)gridSetting.GridId, parameter);
                    }
                    else
                    {
                        devicsettings.Settings.Add(pair.Key, parameter);
                    }
                }
                else
                {
                    devicsettings.Settings.Add(pair.Key, parameter);

                }
            }
        }
        /// <summary>
        /// Fallback for values the mapper left unconverted: model code, name and number pass
        /// through unchanged, and every other key gets null.
        /// </summary>
        object MyConvert(int key, object value)
        {
            switch (key)
            {
                case ModelCodeProperty:
                case ModelNameProperty:
                case ModelNumberProperty:
                    {
                        return value;
                    }
                default:
                    break;
            }

            return null;
        }
    }
}
