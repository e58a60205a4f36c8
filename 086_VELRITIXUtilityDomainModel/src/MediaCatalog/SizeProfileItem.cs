/*
 * Defines one size profile: an id, a name, a dimension unit and X and Y dimensions, each with a
 * companion Supported string, plus nested media and engine attributes. Form binding and
 * data-contract serialization share one field name per property. Every value stays a string, so no
 * units or numbers are parsed or checked here.
 */
namespace VELRITIX.Utility.DomainModel.MediaCatalog
{
    using Microsoft.AspNetCore.Mvc;
    using System.Runtime.Serialization;
    [DataContract( Name = "sizeProfileItem")]
    public class SizeProfileItem
    {
        private string id;
        [FromForm(Name = "id")]
        [DataMember( Name = "id")]
        public string ID
            { get { return id; } set { id = value; } }
        private string profileName;
        /// <summary>
        /// The wire name differs from the property name: a form field or serialized member called
        /// profileName fills Name, so renaming either side breaks the mapping.
        /// </summary>
        [FromForm(Name = "profileName")]
        [DataMember( Name = "profileName")]
        public string Name
            { get { return profileName; } set { profileName = value; } }
        private string dimensionUnit;
        [FromForm(Name = "dimensionUnit")]
        [DataMember( Name = "dimensionUnit")]
        public string DimensionUnit
            { get { return dimensionUnit; } set { dimensionUnit = value; } }
        /// <summary>
        /// Unlike the bool? flags in MediaAttribute, the Supported companions here are strings, so
        /// they hold whatever text the sender supplied.
        /// </summary>
        private string dimensionUnitSupported;
        [FromForm(Name = "dimensionUnitSupported")]
        [DataMember( Name = "dimensionUnitSupported")]
        public string DimensionUnitSupported
            { get { return dimensionUnitSupported; } set { dimensionUnitSupported = value; } }
        private string dimensionX;
        [FromForm(Name = "dimensionX")]
        [DataMember( Name = "dimensionX")]
        public string DimensionX
            { get { return dimensionX; } set { dimensionX = value; } }
        private string dimensionXSupported;
        [FromForm(Name = "dimensionXSupported")]
        [DataMember( Name = "dimensionXSupported")]
        public string DimensionXSupported
            { get { return dimensionXSupported; } set { dimensionXSupported = value; } }
        private string dimensionY;
        [FromForm(Name = "dimensionY")]
        [DataMember( Name = "dimensionY")]
        public string DimensionY
            { get { return dimensionY; } set { dimensionY = value; } }
        private string dimensionYSupported;
        [FromForm(Name = "dimensionYSupported")]
        [DataMember( Name = "dimensionYSupported")]
        public string DimensionYSupported
            { get { return dimensionYSupported; } set { dimensionYSupported = value; } }
        /// <summary>
        /// Nested objects stay null unless they are bound or deserialized. The MediaAttribute
        /// instance carries its own ProductId, and nothing here compares it with this profile's ID.
        /// </summary>
        private MediaAttribute mediaAttribute;
        [FromForm(Name = "mediaAttribute")]
        [DataMember( Name = "mediaAttribute")]
        public MediaAttribute MediaAttribute
            { get { return mediaAttribute; } set { mediaAttribute = value; } }
        private EngineAttribute engineAttribute;
        [FromForm(Name = "engineAttribute")]
        [DataMember( Name = "engineAttribute")]
        public EngineAttribute EngineAttribute
            { get { return engineAttribute; } set { engineAttribute = value; } }
    }
}
