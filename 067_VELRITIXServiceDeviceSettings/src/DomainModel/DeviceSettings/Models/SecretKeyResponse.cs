using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models
{
    /// <summary>
    /// Answer to a check of the advanced settings secret key.
    /// </summary>
    [DataContract(Name = "secretKeyResponse")]
    public class SecretKeyResponse
    {
    }
}
