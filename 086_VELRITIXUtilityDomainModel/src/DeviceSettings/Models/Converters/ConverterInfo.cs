/*
 * Converts one setting value between API XML text, UI strings and the Mste form. The base class
 * passes values through unchanged, except that non-null objects become strings, so subclasses
 * override the string-level methods to change the mapping. The XML-level ApiToUi reads the element
 * text, converts it with the string overload and adds the result to values under the property's
 * id. The XML-level UiToApi converts a single string, or each string of a sequence, and writes
 * each result as a node under baseElement along the given path.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Exceptions;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters
{
    /// <summary>
    /// Converters between different and MFPS values (i.e. UI and MSTE)
    /// </summary>
    public class ConverterInfo
    {
        #region Interface
        public PropertyMapEntry PropMapEntry { get; set; }

        public List<KeyValuePair<int, object>> ParamList { get; set; }

        public MsteValueType Mste { get; protected set; }

        public IReadOnlyList<MapValue> Values { get; private set; }

        /// <summary>
        /// Indicates, that setting section-type dependent.
        /// For example, List of available fax resolutions depends on fax board active or not
        /// </summary>
        public virtual bool DependsOnSpType
        {
            // The base returns false; a subclass returns true when its result varies with the
            // spType that ApiToUi and MsteToUi receive.
            get { return false; }
        }

        public virtual void ApiToUi(XElement valueElement, DeviceSettingsValues values, Properties.CommonPropertyInfo property, byte spType)
        {
            // These checks run before any conversion, so nothing is added to values when either
            // argument is null.
            if (valueElement == null) throw new ArgumentNullException("valueElement");
            if (values == null) throw new ArgumentNullException("values");

                // The call goes through the virtual string overload, so a subclass that overrides
                // only ApiToUi(string, byte) changes this path as well.
                string uiValue = ApiToUi(valueElement.Value, spType);
                // The flag is true when MaxMultipleValues is above zero: 0 gives false and 3 gives
                // true.
                values.Add(uiValue, property.Id, property.MaxMultipleValues > 0);
        }

        public virtual void UiToApi(object stringOrListValue, XElement baseElement, IReadOnlyList<string> xPathElements)
        {
            // A plain string writes one node, a sequence of strings writes one node per item, and
            // any other object writes nothing.
            if (stringOrListValue is string)
            {
                string apiValue = UiToApi((string)stringOrListValue);

                ApiObjectsParser.CreateNode(baseElement, xPathElements, apiValue);
            }
            else if (stringOrListValue is IEnumerable<string>)
            {
                // Items are converted and written in order to the same path, so three strings make
                // three CreateNode calls and an empty list makes none.
                foreach (var uiValue in (IEnumerable<string>)stringOrListValue)
                {
                    string apiValue = UiToApi(uiValue);

                    ApiObjectsParser.CreateNode(baseElement, xPathElements, apiValue);
                }
            }
        }

        /// <summary>
        /// Transfer from UI to API
        /// </summary>
        public virtual string UiToApi(string uiValue)
        {
            return uiValue;
        }

        /// <summary>
        /// Transfer from UI to MSTE
        /// </summary>
        public virtual object UiToMste(object uiValue)
        {
            // Null stays null and any other value becomes its ToString text, so the int 5 becomes
            // "5".
            return uiValue == null ? null : uiValue.ToString();
        }

        public virtual string ApiToUi(string apiValue, byte spType)
        {
            return apiValue;
        }

        public virtual object MsteToUi(object msteValue, byte spType)
        {
            return msteValue == null ? null : msteValue.ToString();
        }
        #endregion
    }
}
