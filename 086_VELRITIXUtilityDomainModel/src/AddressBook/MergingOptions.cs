/*
 * Merge modes for the mergingOptions data contract: None to AutoGenerate take 0 to 3 implicitly,
 * and Append to Smart take 4 to 9.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBook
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
        AutoGenerate,
        // Members the callers use.
        [EnumMember]
        Append = 4,
        [EnumMember]
        ChangeCurrentSettings = 5,
        [EnumMember]
        OnlyAddTelephoneNumbers = 6,
        [EnumMember]
        Overwrite = 7,
        [EnumMember]
        Replace = 8,
        [EnumMember]
        Smart = 9,
        /// <summary>
        /// Autogenerate, AutoIndexing and OverwriteBySlot have no EnumMember attribute; they are
        /// second names for 3, 3 and 2, so at run time they cannot be told apart from AutoGenerate
        /// and SmartMerge.
        /// </summary>
        Autogenerate = AutoGenerate,
        AutoIndexing = AutoGenerate,
        OverwriteBySlot = SmartMerge
    }
}
