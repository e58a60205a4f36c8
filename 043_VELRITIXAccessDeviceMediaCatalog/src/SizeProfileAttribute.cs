namespace VELRITIX.AccessDevice.MediaCatalog
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;

    /// <summary>
    /// The class is used to store size profile data in structure object.
    /// </summary>
    public class SizeProfileAttribute
    {
        #region Generated code

        /// <summary>
        /// Size_list is written to the XML under the attribute name "Size_list", which
        /// MediaCatalogConstants.SizeProfileName holds.
        /// </summary>
        private string size_listField;

        /// <summary>
        /// Dimension_x and Dimension_y are interpreted in whatever unit Dimension_unit holds, and
        /// nothing here converts them when the unit changes.
        /// </summary>
        private double dimension_xField;

        private bool dimension_xSupported;

        private double dimension_yField;

        private bool dimension_ySupported;

        private MEDIA_PROFILE_DIMENSION_UNIT_TYPE dimension_unitField;

        private bool dimension_unitSupported;

        /// <summary>
        /// This ID is separate from SizeProfileObj.SizeProfileId; only the latter is written and
        /// read by Serialize and Deserialize, so this one stays null after Deserialize.
        /// </summary>
        private string sizeProfileIdField;

        /// <summary>
        /// Gets or sets size_list
        /// </summary>
        public string Size_list
        {
            get
            {
                return this.size_listField;
            }

            set
            {
                this.size_listField = value;
            }
        }

        /// <summary>
        /// Gets or sets dimension_x - The width of this Attribute in the unit given by Dimension_unit.
        /// </summary>
        public double Dimension_x
        {
            get
            {
                return this.dimension_xField;
            }

            set
            {
                this.dimension_xField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports Dimension_x
        /// </summary>
        public bool Dimension_xSupported
        {
            get
            {
                return this.dimension_xSupported;
            }

            set
            {
                this.dimension_xSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets dimension_y - The height of this Attribute in the unit given by Dimension_unit.
        /// </summary>
        public double Dimension_y
        {
            get
            {
                return this.dimension_yField;
            }

            set
            {
                this.dimension_yField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports Dimension_y
        /// </summary>
        public bool Dimension_ySupported
        {
            get
            {
                return this.dimension_ySupported;
            }

            set
            {
                this.dimension_ySupported = value;
            }
        }

        /// <summary>
        /// Gets or sets dimension unit - The unit of Dimension_x and Dimension_y.
        /// </summary>
        public MEDIA_PROFILE_DIMENSION_UNIT_TYPE Dimension_unit
        {
            get
            {
                return this.dimension_unitField;
            }

            set
            {
                this.dimension_unitField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MediaCatalog supports Dimension_unit
        /// </summary>
        public bool Dimension_unitSupported
        {
            get
            {
                return this.dimension_unitSupported;
            }

            set
            {
                this.dimension_unitSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets SizeProfileId
        /// Identification number.
        /// </summary>
        public string SizeProfileId
        {
            get
            {
                return this.sizeProfileIdField;
            }

            set
            {
                this.sizeProfileIdField = value;
            }
        }
        #endregion
    }
}
