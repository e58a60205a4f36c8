/*
 * Names the hash algorithm families: SHA1 (0) and SHA2 (1).
 */
namespace VELRITIX.AccessDevice.RemoteServicesSettingsController.Models
{
    public enum HashType
    {
        SHA1,
        SHA2
    }
}
