namespace VELRITIX.AccessDevice.MediaCatalog
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;

    /// <summary>
    /// The class is used to store MediaAttribute data in structure object.
    /// </summary>
    public class MediaAttribute
    {
        #region Generated code

        /// <summary>
        /// The 12-character length for the name is not checked here, so longer strings are stored
        /// as they are.
        /// </summary>
        private string nameField;

        /// <summary>
        /// Paper_size carries a Specified flag, not a Supported flag like the other members; when
        /// the flag is false the enum still holds its default value, which has to be ignored.
        /// </summary>
        private MEDIA_PROFILE_PAPER_SIZE_TYPE paper_sizeField;

        private bool paper_sizeFieldSpecified;

        private MEDIA_PROFILE_GRAIN_DIRECTION_TYPE grain_directionField;

        private bool grain_directionSupported;

        private string product_idField;

        private MEDIA_PROFILE_FEED_DIRECTION_TYPE feed_directionField;

        private bool feed_directionSupported;

        /// <summary>
        /// Gets or sets name - On the printer model or printing product package,
        /// The paper name is displayed as a 12 character key word.
        /// </summary>
        public string Name
        {
            get
            {
                return this.nameField;
            }

            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// Gets or sets a paper size.If no value set to this property,it denotes printing on a CUT paper.
        /// </summary>
        public MEDIA_PROFILE_PAPER_SIZE_TYPE Paper_size
        {
            get
            {
                return this.paper_sizeField;
            }

            set
            {
                this.paper_sizeField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Paper_size is specified.
        /// </summary>
        public bool Paper_sizeSpecified
        {
            get
            {
                return this.paper_sizeFieldSpecified;
            }

            set
            {
                this.paper_sizeFieldSpecified = value;
            }
        }

        /// <summary>
        /// Gets or sets grain_direction - Sets the grain direction of the paper.
        /// </summary>
        public MEDIA_PROFILE_GRAIN_DIRECTION_TYPE Grain_direction
        {
            get
            {
                return this.grain_directionField;
            }

            set
            {
                this.grain_directionField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.grain_direction
        /// </summary>
        public bool Grain_directionSupported
        {
            get
            {
                return this.grain_directionSupported;
            }

            set
            {
                this.grain_directionSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the Product's id.
        /// </summary>
        public string Product_id
        {
            get
            {
                return this.product_idField;
            }

            set
            {
                this.product_idField = value;
            }
        }

        /// <summary>
        /// Gets or sets the paper's feed_direction as "Long Edge First" or "Short Edge First".
        /// </summary>
        public MEDIA_PROFILE_FEED_DIRECTION_TYPE Feed_direction
        {
            get
            {
                return this.feed_directionField;
            }

            set
            {
                this.feed_directionField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports MediaCatalog.Feed_direction
        /// </summary>
        public bool Feed_directionSupported
        {
            get
            {
                return this.feed_directionSupported;
            }

            set
            {
                this.feed_directionSupported = value;
            }
        }
        #endregion
    }
}
