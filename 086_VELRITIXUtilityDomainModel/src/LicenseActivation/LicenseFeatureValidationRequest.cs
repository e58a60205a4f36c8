/*
 * Carries the company name, PIN and activation key for a license check, each required, plus two
 * get-only constants that are not data members.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseActivation
{
    /// <summary>
    ///  Class LicenseFeatureValidationRequest
    /// </summary>
    [DataContract(Name="licenseFeatureValidationRequest")]
    public class LicenseFeatureValidationRequest
    {
        private string _CompanyName;
        private string _PIN;
        private string _ActivationKey;

        /// <summary>
        /// Model validation rejects a null, empty or whitespace value here and in the next two
        /// properties.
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
        /// A constant with no setter and no DataMember attribute, so it stays out of the contract.
        /// </summary>
        public string EmailAddress
        {
            get => "info@vendor.example";
        }

        public string ProductName
        {
            get => "Net Device Manager";
        }
    }
}
