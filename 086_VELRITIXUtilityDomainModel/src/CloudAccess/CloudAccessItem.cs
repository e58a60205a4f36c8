/*
 * Carries one cloud connection entry; each property binds from a form field and serializes as a
 * data member under the same camel-case name.
 */
using Microsoft.AspNetCore.Mvc;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CloudAccess;

[DataContract(Name = "cloudAccessItem")]
public class CloudAccessItem
{
    [FromForm(Name = "cloudId")]
    [DataMember(Name = "cloudId")]
    public int CloudId { get; set; }

    [FromForm(Name = "cloudName")]
    [DataMember(Name = "cloudName")]
    public string? CloudName { get; set; }

    [FromForm(Name = "cloudHostName")]
    [DataMember(Name = "cloudHostName")]
    public string? CloudHostName { get; set; }

    /// <summary>
    /// Non-nullable int, so a missing form field leaves the port at 0.
    /// </summary>
    [FromForm(Name = "cloudPortNumber")]
    [DataMember(Name = "cloudPortNumber")]
    public int CloudPortNumber { get; set; }

    [FromForm(Name = "cloudSubName")]
    [DataMember(Name = "cloudSubName")]
    public string? CloudSubName { get; set; }
}
