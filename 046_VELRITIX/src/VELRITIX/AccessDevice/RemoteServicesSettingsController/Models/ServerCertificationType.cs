/*
 * Five validation levels, LEVEL_0 to LEVEL_4, with ordinals 0 through 4.
 */
namespace VELRITIX.AccessDevice.RemoteServicesSettingsController.Models
{
    public enum ServerCertificationType
    { // IntegerValue
        LEVEL_0,
        LEVEL_1,
        LEVEL_2,
        LEVEL_3,
        LEVEL_4
    }
}
