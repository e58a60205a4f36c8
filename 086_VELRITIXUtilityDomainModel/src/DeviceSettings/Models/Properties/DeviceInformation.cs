namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    /// <summary>
    /// Contains customer information about target device.
    /// </summary>
    public class DeviceInformation
    {
        /// <summary>
        /// Backing field for property <see cref="DeviceId"/>.
        /// </summary>
        private string deviceId;

        /// <summary>
        /// Backing field for property <see cref="ModelName"/>.
        /// </summary>
        private string modelName;

        /// <summary>
        /// Backing field for property <see cref="FaxFirmware1"/>.
        /// </summary>
        private string faxFirmware1;

        /// <summary>
        /// Backing field for property <see cref="FaxFirmware2"/>.
        /// </summary>
        private string faxFirmware2;

        /// <summary>
        /// Backing field for property <see cref="ColorFirmware1"/>.
        /// </summary>
        private string colorFirmware1;

        /// <summary>
        /// Backing field for property <see cref="ColorFirmware2"/>.
        /// </summary>
        private string colorFirmware2;

        /// <summary>
        /// Backing field for property <see cref="IsScanExtensionActivated"/>.
        /// </summary>
        private bool isScanExtensionActivated;

        /// <summary>
        /// Backing field for property <see cref="IsPdfSearchable"/>.
        /// </summary>
        private bool isPdfSearchable;

        /// <summary>
        /// Backing field for property <see cref="IsWifiConnected"/>.
        /// </summary>
        private bool isWifiConnected;

        /// <summary>
        /// Backing field for property <see cref="IsFaxSupported"/>.
        /// </summary>
        private bool isFaxSupported;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceInformation"/> class.
        /// </summary>
        /// <param name="deviceId">Target device ID.</param>
        /// <param name="modelName">Target device model name.</param>
        /// <param name="faxFirmware1">Fax firmware information.</param>
        /// <param name="faxFirmware2">Fax firmware information.</param>
        /// <param name="colorFirmware1">Color firmware information.</param>
        /// <param name="colorFirmware2">Color firmware information.</param>
        /// <param name="isScanExtensionActivated">Defines, whether scan extensions is activated.</param>
        /// <param name="isPdfSearchable">Defines, whether extension pdfSearchable is activated.</param>
        /// <param name="isWifiConnected">Defines, whether extension wifiEasySetup is available.</param>
        /// <param name="isFaxSupported">Defines, whether fax supported.</param>
        public DeviceInformation(string deviceId, string modelName, string faxFirmware1, string faxFirmware2, string colorFirmware1, string colorFirmware2, bool isScanExtensionActivated, bool isPdfSearchable, bool isWifiConnected, bool isFaxSupported = false)
        {
            this.DeviceId = deviceId;
            this.ModelName = modelName;
            this.FaxFirmware1 = faxFirmware1;
            this.FaxFirmware2 = faxFirmware2;
            this.ColorFirmware1 = colorFirmware1;
            this.ColorFirmware2 = colorFirmware2;
            this.IsScanExtensionActivated = isScanExtensionActivated;
            this.IsPdfSearchable = isPdfSearchable;
            this.IsWifiConnected = isWifiConnected;
            this.IsFaxSupported = isFaxSupported;
        }

        /// <summary>
        /// Gets target device ID.
        /// </summary>
        public string DeviceId
        {
            get { return this.deviceId; }

            private set { this.deviceId = value; }
        }

        /// <summary>
        /// Gets target device model name.
        /// </summary>
        public string ModelName
        {
            get { return this.modelName; }

            private set { this.modelName = value; }
        }

        /// <summary>
        /// Gets fax firmware information.
        /// </summary>
        public string FaxFirmware1
        {
            get { return this.faxFirmware1; }

            private set { this.faxFirmware1 = value; }
        }

        /// <summary>
        /// Gets fax firmware information.
        /// </summary>
        public string FaxFirmware2
        {
            get { return this.faxFirmware2; }

            private set { this.faxFirmware2 = value; }
        }

        /// <summary>
        /// Gets color firmware information.
        /// </summary>
        public string ColorFirmware1
        {
            get { return this.colorFirmware1; }

            private set { this.colorFirmware1 = value; }
        }

        /// <summary>
        /// Gets color firmware information.
        /// </summary>
        public string ColorFirmware2
        {
            get { return this.colorFirmware2; }

            private set { this.colorFirmware2 = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether scan extensions is activated.
        /// </summary>
        public bool IsScanExtensionActivated
        {
            get { return this.isScanExtensionActivated; }

            private set { this.isScanExtensionActivated = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether extension pdfSearchable.
        /// </summary>
        public bool IsPdfSearchable
        {
            get { return this.isPdfSearchable; }

            private set { this.isPdfSearchable = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether extension wifiEasySetup is available.
        /// </summary>
        public bool IsWifiConnected
        {
            get { return this.isWifiConnected; }

            private set { this.isWifiConnected = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether whether fax supported.
        /// </summary>
        public bool IsFaxSupported
        {
            get { return this.isFaxSupported; }

            private set { this.isFaxSupported = value; }
        }

        /// <summary>
        /// Validates fax firmware information.
        /// </summary>
        /// <returns>Returns TRUE in case of firmware is presented</returns>
        public bool HasFaxFirmware()
        {
            // Either of the two slots is enough: fax firmware counts as present if at least one is
            // non-empty.
            return !string.IsNullOrEmpty(this.FaxFirmware1) || !string.IsNullOrEmpty(this.FaxFirmware2);
        }

        /// <summary>
        /// Validates color firmware information.
        /// </summary>
        /// <returns>Returns TRUE in case of firmware is presented</returns>
        public bool HasColorFirmware()
        {
            // Same rule as fax: one non-empty colour firmware value is enough.
            return !string.IsNullOrEmpty(this.ColorFirmware1) || !string.IsNullOrEmpty(this.ColorFirmware2);
        }
    }
}
