using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// The device media input.
    /// </summary>
    [DataContract(Name = "deviceMediaInput")]
    public class DeviceMediaInput
    {
        /// <summary>
        /// Members carry DataMember with an explicit Name, so the wire names stay fixed even if a
        /// property or field is renamed. Without an Order, DataContractSerializer writes them in
        /// alphabetical order of those names, not in declaration order.
        /// </summary>
        private string type;
        private string size;
        /// <summary>
        /// Level and capacity are nullable, so a tray that reports no value stays null instead of
        /// reading as zero. A null member is written as nil unless EmitDefaultValue is set to
        /// false.
        /// </summary>
        private int? level;
        private int? capacity;
        /// <summary>
        /// The backing fields are named differently from their properties; only the DataMember
        /// names ("mediaName", "mediaCategory") define the contract.
        /// </summary>
        private string name;
        private string category;

        /// <summary>
        /// Gets or sets the media name.
        /// </summary>
        /// <value>
        /// The media name.
        /// </value>
        [DataMember(Name = "mediaName")]
        public string MediaName
        {
            // These setters store the value exactly as given, with no trimming or range check. An
            // empty string, a null or a negative level passes through unchanged.
            set
            {
                this.name = value;
            }

            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Gets or sets the media category.
        /// </summary>
        /// <value>
        /// The media category.
        /// </value>
        [DataMember(Name = "mediaCategory")]
        public string MediaCategory
        {
            set
            {
                this.category = value;
            }

            get
            {
                return this.category;
            }
        }

        /// <summary>
        /// Gets or sets the media size.
        /// </summary>
        /// <value>
        /// The media size.
        /// </value>
        [DataMember(Name = "mediaSize")]
        public string MediaSize
        {
            set
            {
                this.size = value;
            }

            get
            {
                return this.size;
            }
        }

        /// <summary>
        /// Gets or sets the media type.
        /// </summary>
        /// <value>
        /// The media type.
        /// </value>
        [DataMember(Name = "mediaType")]
        public string MediaType
        {
            set
            {
                this.type = value;
            }

            get
            {
                return this.type;
            }
        }

        /// <summary>
        /// Gets or sets the media capacity.
        /// </summary>
        /// <value>
        /// The media capacity.
        /// </value>
        [DataMember(Name = "mediaCapacity")]
        public int? MediaCapacity
        {
            // Nothing here ties capacity to level. A level above capacity, or a level with a null
            // capacity, is accepted as is.
            set
            {
                this.capacity = value;
            }

            get
            {
                return this.capacity;
            }
        }

        /// <summary>
        /// Gets or sets the media level.
        /// </summary>
        /// <value>
        /// The media level.
        /// </value>
        [DataMember(Name = "mediaLevel")]
        public int? MediaLevel
        {
            set
            {
                this.level = value;
            }

            get
            {
                return this.level;
            }
        }
    }
}
