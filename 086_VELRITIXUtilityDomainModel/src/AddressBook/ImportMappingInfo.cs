/*
 * Serializable mapping settings: a table name, a dictionary from keys of type T to integers, and a
 * flag for display-name support.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook;

using System.Runtime.Serialization;

[DataContract(Name = "mappingInfo")]
public class ImportMappingInfo<T>
{
    [DataMember(Name = "tableName")]
    public string TableName { get; set; }

    [DataMember(Name = "mapper")]
    public Dictionary<T, int> Mapper { get; set; }

    [DataMember(Name = "isDisplayNameSupported")]
    public bool IsDisplayNameSupported { get; set; }
}
