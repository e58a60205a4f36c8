/*
 * Requires a password for device certificate targets; it overrides the inherited identifier check
 * without calling it, so that check does not run.
 */
namespace VELRITIX.Utility.DomainModel.CertificateManagement.Validation
{
    using System.ComponentModel.DataAnnotations;
    using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;

    /// <summary>
    /// class for cetificate target validation
    /// </summary>
    public class CertificateTargetValidationAttribute : CertificateIdentifierValidationAttribute
    {
        /// <inheritdoc/>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Null, or a value of another type, is reported as a null certificate.
            var model = value as CertificateTargetElement;
            if (model == null)
            {
                return new ValidationResult(this.FormatErrorMessage("Certificate is null"));
            }

            if (model.CertificateType == CertificateType.Device
                && string.IsNullOrEmpty(model.Password))
            {
                return new ValidationResult(this.FormatErrorMessage("Password is absent."));
            }

            // DataAnnotations treats a null result as success.
            return null;
        }
    }
}
