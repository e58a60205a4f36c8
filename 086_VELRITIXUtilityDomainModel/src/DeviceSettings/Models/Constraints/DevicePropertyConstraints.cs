/*
 * Device-level constraints for one property, extending the advanced limits with per-value rules,
 * an enabled condition, a not-empty condition and a character set. Merge combines two constraint
 * sets of the same Type into a new instance: value rules are merged key by key through
 * DeviceValueConstraints.Merge, numeric limits through MergeEntities with Math.Min or Math.Max,
 * and condition objects through the matching MergeEntities helpers. Neither input is changed,
 * though a value rule object present on only one side is shared with the result.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.MergeConverters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class DevicePropertyConstraints :
        DeviceAdvancedConstraints,
        IMergeDeviceSettings<DevicePropertyConstraints>
    {
        public DevicePropertyConstraints(
            Dictionary<string, DeviceValueConstraints> values,
            string type,
            int? min,
            int? max,
            double? step,
            int? maxLength,
            int? minLength,
            bool notEmpty,
            object enabled,
            int? numberOfDigits,
            object notEmptyWhen,
            object requiredWhen,
            object invalidCombination,
            string charSet)
            : base(type, min, max, step, maxLength, minLength, notEmpty, numberOfDigits, requiredWhen, invalidCombination)
        {
            Values = values;
            Enabled = enabled;
            NotEmptyWhen = notEmptyWhen;
            // RequiredWhen and InvalidCombination here hide the base properties of the same names,
            // so both copies exist; the base constructor sets the base ones and these lines set
            // the hiding ones, keeping both equal.
            RequiredWhen = requiredWhen;
            InvalidCombination = invalidCombination;
            CharSet = charSet;
        }

        public Dictionary<string, DeviceValueConstraints> Values { get; private set; }

        public object Enabled { get; private set; }

        public object NotEmptyWhen { get; private set; }

        public object RequiredWhen { get; private set; }

        public object InvalidCombination { get; private set; }

        public string CharSet { get; private set; }

        public DevicePropertyConstraints Merge(DevicePropertyConstraints mergeElement)
        {
            // A null argument returns this instance itself, not a copy.
            if (mergeElement == null)
            {
                return this;
            }

            if (Type != mergeElement.Type)
            {
                throw new InvalidOperationException(string.Format("DevicePropertyConstraints. Merge failed. Can't merge two different types. Type - {0}, MergeType - {1}", Type, mergeElement.Type));
            }

            // The dictionary is copied so the merge never adds to or replaces entries in this
            // instance's Values.
            var mergedValues = Values == null ? null : new Dictionary<string, DeviceValueConstraints>(Values);

            if (mergeElement.Values != null)
            {
                if (mergedValues == null) mergedValues = new Dictionary<string, DeviceValueConstraints>();
                foreach (var kvp in mergeElement.Values)
                {
                    // A key present on both sides gets a merged rule; a key found only in
                    // mergeElement is added as is.
                    if (mergedValues.ContainsKey(kvp.Key))
                    {
                        var devPropConstr = mergedValues[kvp.Key];
                        mergedValues[kvp.Key] = devPropConstr.Merge(kvp.Value);
                    }
                    else
                    {
                        mergedValues.Add(kvp.Key, kvp.Value);
                    }
                }
            }

            // Min, Step, MinLength and NumberOfDigits pass Math.Min as the combiner, while Max and
            // MaxLength pass Math.Max; for Min values 0 and 5, Math.Min yields 0.
            var mergedMin = MergeEntities.MergeIntegerValues(Min, mergeElement.Min, Math.Min);
            var mergedMax = MergeEntities.MergeIntegerValues(Max, mergeElement.Max, Math.Max);

            var mergedStep = MergeEntities.MergeIntegerValues(Step, mergeElement.Step, Math.Min);
            var mergedMaxLength = MergeEntities.MergeIntegerValues(MaxLength, mergeElement.MaxLength, Math.Max);
            var mergedMinLength = MergeEntities.MergeIntegerValues(MinLength, mergeElement.MinLength, Math.Min);
            var mergedNumberOfDigits = MergeEntities.MergeIntegerValues(NumberOfDigits, mergeElement.NumberOfDigits, Math.Min);

            var enabled = MergeEntities.MergeConditionConstraints(Enabled, mergeElement.Enabled);
            // NotEmpty holds in the result if either side demands it.
            var notEmpty = NotEmpty || mergeElement.NotEmpty;
            var mergedNotEmptyWhen = MergeEntities.MergeConditionConstraints(NotEmptyWhen, mergeElement.NotEmptyWhen);
            var mergedRequiredWhen = MergeEntities.MergeRequiredWhenConstraints(RequiredWhen, mergeElement.RequiredWhen);
            var mergedInvalidCombination = MergeEntities.MergeCombinations(InvalidCombination, mergeElement.InvalidCombination);
            // This instance's CharSet wins; mergeElement's is used only when this one is null.
            var mergedCharSet = CharSet ?? mergeElement.CharSet;

            return new DevicePropertyConstraints(
                mergedValues,
                Type,
                mergedMin,
                mergedMax,
                mergedStep,
                mergedMaxLength,
                mergedMinLength,
                notEmpty,
                enabled,
                mergedNumberOfDigits, mergedNotEmptyWhen, mergedRequiredWhen, mergedInvalidCombination,
                mergedCharSet); ;
        }
    }
}
