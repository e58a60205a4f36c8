/*
 * Immutable advanced limits for a device property: the constructor fills every member once and all
 * setters are private. A null numeric limit means that limit is not given, while NotEmpty must
 * always be passed explicitly. RequiredWhen and InvalidCombination are untyped objects kept
 * exactly as received.
 */
using System;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class DeviceAdvancedConstraints
    {
        /// <summary>
        /// Parameter order differs from property order: maxLength precedes minLength and notEmpty
        /// follows them, so callers must match positions carefully.
        /// </summary>
        public DeviceAdvancedConstraints(
            string type,
            int? min,
            int? max,
            double? step,
            int? maxLength,
            int? minLength,
            bool notEmpty,
            int? numberOfDigits,
            object requiredWhen,
            object invalidCombination)
        {
            Type = type;
            Min = min;
            Max = max;
            Step = step;
            MaxLength = maxLength;
            MinLength = minLength;
            NotEmpty = notEmpty;
            NumberOfDigits = numberOfDigits;
            RequiredWhen = requiredWhen;
            InvalidCombination = invalidCombination;
        }

        public string Type { get; private set; }

        public bool NotEmpty { get; private set; }

        public int? Min { get; private set; }

        public int? Max { get; private set; }

        public double? Step { get; private set; }

        public int? MaxLength { get; private set; }

        public int? MinLength { get; private set; }

        public int? NumberOfDigits { get; private set; }

        public object RequiredWhen { get; private set; }

        public object InvalidCombination { get; private set; }
    }
}
