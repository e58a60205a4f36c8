using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Helper
{
    /// <summary>
    /// Writes the duplex, combine and EcoPrint restrictions of a user as the texts the device's user
    /// controller looks up ("Off", "Permit 2-sided only", ...). A value the device has no text for
    /// gives null, which the controller leaves unset.
    /// </summary>
    internal static class RestrictionKnvExtensions
    {
        public static string ToKnvString(this DuplexRestriction value)
        {
            switch (value)
            {
                case DuplexRestriction.Off:
                    return "Off";
                case DuplexRestriction.Permit2SidedOnly:
                    return "Permit 2-sided only";
                default:
                    return null;
            }
        }

        public static string ToKnvString(this CombineRestriction value)
        {
            switch (value)
            {
                case CombineRestriction.Off:
                    return "Off";
                case CombineRestriction.Permit2InOneAnd4InOneOnly:
                    return "Permit 2 in 1 and 4 in 1 only";
                case CombineRestriction.Permit4InOneOnly:
                    return "Permit 4 in 1 only";
                default:
                    return null;
            }
        }

        public static string ToKnvString(this EcoPrintRestriction value)
        {
            switch (value)
            {
                case EcoPrintRestriction.Off:
                    return "Off";
                case EcoPrintRestriction.PermitEcoPrintOnly:
                    return "Permit EcoPrint only";
                default:
                    return null;
            }
        }
    }
}
