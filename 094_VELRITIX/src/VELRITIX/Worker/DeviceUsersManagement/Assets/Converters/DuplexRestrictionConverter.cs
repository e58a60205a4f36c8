/*
 * Converts duplex restriction settings between a bool, the DuplexRestriction enum and
 * DuplexPermitProhibitType. PROHIBITED and PROHIBIT pair with false, and PERMITTED and PERMIT pair
 * with true.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    public sealed class DuplexRestrictionConverter
    {
        /// <summary>
        /// Only PERMITTED yields true; PROHIBITED and any other enum value leave the initial false
        /// in place.
        /// </summary>
        public static bool Convert(DuplexRestriction restriction)
        {
            var value = false;
            
            switch (restriction)
            {
                case DuplexRestriction.PROHIBITED:
                    value = false;
                    break;
                case DuplexRestriction.PERMITTED:
                    value = true;
                    break;
            }

            return value;
        }
        /// <summary>
        /// true gives PERMITTED and false gives PROHIBITED, so this is the exact inverse of Convert
        /// for those two values.
        /// </summary>
        public static DuplexRestriction ConvertDuplexRestriction(bool restriction)
        {
            var value = DuplexRestriction.PROHIBITED;

            if (restriction == false)
            {
                value = DuplexRestriction.PROHIBITED;
            }
            else
            {
                value = DuplexRestriction.PERMITTED;
            }

            return value;
        }
        /// <summary>
        /// Null stays null and the two known values pair up by meaning; any other value also
        /// returns null.
        /// </summary>
        public static DuplexRestriction? PermitProhibitTypeToRestriction(DuplexPermitProhibitType? restriction)
        {
            if (!restriction.HasValue)
            {
                return null;
            }

            switch (restriction)
            {
                case DuplexPermitProhibitType.PROHIBIT: return DuplexRestriction.PROHIBITED;
                case DuplexPermitProhibitType.PERMIT: return DuplexRestriction.PERMITTED;
            }

            return null;
        }

        /// <summary>
        /// Inverse of PermitProhibitTypeToRestriction, with the same handling of null and unmapped
        /// values.
        /// </summary>
        public static DuplexPermitProhibitType? RestrictionToPermitProhibitType(DuplexRestriction? restriction)
        {
            if (!restriction.HasValue)
            {
                return null;
            }

            switch (restriction)
            {
                case DuplexRestriction.PROHIBITED: return DuplexPermitProhibitType.PROHIBIT;
                case DuplexRestriction.PERMITTED: return DuplexPermitProhibitType.PERMIT;
            }

            return null;
        }
    }
}
