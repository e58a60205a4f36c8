/*
 * Serializable UI constraints for a setting value: allowed values, alternative value lists keyed
 * by string, a type name, a numeric range and step, length limits, a non-empty flag, a digit count
 * and two untyped rule objects. Each constructor fills a different subset, and whatever a
 * constructor omits stays null, or false for NotEmpty. Most properties have private setters and
 * are fixed after construction, while NotEmpty, NumberOfDigits, RequiredWhen and
 * InvalidCombination remain publicly settable. The data-contract names give the lowercase
 * serialized keys.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    [DataContract(Name = "uiAdvancedInfo")]
    public class UIAdvancedInfo : IUISettingEntity
    {
        #region Constructors

        /// <summary>
        /// Leaves every member unset; the parameterless UIPropertyInfo constructor relies on it.
        /// </summary>
        public UIAdvancedInfo()
        {

        }

        public UIAdvancedInfo(IReadOnlyList<UIValueConstraintInfo> values)
        {
            Values = values;
        }

        public UIAdvancedInfo(IReadOnlyList<UIValueConstraintInfo> values, Dictionary<string, List<UIValueConstraintInfo>> altValues)
        {
            Values = values;
            AltValues = altValues;
        }

        public UIAdvancedInfo(IReadOnlyList<UIValueConstraintInfo> values, string type)
        {
            Values = values;
            Type = type;
        }

        /// <summary>
        /// Range, step and length values are stored as given without checks, so a Min above Max,
        /// for example, is kept as it is.
        /// </summary>
        public UIAdvancedInfo(IReadOnlyList<UIValueConstraintInfo> values, string type, int? min, int? max, double? step,
            int? maxLength, int? minLengh, bool notEmpty,
            int? numberOfDigits, object requiredWhen, object invalidCombination)
        {
            Values = values;
            Type = type;
            Min = min;
            Max = max;
            Step = step;
            MaxLength = maxLength;
            MinLength = minLengh;
            NotEmpty = notEmpty;
            NumberOfDigits = numberOfDigits;
            RequiredWhen = requiredWhen;
            InvalidCombination = invalidCombination;
        }

        /// <summary>
        /// Unlike the overload above, this one accepts altValues but leaves RequiredWhen and
        /// InvalidCombination null.
        /// </summary>
        public UIAdvancedInfo(IReadOnlyList<UIValueConstraintInfo> values, Dictionary<string, List<UIValueConstraintInfo>> altValues, string type, int? min, int? max, double? step,
            int? maxLength, int? minLengh, bool notEmpty,
            int? numberOfDigits)
        {
            Values = values;
            AltValues = altValues;
            Type = type;
            Min = min;
            Max = max;
            Step = step;
            MaxLength = maxLength;
            MinLength = minLengh;
            NotEmpty = notEmpty;
            NumberOfDigits = numberOfDigits;
        }
        #endregion

        #region Public
        [DataMember(Name = "values")]
        public IReadOnlyList<UIValueConstraintInfo> Values { get; private set; }

        [DataMember(Name = "altValues")]
        public Dictionary<string, List<UIValueConstraintInfo>> AltValues { get; private set; }

        [DataMember(Name = "type")]
        public string Type { get; private set; }

        [DataMember(Name = "min")]
        public int? Min { get; private set; }

        [DataMember(Name = "max")]
        public int? Max { get; private set; }

        [DataMember(Name = "step")]
        public double? Step { get; private set; }

        [DataMember(Name = "maxLength")]
        public int? MaxLength { get; private set; }

        [DataMember(Name = "minLength")]
        public int? MinLength { get; private set; }

        /// <summary>
        /// Unlike the range and length fields, this one can be changed by callers after
        /// construction.
        /// </summary>
        [DataMember(Name = "notEmpty")]
        public bool NotEmpty { get; set; }

        [DataMember(Name = "numberOfDigits")]
        public int? NumberOfDigits { get; set; }

        [DataMember(Name = "requiredWhen")]
        public object RequiredWhen { get; set; }

        [DataMember(Name = "invalidCombination")]
        public object InvalidCombination { get; set; }
        #endregion
    }
}
