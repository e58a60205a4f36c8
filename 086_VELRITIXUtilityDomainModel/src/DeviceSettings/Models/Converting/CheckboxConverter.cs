/*
 * Converts checkbox setting values between UI labels, API values and a stored form, using a list
 * of MapValue entries. UiToApi and ApiToUi each take the first matching entry. UiToMste parses a
 * JSON string array and, when Mste is Api, maps each label to its API value. MsteToUi reverses
 * that and serializes the result back to a JSON array. CustomSupportedParameter separately filters
 * parameter names by the device's fax firmware and fax support.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.Communication.Helpers;
using Newtonsoft.Json;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    public class CheckboxConverter : MapConverter
    {

        private static readonly string[] faxFirmwareSupportDependentValue = { "Fax", "i-FAX (Via server - On)", "i-FAX (Via server - Off)" };
        private static readonly string[] faxSupportDependentValue = { "i-FAX (Via server - On)", "i-FAX (Via server - Off)" };

        public CheckboxConverter(IReadOnlyList<MapValue> values, MsteValueType mste = MsteValueType.Ui)
            :base(values, mste)
        {
            Values = values;
            Mste = mste;


            // Computed once here, since Values is only set in the constructor: true when any entry
            // has a non-empty Whens list.
            _dependsOnSpType = Values.Any(v => v.Whens != null && v.Whens.Count > 0);
        }


        public IReadOnlyList<MapValue> Values { get; private set;}

        public override string UiToApi(string uiValue)
        {
            // The first entry that accepts the label wins, and null comes back when none does.
            return Values.FirstOrDefault(val => val.HasUIValue(uiValue))?.ApiValue;
        }

        public override string ApiToUi(string apiValue, byte spType)
        {
            // Matching is by exact string equality on ApiValue, and spType then picks which UI
            // label that entry reports.
            return Values.FirstOrDefault(val => val.ApiValue == apiValue)?.GetUIValue(spType);
        }


        public override object UiToMste(object value)
        {
            // The value's text must be a JSON array of strings such as ["A","B"]; a JSON null
            // literal deserializes to null and is returned as null.
            var uiValues = JsonConvert.DeserializeObject<string[]>(value.ToString());
            var result = new List<string>();

            if(uiValues == null)
            {
                return null;
            }
            
            if(Mste == MsteValueType.Api)
            {
                foreach (string uiValue in uiValues)
                {
                    // A UI value with no match, such as the null MsteToUi gives an unknown API
                    // value, is kept as null, as UiToApi returns it.
                    var mapValue = Values.FirstOrDefault(v => v.HasUIValue(uiValue));
                    result.Add(mapValue?.ApiValue);
                }
                return result;
            }
            // In any mode other than Api the labels are stored unchanged.
            foreach (string uiValue in uiValues)
            {
                result.Add(uiValue);
            }
            return result;
        }

        public override object MsteToUi(object msteValue, byte spType)
        {
            var list = new List<string>();

            // Input that isn't enumerable gives back an empty List object, not a JSON string.
            if(msteValue is System.Collections.IEnumerable values)
            {
                if (Mste == MsteValueType.Api)
                {
                    // Each element is cast to string, so the collection must hold strings.
                    foreach (string apiValue in values)
                    {
                        // The device's spType is passed, so entries depending on spType resolve
                        // for this device.
                        string ui = ApiToUi(apiValue, spType);
                        list.Add(ui);
                    }
                    return JsonHelpers.Serialize(list.ToArray());
                }

                foreach (string uiValue in values)
                {
                    list.Add(uiValue);
                }

                return JsonHelpers.Serialize(list.ToArray());
            }

            return list;
        }

        private readonly bool _dependsOnSpType;
        public override bool DependsOnSpType { get => _dependsOnSpType;  }

        /// <summary>
        /// Input order is kept. Without fax firmware, all three fax names are dropped. With fax
        /// firmware but no fax support, only the two i-FAX names are dropped. For example, with
        /// ["Copy","Fax","i-FAX (Via server - On)"] and firmware present but fax unsupported, the
        /// result is ["Copy","Fax"].
        /// </summary>
        public IReadOnlyList<string> CustomSupportedParameter(IReadOnlyList<string> supportedParameters, DeviceSettingsDeviceInfo deviceInfo)
        {
            var list = new List<string>();
            foreach (var item in supportedParameters)
            {
                if (!deviceInfo.Device.HasFaxFirmware())
                {
                    if (!faxFirmwareSupportDependentValue.Contains(item))
                    {
                        list.Add(item);
                    }
        
                }
                else
                {
                    if (!deviceInfo.Device.IsFaxSupported)
                    {
                        if (faxSupportDependentValue.Contains(item))
                        {
                            continue;
                        }
                    }
                    list.Add(item);
                }
            }
            return list.AsReadOnly();
        }
    }
}
