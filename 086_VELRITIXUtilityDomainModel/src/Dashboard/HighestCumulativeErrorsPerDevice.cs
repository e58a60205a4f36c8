#region Using Directives

using System.Runtime.Serialization;

// ReSharper disable InconsistentNaming

#endregion

namespace VELRITIX.Utility.DomainModel.Dashboard
{
    /// <summary>
    /// Entry with device id, model name, serial number and total error counts
    /// </summary>
    [DataContract(Name = "highestCumulativeErrorsPerDevice")]
    public sealed class HighestCumulativeErrorsPerDevice
    {
        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        /// <value>
        /// The device id
        /// </value>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the model name.
        /// </summary>
        /// <value>
        /// The model name
        /// </value>
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the total count.
        /// </summary>
        /// <value>
        /// The total count
        /// </value>
        [DataMember(Name = "totalCumulativeErrors")]
        public int TotalCumulativeErrors { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Used for logging; the field order here differs from the declaration order of the
            // properties.
            return $"DeviceId={DeviceId}, ModelName={ModelName}, SerialNumber={SerialNumber}, TotalCumulativeErrors={TotalCumulativeErrors}";
        }
    }
}
