/*
 * Converts EcoPrint restriction settings between strings, bools, the EcoPrintRestriction enum and
 * EcoPrintPermitProhibitType. PROHIBITED and PROHIBIT mean false, and PERMITTED and PERMIT mean
 * true. The string overload is the only one that can fail to parse its input, and the only one
 * that takes a logger to report that failure. The nullable-enum pair returns null both for null
 * input and for values outside the two known members.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;
using Microsoft.Extensions.Logging;
using System;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    public class EcoPrintRestrictionConverter
    {
        /// <summary>
        /// Enum.TryParse accepts a member name in exact case or a numeric string, so "PERMITTED"
        /// parses but "permitted" does not, and "5" parses even if no member has that value. On
        /// failure, including a null value, TryParse overwrites ecoPrint with the enum's default
        /// (zero) value; the error is then logged and that value is returned. log is used only on
        /// this failure path.
        /// </summary>
        public static EcoPrintRestriction ConvertEcoPrintRestriction(string? value, ILogger log)
        {
            var ecoPrint = EcoPrintRestriction.PROHIBITED;

            if (!Enum.TryParse(value, out ecoPrint))
            {
                log.LogError("ConvertEcoPrintRestriction cannot parse={0}", value);
            }

            return ecoPrint;
        }
        /// <summary>
        /// true gives PERMITTED and false gives PROHIBITED.
        /// </summary>
        public static EcoPrintRestriction ConvertEcoPrintRestriction(bool restriction)
        {
            var value = EcoPrintRestriction.PROHIBITED;

            if (restriction == false)
            {
                value = EcoPrintRestriction.PROHIBITED;
            }
            else
            {
                value = EcoPrintRestriction.PERMITTED;
            }

            return value;
        }
        /// <summary>
        /// Only PERMITTED maps to true; every other value maps to false, including an unnamed
        /// numeric value parsed from a string.
        /// </summary>
        public static bool Convert(EcoPrintRestriction restriction)
        {
            var value = false;

            switch (restriction)
            {
                case EcoPrintRestriction.PROHIBITED :
                    value = false;
                    break;
                case EcoPrintRestriction.PERMITTED:
                    value = true;
                    break;
            }

            return value;
        }
        /// <summary>
        /// Null stays null, and values other than PROHIBIT and PERMIT also give null.
        /// </summary>
        public static EcoPrintRestriction? PermitProhibitTypeToRestriction(EcoPrintPermitProhibitType? restriction)
        {
            if (!restriction.HasValue)
            {
                return null;
            }

            switch (restriction)
            {
                case EcoPrintPermitProhibitType.PROHIBIT: return EcoPrintRestriction.PROHIBITED;
                case EcoPrintPermitProhibitType.PERMIT: return EcoPrintRestriction.PERMITTED;
            }

            return null;
        }

        /// <summary>
        /// Mirror of the method above, with the same handling of null and unmapped values.
        /// </summary>
        public static EcoPrintPermitProhibitType? RestrictionToPermitProhibitType(EcoPrintRestriction? restriction)
        {
            if (!restriction.HasValue)
            {
                return null;
            }

            switch (restriction)
            {
                case EcoPrintRestriction.PROHIBITED: return EcoPrintPermitProhibitType.PROHIBIT;
                case EcoPrintRestriction.PERMITTED: return EcoPrintPermitProhibitType.PERMIT;
            }

            return null;
        }
    }
}
