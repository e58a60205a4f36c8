using System.Collections.Generic;
using System;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// This class provide the converting froma String or Int to UI value
    /// </summary>
    public class MapValue
    {
        public MapValue(string apiValue, string uiValue, string? msteValue = null, IReadOnlyList<MapValueWhen>? whens = null, string? customUiValue = null)
        {
            ApiValue = apiValue;
            UIValue = uiValue;
            MsteValue = msteValue;
            Whens = whens;
            CustomUiValue = customUiValue;
        }

        public string ApiValue { get; private set; }
        public string UIValue { get; private set; }
        public string? MsteValue { get; private set; }
        public string? CustomUiValue { get; private set; }
        public IReadOnlyList<MapValueWhen>? Whens { get; private set; }

        /// <summary>
        /// Get UI value based on parameter
        /// </summary>
        /// <param name="spType"></param>
        /// <returns></returns>
        public string? GetUIValue(byte spType)
        {
            // The first entry whose SpType matches wins, so order in Whens matters; with no match,
            // or with Whens null, the default UIValue is returned.
            if (Whens != null)
            {
                foreach (var item in Whens)
                    if (item.SpType == spType)
                        return item.UIValue;
            }
            return UIValue;
        }

        /// <summary>
        /// Matches the default UI value or any SpType-specific one, so a value shown for one SpType
        /// still maps back to this entry.
        /// </summary>
        public bool HasUIValue(string uiValue)
        {
            if (UIValue == uiValue)
                return true;
            // Whens may be null; an empty list simply falls through to false.
            if (Whens != null)
                foreach (var when in Whens)
                    if (when.UIValue == uiValue)
                        return true;
            return false;
        }

        public override string ToString()
        {
            return $"{ApiValue} - {UIValue}";
        }
    }

    /// <summary>
    /// In order each parameter has one UI value when its model is Ulster or later model.
    /// Each UI value has extra value when the parameter is for Ulster or later model.
    /// </summary>
    public class MapValueWhen
    {
        /// <summary>
        /// Gives the UI value shown only when the device's SpType equals spType.
        /// </summary>
        public MapValueWhen(byte spType, string uiValue)
        {
            SpType = spType;
            UIValue = uiValue;
        }

        public byte SpType { get; private set; }
        public string UIValue { get; private set; }
    }
}
