/*
 * Adds display data to the UI constraints: an enabled rule, a unit type, a display order, a rule
 * for when the value must not be empty, and a character set. Each constructor forwards the
 * constraint arguments to the matching UIAdvancedInfo constructor and then sets its own fields.
 * Members that are not passed stay null, and UnitType keeps its enum default. ToString prefers
 * Type, then a count of Values, and otherwise returns null.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Linq;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    [DataContract(Name = "uiPropertyInfo")]
    public class UIPropertyInfo : UIAdvancedInfo
    {
        #region Constructors

        public UIPropertyInfo()
        {
        }

        /// <summary>
        /// Sets only the allowed values and the display fields, so the type, range and lengths stay
        /// null and UnitType keeps its default.
        /// </summary>
        public UIPropertyInfo(IReadOnlyList<UIValueConstraintInfo> values, object enabled, int? uiOrderNumber, object notEmptyWhen)
            : base(values)
        {
            Enabled = enabled;
            UiOrderNumber = uiOrderNumber;
            NotEmptyWhen = notEmptyWhen;
        }

        public UIPropertyInfo(IReadOnlyList<UIValueConstraintInfo> values, Dictionary<string, List<UIValueConstraintInfo>> altValues, object enabled, int? uiOrderNumber, object notEmptyWhen)
            : base(values, altValues)
        {
            Enabled = enabled;
            UiOrderNumber = uiOrderNumber;
            NotEmptyWhen = notEmptyWhen;
        }

        /// <summary>
        /// Passes null values, so Values is null and ToString can only return Type;
        /// UiComplexPropertyInfo builds on this constructor.
        /// </summary>
        public UIPropertyInfo(string type, int? uiOrderNumber)
            : base(null, type)
        {
            UiOrderNumber = uiOrderNumber;
        }

        /// <summary>
        /// This overload forwards requiredWhen and invalidCombination to the base constructor, and
        /// AltValues stays null.
        /// </summary>
        public UIPropertyInfo(IReadOnlyList<UIValueConstraintInfo> values, string type, int? min, int? max, double? step,
            int? maxLength, int? minLengh, bool notEmpty, object enabled,
            DeviceSettingsUnitType unitType, int? numberOfDigits, int? uiOrderNumber, object notEmptyWhen, object requiredWhen, object invalidCombination, string charSet)
            : base(values, type, min, max, step, maxLength, minLengh, notEmpty, numberOfDigits, requiredWhen, invalidCombination)
        {
            Enabled = enabled;
            UnitType = unitType;
            UiOrderNumber = uiOrderNumber;
            NotEmptyWhen = notEmptyWhen;
            CharSet = charSet;
        }

        /// <summary>
        /// The base overload with altValues takes no RequiredWhen or InvalidCombination, so they are
        /// set here.
        /// </summary>
        public UIPropertyInfo(IReadOnlyList<UIValueConstraintInfo> values, Dictionary<string, List<UIValueConstraintInfo>> altValues, string type, int? min, int? max, double? step,
            int? maxLength, int? minLengh, bool notEmpty, object enabled,
            DeviceSettingsUnitType unitType, int? numberOfDigits, int? uiOrderNumber, object notEmptyWhen, object requiredWhen, object invalidCombination, string charSet)
            : base(values, altValues, type, min, max, step, maxLength, minLengh, notEmpty, numberOfDigits)
        {
            RequiredWhen = requiredWhen;
            InvalidCombination = invalidCombination;
            Enabled = enabled;
            UnitType = unitType;
            UiOrderNumber = uiOrderNumber;
            NotEmptyWhen = notEmptyWhen;
            CharSet = charSet;
        }
        #endregion

        #region Public
        [DataMember(Name = "enabled")]
        public object Enabled { get; private set; }

        [DataMember(Name = "unitType")]
        public DeviceSettingsUnitType UnitType { get; private set; }

        [DataMember(Name = "uiOrderNumber")]
        public int? UiOrderNumber { get; private set; }

        [DataMember(Name = "notEmptyWhen")]
        public object NotEmptyWhen { get; private set; }

        [DataMember(Name = "charSet")]
        public object CharSet { get; private set; }
        #endregion

        public override string ToString()
        {
            // Type takes precedence: Type "text" returns "text" even when Values has three
            // entries. Without a Type, three values give "Values [3]", and with neither the result
            // is null.
            if (this.Type == null)
            {
                if (Values == null)
                {
                    return null;
                }

                return string.Format("Values [{0}]", Values.Count());
            }

            return Type;
        }
    }
}
