namespace VELRITIX.AccessDevice.DocumentBoxController.ValueObjects
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
    using DocumentBoxInformation = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;

    /// <summary>
    /// The polling box value.
    /// </summary>
    public class PollingBoxValue
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the delete setting.
        /// </summary>
        public DocumentBoxInformation.ON_OFF_TYPE DeleteSetting { get; set; }

        /// <summary>
        /// Gets or sets the over write.
        /// </summary>
        public DocumentBoxInformation.ON_OFF_TYPE OverWrite { get; set; }

        /// <summary>
        /// Polling Box Delete After Print.
        /// </summary>
        public DocumentBoxInformation.ON_OFF_TYPE BoxDeleteAfterPrint { get; set; }

        /// <summary>
        /// Polling Box Delete After Print Specified.
        /// </summary>
        public bool BoxDeleteAfterPrintSpecified { get; set; }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PollingBoxValue"/> class.
        /// </summary>
        public PollingBoxValue()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PollingBoxValue"/> class.
        /// </summary>
        /// <param name="delete_setting">
        /// The delete_setting.
        /// </param>
        /// <param name="over_write">
        /// The over_write.
        /// </param>
        /// <param name="boxDeleteAfterPrint">
        /// The boxDeleteAfterPrint.
        /// </param>
        /// <param name="boxDeleteAfterPrintSpecified">
        /// The boxDeleteAfterPrintSpecified.
        /// </param>
        public PollingBoxValue(DocumentBoxInformation.ON_OFF_TYPE delete_setting, DocumentBoxInformation.ON_OFF_TYPE over_write, DocumentBoxInformation.ON_OFF_TYPE boxDeleteAfterPrint, bool boxDeleteAfterPrintSpecified)
        {
            // The Specified flag is kept apart from the value so that an OFF setting can be told
            // from one never given; converters treat it as the only signal that
            // BoxDeleteAfterPrint carries meaning.
            this.DeleteSetting = delete_setting;
            this.OverWrite = over_write;
            this.BoxDeleteAfterPrint = boxDeleteAfterPrint;
            this.BoxDeleteAfterPrintSpecified = boxDeleteAfterPrintSpecified;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Clone polling box value.
        /// </summary>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public object Clone()
        {
            // Copies all four settings, including the Specified flag, so a clone keeps the
            // difference between an explicit OFF and an unset value.
            return new PollingBoxValue(this.DeleteSetting, this.OverWrite, this.BoxDeleteAfterPrint, this.BoxDeleteAfterPrintSpecified);
        }

        #endregion
    }
}
