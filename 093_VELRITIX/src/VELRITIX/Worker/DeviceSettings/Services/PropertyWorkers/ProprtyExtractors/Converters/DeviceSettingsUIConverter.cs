/*
 * Turns raw device property values into the form the settings UI shows. Most ConvertToUi overloads
 * look up the property's entry in the map built from XML and call its converter's MsteToUi. The
 * grid overloads instead build a grid converter for a DeviceSettingsGridId and wrap its output,
 * together with the grid type, in a GridSettingValueInfo. Some conversions need data from the
 * device model, which comes from an adapter created lazily from the model name. Instances made
 * with the parameterless constructor have no adapter, so they must only reach paths that never
 * touch _adapter.Value.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Constants;
using VELRITIX.Worker.DeviceSettings.Services.Converters;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Converters
{
    /// <summary>
    /// Class DeviceSettingsUIConverter.
    /// </summary>
    internal class DeviceSettingsUIConverter
    {
        /// <summary>
        /// The adapter
        /// </summary>
        private Lazy<IDeviceControllerAdapter> _adapter;
        /// <summary>
        /// The properties need conversion
        /// </summary>
        List<int> propsNeedConversion = new List<int> { 10352, 10353 };

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSettingsUIConverter"/> class.
        /// </summary>
        internal DeviceSettingsUIConverter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSettingsUIConverter"/> class.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        internal DeviceSettingsUIConverter(string modelName)
        {
            // The adapter is built on the first use of _adapter.Value and then reused by this
            // instance, so conversions that need no supported-parameter data never create it.
            _adapter = new Lazy<Services.PropertiesInfo.Abstract.IDeviceControllerAdapter>(() => new DeviceControllerAdapter(modelName));
        }


        /// <summary>
        /// Converts to UI.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="propFromXml">The property from XML.</param>
        /// <param name="value">The value.</param>
        /// <returns>System.Object.</returns>
        internal object ConvertToUi(int id,Dictionary<int, PropertyMapEntry> propFromXml, object value)
        {

            // Plain ints skip the converter and become their string form, except for the ids in
            // propsNeedConversion (10352 and 10353), which always go through the converter below.
            // For example, id 100 with value 7 returns "7", while id 10352 with value 7 is passed
            // to MsteToUi.
            if (value is int && propsNeedConversion.IndexOf(id) == -1)
            {
                return value.ToString();
            }
            PropertyMapEntry propertyMapEntry;
            if (!propFromXml.TryGetValue(id, out propertyMapEntry)) return null; // no property
            // An id missing from the map, or mapped to an entry that is not a PropertyInfo, gives
            // null rather than an error.
            if (propertyMapEntry is PropertyInfo propInfo)
            {
                // The supported-parameter type is fetched, and the adapter created, only when the
                // entry is a CommonPropertyInfo whose converter DependsOnSpType; every other
                // converter gets 0.
                byte spType = propertyMapEntry is CommonPropertyInfo cmnProp && cmnProp.Converter.DependsOnSpType
                    ? _adapter.Value.GetSupportedParameterType(cmnProp.SupportedParametersId)
                    : (byte)0x00;


                // MsteToUi receives the value unchanged, together with the spType chosen above.
                return propInfo.Converter.MsteToUi(value, spType);
            }

            return null;
        }
        /// <summary>
        /// Converts to UI.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="propFromXml">The property from XML.</param>
        /// <param name="value">The value.</param>
        /// <param name="faxPort1Status">if set to <c>true</c> [fax port1 status].</param>
        /// <param name="faxPort2Status">if set to <c>true</c> [fax port2 status].</param>
        /// <returns>System.Object.</returns>
        internal object ConvertToUi(int id, Dictionary<int, PropertyMapEntry> propFromXml, object value, bool faxPort1Status, bool faxPort2Status)
        {
            // Unlike the first overload, this one has no int shortcut, so every value goes through
            // the converter.
            PropertyMapEntry propertyMapEntry;
            if (!propFromXml.TryGetValue(id, out propertyMapEntry)) return null; // no property
            if (propertyMapEntry is PropertyInfo propInfo)
            {
                // The spType rule matches the first overload. The entry's converter is then cast
                // to FaxPaperOutputSettingsConverter, so this overload works only for ids mapped
                // to that converter and throws InvalidCastException otherwise. The port statuses
                // are set before MsteToUi so that this conversion uses them.
                var spType = propertyMapEntry is CommonPropertyInfo cmnProp && cmnProp.Converter.DependsOnSpType ? _adapter.Value.GetSupportedParameterType(cmnProp.SupportedParametersId) : (byte)0x00;
                ((VELRITIX.Worker.DeviceSettings.Services.Converters.FaxPaperOutputSettingsConverter)(propInfo.Converter)).SetFaxPortStatus(faxPort1Status, faxPort2Status);
                return propInfo.Converter.MsteToUi(value, spType);

            }

            return null;
        }

        /// <summary>
        /// Converts to UI.
        /// </summary>
        /// <param name="supportedGrids">The supported grids.</param>
        /// <param name="value">The value.</param>
        /// <param name="gridId">The grid identifier.</param>
        /// <returns>System.Object.</returns>
        internal object ConvertToUi(Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> supportedGrids,object value,DeviceSettingsGridId gridId)       
        {
            // Grid ids without a case here leave gridType at 0 and objectToReturn null, so the
            // caller gets GridSettingValueInfo(0, null) rather than an exception.
            object objectToReturn = null;
            int gridType = 0;

            // The TryGetValue result is not checked; a grid missing from supportedGrids leaves
            // devModelGridInfo null, and the ?. operator then sets each converter's Properties to
            // null.
            supportedGrids.TryGetValue(gridId, out var devModelGridInfo);

            switch (gridId)
            {
                // Each case builds a new converter on every call, gives it the grid's property
                // list, records the enum value as the grid type and lets GetGridValues convert the
                // whole value.
                case DeviceSettingsGridId.WeeklyTimer:
                    var weeklyTimerGridConvertor = new WeeklyTimerGridConvertor();
                    weeklyTimerGridConvertor.Properties = devModelGridInfo?.Properties;

                    gridType = (int)gridId;

                    objectToReturn = weeklyTimerGridConvertor.GetGridValues(value);
                    break;
                case DeviceSettingsGridId.ExternalAddressBook:
                    var externalAddressBookGridConvertor = new ExternalAddressBookGridConvertor();
                    externalAddressBookGridConvertor.Properties = devModelGridInfo?.Properties;

                    gridType = (int)gridId;
                    objectToReturn = externalAddressBookGridConvertor.GetGridValues(value);

                    break;
                case DeviceSettingsGridId.ExternalAddressBookFax:
                    var externalAddressBookFaxGridConvertor = new ExternalAddressBookFaxGridConvertor();
                    externalAddressBookFaxGridConvertor.Properties = devModelGridInfo?.Properties;
                    gridType = (int)gridId;
                    objectToReturn = externalAddressBookFaxGridConvertor.GetGridValues(value);
                    break;
                case DeviceSettingsGridId.SearchSettings:
                    var searchSettingsGridConvertor = new SearchSettingsGridConvertor();
                    searchSettingsGridConvertor.Properties = devModelGridInfo?.Properties;

                    gridType = (int)gridId;
                    objectToReturn = searchSettingsGridConvertor.GetGridValues(value);
                    break;
                case DeviceSettingsGridId.MediaType:
                    var mediaTypeGridConvertor = new MediaTypeGridConverter();
                    mediaTypeGridConvertor.Properties = devModelGridInfo?.Properties;

                    gridType = (int)gridId;
                    objectToReturn = mediaTypeGridConvertor.GetGridValues(value);
                    break;
                case DeviceSettingsGridId.MediaInput:
                    var mediaInputGridConvertor = new MediaInputGridConverter();
                    mediaInputGridConvertor.Properties = devModelGridInfo?.Properties;
                    gridType = (int)gridId;
                    objectToReturn = mediaInputGridConvertor.GetGridValues(value);
                    break;
                default:
                    break;
            }

            return new GridSettingValueInfo(gridType, objectToReturn);
            
        }

        /// <summary>
        /// Converts to UI.
        /// </summary>
        /// <param name="previousValue">The previous value.</param>
        /// <param name="newValueToAdd">The new value to add.</param>
        /// <param name="propId">The property identifier.</param>
        /// <param name="supportedGrids">The supported grids.</param>
        /// <param name="gridId">The grid identifier.</param>
        /// <returns>System.Object.</returns>
        internal object ConvertToUi(object previousValue, object newValueToAdd, int propId, Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> supportedGrids, DeviceSettingsGridId gridId)
        {
            // Applies one changed property to an existing grid value: each case hands the previous
            // grid value, the new value and the property id to GetUpdatedGridValues. Unhandled
            // grid ids again give GridSettingValueInfo(0, null).
            object objectToReturn = null;
            int gridType = 0;

            supportedGrids.TryGetValue(gridId, out var devModelGridInfo);

            switch (gridId)
            {
                case DeviceSettingsGridId.MediaType:
                    var mediaTypeGridConvertor = new MediaTypeGridConverter();
                    mediaTypeGridConvertor.Properties = devModelGridInfo?.Properties;

                    // The media-type converter runs GetLogicType before the update is computed,
                    // and only for property id 5501.
                    if (propId == 5501)
                    {
                        mediaTypeGridConvertor.GetLogicType();
                    }

                    gridType = (int)gridId;
                    objectToReturn = mediaTypeGridConvertor.GetUpdatedGridValues(previousValue, newValueToAdd, propId);
                    break;
                case DeviceSettingsGridId.MediaInput:
                    var mediaInputGridConvertor = new MediaInputGridConverter();
                    mediaInputGridConvertor.Properties = devModelGridInfo?.Properties;
                    gridType = (int)gridId;
                    objectToReturn = mediaInputGridConvertor.GetUpdatedGridValues(previousValue, newValueToAdd, propId);
                    break;
                case DeviceSettingsGridId.CustomPaperSize:
                    // The custom paper size and custom original size converters are not given
                    // Properties, so these two grids do not read devModelGridInfo.
                    var customPaperSizeGridConvertor = new CustomPaperSizeGridConverter();

                    gridType = (int)gridId;
                    objectToReturn = customPaperSizeGridConvertor.GetUpdatedGridValues(previousValue, newValueToAdd, propId);
                    break;
                case DeviceSettingsGridId.CustomOriginalSize:
                    var customOriginalSizeGridConvertor = new CustomOriginalSizeGridConverter();

                    gridType = (int)gridId;
                    objectToReturn = customOriginalSizeGridConvertor.GetUpdatedGridValues(previousValue, newValueToAdd, propId);
                    break;
                case DeviceSettingsGridId.InputPaperSizeWithCassettes:
                    var inputPaperSizeWithCassettesGridConvertor = new InputPaperSizeWithCassettesGridConverter();
                    inputPaperSizeWithCassettesGridConvertor.Properties = devModelGridInfo?.Properties;
                    // This case reads supported parameters 60584 through the adapter, so it
                    // creates the adapter and needs an instance built with a model name.
                    inputPaperSizeWithCassettesGridConvertor.OptionTypes = _adapter.Value.GetSupportedParameters(60584);
                    gridType = (int)gridId;
                    objectToReturn = inputPaperSizeWithCassettesGridConvertor.GetUpdatedGridValues(previousValue, newValueToAdd, propId);
                    break;
                default:
                    break;
            }

            return new GridSettingValueInfo(gridType, objectToReturn);
        }

        /// <summary>
        /// Converts to UI.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="propertyInfo">The property information.</param>
        /// <param name="value">The value.</param>
        /// <returns>System.Object.</returns>
        internal object ConvertToUi(int id,PropertyInfo propertyInfo, object value)        
        {

            // Unlike the map-based overload, every int is returned as its string with no exception
            // list, and other values are converted with spType 0 without consulting the adapter.
            if (value is int)
            {
                return value.ToString();
            }

            return propertyInfo.Converter.MsteToUi(value, 0);
        }

        /// <summary>
        /// Converts to UI.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="propFromXml">The property from XML.</param>
        /// <param name="value">The value.</param>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>System.Object.</returns>
        internal object ConvertToUi(int id, Dictionary<int, PropertyMapEntry> propFromXml, object value, string deviceId)
        {
            PropertyMapEntry propertyMapEntry;
            if (!propFromXml.TryGetValue(id, out propertyMapEntry)) return null; // no property
            if (propertyMapEntry is PropertyInfo propInfo)
            {
                // The converter is cast to ExternalAddressBookConverter, so only ids mapped to
                // that converter can use this overload; the device id is passed through with the
                // value to ConvertExternalAddressBookToStandard.
                return ((VELRITIX.Worker.DeviceSettings.Services.Converters.ExternalAddressBookConverter)(propInfo.Converter)).ConvertExternalAddressBookToStandard(deviceId, value);
            }
            return null;
        }

    }
}
