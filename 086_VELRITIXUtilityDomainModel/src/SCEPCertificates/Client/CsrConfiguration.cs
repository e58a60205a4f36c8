using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates.Client;

/// <summary>
/// Represents the options available for certificate signing request creation.
/// </summary>
[DataContract(Name = "csrConfiguration")]
public class CsrConfiguration
{
    /// <summary>
    /// Gets or sets country name.
    /// </summary>
    [DataMember(Name = "countryName")]
    public string CountryName { get; set; }

    /// <summary>
    /// Gets or sets organization unit.
    /// </summary>
    [DataMember(Name = "organizationalUnitName")]
    public string OrganizationalUnitName { get; set; }

    /// <summary>
    /// Gets the organization name.
    /// </summary>
    [DataMember(Name = "organizationName")]
    public string OrganizationName { get; set; }

    /// <summary>
    /// Gets or sets locality name.
    /// </summary>
    [DataMember(Name = "localityName")]
    public string LocalityName { get; set; }

    /// <summary>
    /// Gets or sets state or province.
    /// </summary>
    [DataMember(Name = "stateOrProvinceName")]
    public string StateOrProvinceName { get; set; }

    /// <summary>
    /// Gets or sets common name.
    /// </summary>
    [DataMember(Name = "commonName")]
    public string CommonName { get; set; }

    /// <summary>
    /// Gets or sets challenge password.
    /// </summary>
    [DataMember(Name = "challengePassword")]
    public string ChallengePassword { get; set; }

    /// <summary>
    /// Gets or sets list of subject alternative names (SAN), i.e.
    /// domain extensions, serial numbers and so on.
    /// </summary>
    [DataMember(Name = "subjectAlternativeNames")]
    public string[][] SubjectAlternativeNames { get; set; }

    /// <summary>
    /// Gets or sets key length in bits that must be used within CSR.
    /// </summary>
    [DataMember(Name = "keyLength")]
    public int KeyLength { get; set; }
}
