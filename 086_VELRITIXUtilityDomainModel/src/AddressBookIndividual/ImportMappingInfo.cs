/*
 * Pairs a table name with a dictionary from T keys to ints, serialized as "mappingInfo" with the
 * members "tableName" and "mapper".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    [DataContract(Name = "mappingInfo")]
    public class ImportMappingInfo<T>
    {
        [DataMember(Name = "tableName")]
        public string TableName { get; set; }

        [DataMember(Name = "mapper")]
        public Dictionary<T, int> Mapper { get; set; }
    }
}
