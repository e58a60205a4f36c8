/*
 * Pairs a sequence of items of type T, serialized as "keys", with one merging option.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook;

using System.Runtime.Serialization;

[DataContract(Name = "mergingData")]
public class MergingData<T>
{
    [DataMember(Name = "keys")]
    public IEnumerable<T> Items { get; set; }

    [DataMember(Name = "mergingOption")]
    public MergingOptions MergingOption { get; set; }
}
