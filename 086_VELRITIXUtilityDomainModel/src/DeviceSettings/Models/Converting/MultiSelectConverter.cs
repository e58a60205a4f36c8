/*
 * Converts multi-selection values and proxy account settings between UI JSON and MSTE lists.
 * MultiSelectConverter reads a JSON string array. In Api mode it translates each element through
 * its MapValue table, where entries may carry SpType-specific UI names; otherwise elements pass
 * through unchanged. The reverse direction serializes a string array again.
 * CustomSupportedParameter removes fax options by device fax state. ProxyAccountConverter takes
 * its service type from converter XML, sends values plus that service type, and reads back only
 * the triples that end in it.
 */
using Newtonsoft.Json;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Communication.Helpers;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// Have to be used when converter xml tag of multi-selection item page layout has 'type' attribute equals to 'multi_select'
    /// </summary>
    public class MultiSelectConverter : MapConverter
    {
        /// <summary>
        /// When the device has no fax firmware, all three fax entries are removed from the
        /// supported list. With fax firmware but fax not supported, only the two i-FAX entries in
        /// the next array are removed, and "Fax" stays.
        /// </summary>
        private static readonly string[] OnSupportedParameters = { "Fax", "i-FAX (Via server - On)", "i-FAX (Via server - Off)" };
        private static readonly string[] OffSupportedParameters = { "i-FAX (Via server - On)", "i-FAX (Via server - Off)" };

        /// <summary>
        /// Set once in the constructor: true when any MapValue has at least one When.
        /// </summary>
        private readonly bool _hasSpTypeConstraints;

        private IReadOnlyList<MapValue> _values;

        public MultiSelectConverter(IReadOnlyList<MapValue> values, MsteValueType mste = MsteValueType.Ui) : base(values, mste)
        {
            Values = values;
            Mste = mste;
            _hasSpTypeConstraints = Values.Any(x => x.Whens != null && x.Whens.Count != 0);
        }

        public IReadOnlyList<MapValue> Values
        {
            get => _values;
            private set => _values = value;
        }

        /// <summary>
        /// Indicates does converter share different values for parameters depending on SPType.
        /// </summary>
        public override bool DependsOnSpType => _hasSpTypeConstraints;

        public override string? UiToApi(string? uiValue)
        {
            // Matches either the default UI value or any SpType override, whatever the SpType, so
            // a UI name used for only one model still maps back. Returns null when no entry
            // matches.
            return Values.FirstOrDefault(x => x.HasUIValue(uiValue))?.ApiValue;
        }

        /// <summary>
        /// Returns UI value. if extra UI value is set for the SPType then returns it insteads of normal one.
        /// </summary>
        /// <param name="apiValue"></param>
        /// <param name="spType"></param>
        /// <returns></returns>
        public override string? ApiToUi(string apiValue, byte spType)
        {
            // Takes the first entry with that API value; its override for spType wins over the
            // default. For MapValue("1","Fax") with When (5,"Fax Line"), SpType 5 gives "Fax Line"
            // and SpType 3 gives "Fax".
            return Values.FirstOrDefault(x => x.ApiValue == apiValue)?.GetUIValue(spType);
        }

        public override object? UiToMste(object value)
        {
            // The value's text must be a JSON string array such as ["Fax","Scan"]; a JSON null
            // returns null below.
            var apiValueStr = JsonConvert.DeserializeObject<string[]>(value.ToString());
            var mstevalues = new List<string>();

            //Exception will be handled earlier in Request Handler
            if (apiValueStr == null)
                return null;

            // In Api mode each UI name becomes its API value in input order, so ["Fax","Scan"] may
            // become ["1","2"]. Any other mode forwards the names untouched.
            if (Mste == MsteValueType.Api)
            {
                foreach (var uiValue in apiValueStr)
                {
                    // An unknown UI value, such as the null MsteToUi gives an unknown API value,
                    // is kept as null, as UiToApi returns it.
                    var mapValue = Values.FirstOrDefault(x => x.HasUIValue(uiValue));
                    mstevalues.Add(mapValue?.ApiValue);
                }

                return mstevalues;
            }

            foreach (string uiValue in apiValueStr)
                mstevalues.Add(uiValue);

            return mstevalues;
        }

        public override object? MsteToUi(object msteValue, byte spType)
        {
            // Only an enumerable input is converted. Every element is cast to string, so a
            // non-string element throws InvalidCastException.
            var mstevalueStrs = msteValue as IEnumerable;
            var uiString = new List<string>();
            if (mstevalueStrs != null)
            {
                if (Mste == MsteValueType.Api)
                {
                    foreach (var item in mstevalueStrs)
                    {
                        // The given SpType selects its overrides, else the default UI values
                        // appear. Unknown API values serialize as null.
                        var msteValueString = this.ApiToUi((string)item, spType);
                        uiString.Add(msteValueString);
                    }
                    return JsonHelpers.Serialize(uiString.ToArray());
                }

                foreach (var item in mstevalueStrs)
                    uiString.Add((string)item);
                return JsonHelpers.Serialize(uiString.ToArray());
            }

            // A null or non-enumerable input returns an empty List rather than a JSON string.
            return uiString;
        }

        /// <summary>
        /// Keeps the supported names in their order and drops fax entries according to device
        /// state; with fax firmware and fax supported, nothing is dropped. For example,
        /// ["Fax","Scan","i-FAX (Via server - On)"] on a device without fax firmware gives
        /// ["Scan"].
        /// </summary>
        public IReadOnlyList<string> CustomSupportedParameter(IReadOnlyList<string> supportedParameters, Properties.DeviceSettingsDeviceInfo deviceInfo)
        {
            var customSupportedParameters = new List<string>();
            foreach (var item in supportedParameters)
            {
                if (!deviceInfo.Device.HasFaxFirmware())
                {
                    if (!OnSupportedParameters.Contains(item))
                    {
                        customSupportedParameters.Add(item);
                    }
                }
                else
                {
                    if (!deviceInfo.Device.IsFaxSupported)
                    {
                        if (!OffSupportedParameters.Contains(item))
                        {
                            customSupportedParameters.Add(item);
                        }
                    }
                    else
                    {
                        customSupportedParameters.Add(item);
                    }
                }
            }
            return customSupportedParameters.AsReadOnly();
        }
    }

    public class ProxyAccountConverter : ConverterInfo
    {
        private const string serviceTypeAttr = "serviceType";

        private readonly int _deviceSettingsPropertyId;
        private readonly string _serviceType;

        public ProxyAccountConverter(XElement converterXml,
            MsteValueType mste = MsteValueType.Api,
            int? propertyId = 0)
        {
            Mste = MsteValueType.Api;
            // A null or zero property id yields 0, and with 0 MsteToUi returns an empty result.
            _deviceSettingsPropertyId = propertyId.GetValueOrDefault();
            // Throws FormatException when the serviceType attribute is missing or blank, so
            // construction fails rather than yielding a converter without a service type.
            _serviceType = GetConverterAttributeChecked(converterXml, serviceTypeAttr, _deviceSettingsPropertyId);
        }

        public override object? UiToMste(object? uiValue)
        {
            // Each settings value is stringified in enumeration order and the service type is
            // appended last. Two values a and b become [a, b, serviceType], the triple that
            // MsteToUi reads back.
            var uiSettings = JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue?.ToString());
            var mste = new List<string>();
            //Exception will be handled earlier in Request Handler
            if (uiSettings != null)
            {
                foreach (var msteValue in uiSettings)
                    mste.Add(msteValue.Value.ToString());
            }

            if (_serviceType != null)
                mste.Add(_serviceType);

            return mste;
        }

        public override object? MsteToUi(object msteValue, byte spType)
        {
            var uival = new DeviceSettingsValues();
            // Uses only elements that are a List<string> of exactly three items whose third equals
            // the service type. Their first two items go under keys derived from the property id;
            // for id 42 those keys are 4201 and 4202.
            if (!(_deviceSettingsPropertyId == 0) && msteValue is IEnumerable)
                foreach (var second in (IEnumerable)msteValue)
                    if (second is List<string>)
                    {
                        var secondvalues = second as List<string>;
                        if (secondvalues.Count == 3 && secondvalues[2].Equals(_serviceType))
                        {
                            uival.Add(GetQueryPath(_deviceSettingsPropertyId, 1), secondvalues[0]);
                            uival.Add(GetQueryPath(_deviceSettingsPropertyId, 2), secondvalues[1]);
                        }
                    }

            return uival;
        }

        private int GetQueryPath(int parentId, int id = 0)
        {
            // Child keys are parentId * 100 + id; an id of 0 returns the parent id itself.
            return id == 0 ? parentId : parentId * 100 + id;
        }

        private static readonly ILogger<ProxyAccountConverter> _logger = Log.Logger.Create<ProxyAccountConverter>();

        private string GetConverterAttributeChecked(XElement innerConverterXml, string attributeName, int _deviceSettingsPropertyId)
        {
            var attribute = innerConverterXml.Attribute(attributeName);

            if (attribute == null || string.IsNullOrWhiteSpace(attribute.Value))
            {
                // Logs before throwing, so the attribute name and property id reach the log even
                // if the exception is caught further up.
                _logger.LogError($"{nameof(ProxyAccountConverter)}: '{attributeName}' attribute not found or empty for element <{innerConverterXml.Name}> of property {_deviceSettingsPropertyId}");
                throw new FormatException($"'{attributeName}' attribute not found or empty for element <{innerConverterXml.Name}> of property {_deviceSettingsPropertyId}");
            }

            return attribute.Value;
        }
    }
}
