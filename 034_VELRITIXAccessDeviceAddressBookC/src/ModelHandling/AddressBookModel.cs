/*
 * Describes one device's address-book limits and capabilities as a data contract serialized under
 * the name "AddressBookConstraints": count limits, feature flags, the device generation and nested
 * personal, group and BRAVALIA sub-models. Member names on the wire come from each DataMember
 * Name, so renaming a C# property keeps the stored format unchanged, while changing a Name string
 * breaks existing data.
 */
using System.Runtime.Serialization;

namespace VELRITIX.AccessDevice.AddressBookController.ModelHandling
{
    [DataContract(Name = "AddressBookConstraints")]
    public class AddressBookModel
    {
        /// <summary>
        /// Unknown = 0 is what a new instance holds, and what data with no deviceGeneration yields.
        /// SecurityOp branches on WC1 and GDI2.
        /// </summary>
        public enum DeviceGenerations
        {
            Unknown = 0,
            SF,
            WC1,
            WC2,
            WC3,
            GDI2,
            GDI3,
            // Member the first-commit tests name.
            AccurioProDcEX
        }

        /// <summary>
        /// BravaliaModel is left null here. DataContractSerializer does not run this constructor, so
        /// deserialized instances have the sub-models only if the data contains them.
        /// </summary>
        public AddressBookModel()
        {
            PersonalModel = new PersonalModel();
            GroupModel = new GroupModel();
        }

        [DataMember(Name = "maxPersons")]
        public int MaxPersons { get; set; }

        [DataMember(Name = "maxGroups")]
        public int MaxGroups { get; set; }

        [DataMember(Name = "maxPersonsInGroup")]
        public int MaxPersonsInGroup { get; set; }

        [DataMember(Name = "maxOneTouchKeys")]
        public int MaxOneTouchKeys { get; set; }

        [DataMember(Name = "supportSubname")]
        public bool SupportSubname { get; set; }

        /// <summary>
        /// Excluded from serialization, so after a round trip it is null until code sets it again.
        /// </summary>
        [IgnoreDataMember]
        public string BasedModelName { get; set; }

        [DataMember(Name = "deviceGeneration")]
        public DeviceGenerations DeviceGeneration { get; set; }

        [DataMember(Name = "personalModel")]
        public PersonalModel PersonalModel { get; set; }

        [DataMember(Name = "groupModel")]
        public GroupModel GroupModel { get; set; }

        [DataMember(Name = "bravaliaModel")]
        public BRAVALIAModel BravaliaModel { get; set; }

        [DataMember(Name = "isFaxSupported")]
        public bool IsFaxSupported { get; set; }

        [DataMember(Name = "isFaxEncryptionKeySupported")]
        public bool IsFaxEncryptionKeySupported { get; set; }

        [DataMember(Name = "isKeisyouSupported")]
        public bool IsKeisyouSupported { get; set; }
    }
}
