using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBook
{
    /// <summary>
    /// None is 0, and the rest follow implicitly as 1 to 3.
    /// </summary>
    [DataContract(Name = "mergingOptions")]
    public enum MergingOptions
    {
        None = 0,

        FullOverwrite,

        SmartMerge,
        
        AutoGenerate,
        // Members the callers use.
        Append = 4,
        ChangeCurrentSettings = 5,
        OnlyAddTelephoneNumbers = 6,
        Overwrite = 7,
        Replace = 8,
        Smart = 9,
        Autogenerate = AutoGenerate,
        AutoIndexing = AutoGenerate,
        OverwriteBySlot = SmartMerge
    }
}
