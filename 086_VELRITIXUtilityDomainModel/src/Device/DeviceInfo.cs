namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Represents a DeviceInfo entity.
    /// </summary>
    public class DeviceInfo
    {
        #region Private Fields

        /// <summary>
        /// Device model name.
        /// </summary>
        private string modelName;

        /// <summary>
        /// Device base model name.
        /// </summary>
        private string baseModelName;

        /// <summary>
        /// Device fax system firmware version.
        /// </summary>
        private string faxSystemFirmware;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the field 'ModelName'.
        /// </summary>
        public string ModelName { get => modelName; set => modelName = value; }

        /// <summary>
        /// Gets or sets the field 'BaseModelName'.
        /// </summary>
        public string BaseModelName { get => baseModelName; set => baseModelName = value; }

        /// <summary>
        /// Gets or sets the field 'FaxSystemFirmware'.
        /// </summary>
        public string FaxSystemFirmware { get => faxSystemFirmware; set => faxSystemFirmware = value; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the model name.
        /// </summary>
        /// <returns>Model name</returns>
        public string GetModelName()
        {
            // Prefers BaseModelName and falls back to ModelName only when BaseModelName is null.
            // An empty BaseModelName is not null, so it is returned as it is. The result is null
            // when both names are null.
            return this.BaseModelName ?? this.ModelName;
        }

        #endregion
    }
}
