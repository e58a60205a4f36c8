/*
 * Merge modes None, FullOverwrite, SmartMerge and AutoGenerate, valued 0 to 3, each an EnumMember
 * of the mergingOptions data contract.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    [DataContract(Name = "mergingOptions")]
    public enum MergingOptions
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        FullOverwrite,

        [EnumMember]
        SmartMerge,
        
        [EnumMember]
        AutoGenerate
    }
}
