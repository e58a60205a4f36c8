/*
 * Maps the after-print authentication status between the device enum and a nullable bool, passing
 * null through unchanged in both directions.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;

public sealed class AuthenticationStatusAfterPrintConverter
{
    public static bool? ConvertToBool(AuthenticationStatusAfterPrint? authStatus)
    {
        if (authStatus == null)
            return null;

        switch (authStatus)
        {
            case AuthenticationStatusAfterPrint.Yes:
                return true;
            case AuthenticationStatusAfterPrint.No:
                return false;
            
            // Any enum value other than Yes or No becomes null, so that value is lost in a round
            // trip.
            default:
                return null;
        }
    }

    public static AuthenticationStatusAfterPrint? ConvertToAuthenticationStatusEnum(bool? value)
    {
        if (value == null)
            return null;

        if (value == true)
            return AuthenticationStatusAfterPrint.Yes;

        // A non-null value that is not true must be false, so it maps to No.
        return AuthenticationStatusAfterPrint.No;
    }
}
