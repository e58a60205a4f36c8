using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates;

/// <summary>
/// Certificate enroll request data.
/// </summary>
[DataContract(Name = "certificateEnrollmentRequest")]
public class CertificateEnrollmentRequest
{
    /// <summary>
    /// Gets or sets country name.
    /// </summary>
    [DataMember(Name = "countryName")]
    [Required(ErrorMessage = "Country name is not specified")]
    [MaxLength(128, ErrorMessage = "Country name is too long (max length = 128 characters)")]
    public string CountryName { get; set; }

    /// <summary>
    /// Gets or sets organization unit name.
    /// </summary>
    [DataMember(Name = "organizationalUnitName")]
    [MaxLength(64, ErrorMessage = "Organization unit name is too long (max length = 64 characters)")]
    public string OrganizationalUnitName { get; set; }

    /// <summary>
    /// Gets or sets organization name.
    /// </summary>
    [DataMember(Name = "organizationName")]
    [MaxLength(64, ErrorMessage = "Organization name is too long (max length = 64 characters)")]
    public string OrganizationName { get; set; }

    /// <summary>
    /// Gets or sets locality name.
    /// </summary>
    [DataMember(Name = "localityName")]
    [MaxLength(128, ErrorMessage = "Locality name is too long (max length = 128 characters)")]
    public string LocalityName { get; set; }

    /// <summary>
    /// Gets or sets state or province name.
    /// </summary>
    [DataMember(Name = "stateOrProvinceName")]
    [MaxLength(128, ErrorMessage = "State/Province is too long (max length = 128 characters)")]
    public string StateOrProvinceName { get; set; }

    /// <summary>
    /// Gets or sets type of common name field.
    /// </summary>
    [DataMember(Name = "commonName")]
    public CommonNameType CommonName { get; set; }

    /// <summary>
    /// Gets or sets subject alternative names (SAN for short) for subject alt field.
    /// </summary>
    [DataMember(Name = "subjectAlternativeNames")]
    public string[][] SubjectAlternativeNames { get; set; }

    /// <summary>
    /// Gets or sets key length for new CSR to be generated.
    /// </summary>
    [DataMember(Name = "keyLength")]
    public CsrKeyLength KeyLength { get; set; }

    /// <summary>
    /// Transforms current enrollment requests to CSR config.
    /// </summary>
    /// <param name="challengePass">Challenge pass to be set.</param>
    /// <returns>
    /// Newly constructed CSR config.
    /// </returns>
    public CsrConfiguration ConvertToCsrConfig(string challengePass)
    {
        // Only subject fields, SANs and the challenge password are copied; CommonName and
        // KeyLength are left at their defaults on the new configuration. The length limits on this
        // request are enforced only where DataAnnotations validation runs, not by this conversion.
        return new CsrConfiguration()
        {
            ChallengePassword = challengePass,
            CountryName = CountryName,
            LocalityName = LocalityName,
            OrganizationalUnitName = OrganizationalUnitName,
            OrganizationName = OrganizationName,
            StateOrProvinceName = StateOrProvinceName,
            SubjectAlternativeNames = SubjectAlternativeNames
        };
    }
}
