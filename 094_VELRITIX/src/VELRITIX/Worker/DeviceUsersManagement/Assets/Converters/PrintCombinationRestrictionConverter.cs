/*
 * Translates between PrintCombinationRestriction and CombineRestriction in both directions, with
 * Off on one side matching None on the other. The two Convert overloads always return a value: a
 * null input, or a value no case matches, falls back to None or Off. The
 * AuthenticationCombineRestrictionConvert overloads instead return null for both of those inputs,
 * which keeps an unset restriction distinct from an explicit Off or None.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    public sealed class PrintCombinationRestrictionConverter
    {
        public static CombineRestriction Convert(PrintCombinationRestriction? restriction)
        {
            // The default covers both a null input and a value none of the cases match; Off sets
            // the same value again explicitly.
            var combineRestriction = CombineRestriction.None;
            if (restriction != null)
            {
                switch (restriction)
                {
                    case PrintCombinationRestriction.Off:
                        combineRestriction = CombineRestriction.None;
                        break;
                    case PrintCombinationRestriction.Role:
                        combineRestriction = CombineRestriction.Role;
                        break;
                    case PrintCombinationRestriction.Custom:
                        combineRestriction = CombineRestriction.Custom;
                        break;
                }
            }

            return combineRestriction;
        }

        /// <summary>
        /// Reverse of the overload above, e.g. CombineRestriction.Role gives
        /// PrintCombinationRestriction.Role, while null or an unmatched value gives Off.
        /// </summary>
        public static PrintCombinationRestriction Convert(CombineRestriction? restriction)
        {
            var combineRestriction = PrintCombinationRestriction.Off;
            if (restriction != null)
            {
                switch (restriction)
                {
                    case CombineRestriction.None:
                        combineRestriction = PrintCombinationRestriction.Off;
                        break;
                    case CombineRestriction.Role:
                        combineRestriction = PrintCombinationRestriction.Role;
                        break;
                    case CombineRestriction.Custom:
                        combineRestriction = PrintCombinationRestriction.Custom;
                        break;
                }
            }

            return combineRestriction;
        }

        /// <summary>
        /// Unlike Convert, null in gives null out, so an absent setting stays absent instead of
        /// becoming None.
        /// </summary>
        public static CombineRestriction? AuthenticationCombineRestrictionConvert(PrintCombinationRestriction? restriction)
        {
            if (restriction == null)
                return null;

            switch (restriction)
            {
                case PrintCombinationRestriction.Off:
                    return CombineRestriction.None;
                case PrintCombinationRestriction.Role:
                    return CombineRestriction.Role;
                case PrintCombinationRestriction.Custom:
                    return CombineRestriction.Custom;
            }

            // Reached only for a value outside the three named members, such as an integer cast to
            // the enum.
            return null;
        }

        public static PrintCombinationRestriction? AuthenticationCombineRestrictionConvert(CombineRestriction? restriction)
        {
            if (restriction == null)
                return null;

            switch (restriction)
            {
                case CombineRestriction.None:
                    return PrintCombinationRestriction.Off;
                case CombineRestriction.Role:
                    return PrintCombinationRestriction.Role;
                case CombineRestriction.Custom:
                    return PrintCombinationRestriction.Custom;
            }

            // Same as above: only a value matching no named member gets here, and it maps to null
            // rather than Off.
            return null;
        }
    }
}
