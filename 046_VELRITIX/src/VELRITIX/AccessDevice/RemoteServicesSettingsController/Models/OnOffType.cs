/*
 * Two-state switch with ordinal values OFF as 0 and ON as 1.
 */
namespace VELRITIX.AccessDevice.RemoteServicesSettingsController.Models
{
    public enum OnOffType
    { // IntegerValue
        OFF,
        ON
    }
}
