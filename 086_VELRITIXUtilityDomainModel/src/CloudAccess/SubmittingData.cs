/*
 * Groups one named task's cloud entry changes into added, edited and deleted lists, each
 * serialized under a short key.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CloudAccess;

[DataContract(Name = "submittingData")]
public class SubmittingData
{
    [DataMember(Name = "taskName")]
    public string? TaskName { get; set; }

    /// <summary>
    /// All three lists are nullable, so readers must check each for null before iterating it.
    /// </summary>
    [DataMember(Name = "added")]
    public IEnumerable<CloudAccessItem>? AddedItems { get; set; }

    [DataMember(Name = "edited")]
    public IEnumerable<CloudAccessItem>? EditedItems { get; set; }

    [DataMember(Name = "deleted")]
    public IEnumerable<CloudAccessItem>? DeletedItems { get; set; }
}
