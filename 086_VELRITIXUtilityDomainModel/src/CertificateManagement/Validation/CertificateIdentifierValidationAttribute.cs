/*
 * Checks a certificate identifier's number against the installation-area enum picked by its
 * certificate type. A missing identifier or an empty number passes, and any other certificate type
 * fails.
 */
namespace VELRITIX.Utility.DomainModel.CertificateManagement.Validation
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
    using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

    /// <summary>
    /// class for cetificate target validation
    /// </summary>
    public class CertificateIdentifierValidationAttribute : ValidationAttribute
    {
        /// <inheritdoc/>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var certificate = value as CertificateIdentifier;
            // Absent values are left to other validators, so only a filled-in number is checked.
            if (certificate == null || string.IsNullOrEmpty(certificate.CertificateNumber))
            {
                return ValidationResult.Success;
            }

            var valid = false;
            if (certificate.CertificateType == CertificateType.Device)
            {
                // Enum.IsDefined with a string matches member names exactly and case-sensitively,
                // so a numeric string fails unless it is itself a member name.
                valid = System.Enum.IsDefined(typeof(DeviceCertificateInstallationAreaType), certificate.CertificateNumber);
            }

            if (certificate.CertificateType == CertificateType.Root)
            {
                valid = System.Enum.IsDefined(typeof(RootCertificateInstallationAreaType), certificate.CertificateNumber);
            }

            if (!valid)
            {
                return new ValidationResult(this.FormatErrorMessage("Invalid CertificateIdentifier"));
            }

            return ValidationResult.Success;
        }
    }
}
