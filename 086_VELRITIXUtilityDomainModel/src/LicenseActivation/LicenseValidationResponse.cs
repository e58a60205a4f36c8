/*
 * Returns only a feature name, serialized as "featureName", which stays null if never set.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseActivation
{
    /// <summary>
    ///  Class LicenseValidationResponse
    /// </summary>
    [DataContract(Name="licenseValidationResponse")]
    public class LicenseValidationResponse
    {
        private string _FeatureName;
        [DataMember(Name= "featureName")]
        public string FeatureName { get => _FeatureName; set => _FeatureName = value; }
    }
}
