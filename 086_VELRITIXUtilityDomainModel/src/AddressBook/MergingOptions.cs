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
        
        AutoGenerate
    }
}
