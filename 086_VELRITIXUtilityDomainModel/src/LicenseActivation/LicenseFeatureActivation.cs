/*
 * Models feature activation: the caller's company name, PIN, activation key and feature name go
 * out as data members, two get-only properties return fixed strings, and a request type carries a
 * list of these entries.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseActivation
{
    /// <summary>
    ///  Class LicenseFeatureActivation
    /// </summary>
    [DataContract(Name="licenseFeatureActivation")]
    public class LicenseFeatureActivation
    {
        
        /// <summary>
        /// Backing fields for the serialized properties; each starts null.
        /// </summary>
        private string _CompanyName;
        private string _PIN;
        private string _ActivationKey;
        private string _FeatureName;
        
        /// <summary>
        /// Required makes model validation reject a null, empty or whitespace-only value, here and
        /// in the next two properties.
        /// </summary>
        [DataMember(Name= "companyName")]
        [Required]
        public string CompanyName { get => _CompanyName; set => _CompanyName = value; }
        
        [DataMember(Name= "pin")]
        [Required]
        public string PIN { get => _PIN; set => _PIN = value; }

        [DataMember(Name= "activationKey")]
        [Required]
        public string ActivationKey { get => _ActivationKey; set => _ActivationKey = value; }

        /// <summary>
        /// Returns a constant, has no setter and no DataMember attribute, so a data-contract
        /// serializer leaves it out.
        /// </summary>
        public string EmailAddress
        {
            get => "info@vendor.example";
        }

        /// <summary>
        /// Same pattern: a constant, get-only, outside the contract.
        /// </summary>
        public string ProductName
        {
            get => "Net Device Manager";
        }

        /// <summary>
        /// Not marked Required, so it may still be null after validation passes.
        /// </summary>
        [DataMember(Name= "featureName")]
        public string FeatureName { get => _FeatureName; set => _FeatureName = value; }
    }

    [DataContract(Name = "licenseFeatureActivationRequest")]
    public class LicenseFeatureActivationRequest
    {
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private System.Collections.Generic.List<LicenseFeatureActivation> _FeatureActivation;
       
        [DataMember(Name = "licenseFeatureActivation")]
        public System.Collections.Generic.List<LicenseFeatureActivation> LicenseFeatureActivation { get => _FeatureActivation; set => _FeatureActivation = value; }
    }
}
