/*
 * Converts three restriction enums to and from their display strings, with one static extension
 * class per enum. Each ToGarvezoString maps the named permit members to their constant text and
 * sends every other value to "Off". Each reverse method lowercases both sides before comparing, so
 * matching ignores case. Any text that matches no permit constant maps to that enum's Off member,
 * so unknown input never throws, but the input must not be null because ToLower is called on it.
 */
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;

namespace VELRITIX.AccessDevice.UserController.ValueObjects
{
    public static class DuplexRestrictionExtensions
    {
        /// <summary>
        /// These constants are both the output of ToGarvezoString and the text that
        /// ToDuplexRestrictionEnum matches against, so editing one changes both directions.
        /// </summary>
        public const string Permit2SidedOnly = "Permit 2-sided only";
        public const string Off = "Off";

        public static string ToGarvezoString(this DuplexRestriction me)
        {
            switch (me)
            {
                case DuplexRestriction.Permit2SidedOnly:
                    {
                        return DuplexRestrictionExtensions.Permit2SidedOnly;
                    }
                // Covers Off and any value without its own case, so every value yields some text.
                default:
                    {
                        return DuplexRestrictionExtensions.Off;
                    }
            }
        }

        public static DuplexRestriction ToDuplexRestrictionEnum(this string value)
        {
            // "PERMIT 2-SIDED ONLY" lowercases to a match, while "Permit 2 sided only" without the
            // hyphen falls through to Off.
            if (value.ToLower() == DuplexRestrictionExtensions.Permit2SidedOnly.ToLower())
            {
                return DuplexRestriction.Permit2SidedOnly;
            }
            else
            {
                return DuplexRestriction.Off;
            }
        }
    }

    public static class EcoPrintRestrictionExtensions
    {
        public const string PermitEcoPrintOnly = "Permit EcoPrint only";
        public const string Off = "Off";

        public static string ToGarvezoString(this EcoPrintRestriction me)
        {
            switch (me)
            {
                case EcoPrintRestriction.PermitEcoPrintOnly:
                    {
                        return EcoPrintRestrictionExtensions.PermitEcoPrintOnly;
                    }
                // Any value other than PermitEcoPrintOnly becomes "Off".
                default:
                    {
                        return EcoPrintRestrictionExtensions.Off;
                    }
            }
        }

        public static EcoPrintRestriction ToEcoPrintRestrictionEnum(this string value)
        {
            // Only the full phrase matches regardless of case; "EcoPrint" alone returns Off.
            if (value.ToLower() == EcoPrintRestrictionExtensions.PermitEcoPrintOnly.ToLower())
            {
                return EcoPrintRestriction.PermitEcoPrintOnly;
            }
            else
            {
                return EcoPrintRestriction.Off;
            }
        }
    }


    public static class CombineRestrictionExtensions
    {
        /// <summary>
        /// The two permit texts differ, so the order of checks in ToCombineRestrictionEnum does not
        /// affect the result.
        /// </summary>
        public const string Permit2in1and4in1only = "Permit 2 in 1 and 4 in 1 only";
        public const string Permit4in1only = "Permit 4 in 1 only";
        public const string Off = "Off";

        public static string ToGarvezoString(this CombineRestriction me)
        {
            switch (me)
            {
                case CombineRestriction.Permit2in1and4in1only:
                    {
                        return CombineRestrictionExtensions.Permit2in1and4in1only;
                    }
                case CombineRestriction.Permit4in1only:
                    {
                        return CombineRestrictionExtensions.Permit4in1only;
                    }
                // Off and any other value without its own case produce "Off".
                default:
                    {
                        return CombineRestrictionExtensions.Off;
                    }
            }
        }

        /// <summary>
        /// Tests the lowercased input against each permit text in turn. For example, "permit 4 in 1
        /// only" fails the first test and returns Permit4in1only, while "4 in 1" matches neither
        /// and returns Off.
        /// </summary>
        public static CombineRestriction ToCombineRestrictionEnum(this string value)
        {
            if (value.ToLower() == CombineRestrictionExtensions.Permit2in1and4in1only.ToLower())
            {
                return CombineRestriction.Permit2in1and4in1only;
            }
            else if (value.ToLower() == CombineRestrictionExtensions.Permit4in1only.ToLower())
            {
                return CombineRestriction.Permit4in1only;
            }
            else
            {
                return CombineRestriction.Off;
            }
        }
    }

}
