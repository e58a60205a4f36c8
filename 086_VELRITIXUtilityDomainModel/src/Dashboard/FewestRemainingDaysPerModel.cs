#region Using Directives

using System.Runtime.Serialization;
// ReSharper disable InconsistentNaming

#endregion

namespace VELRITIX.Utility.DomainModel.Dashboard
{
    /// <summary>
    /// Entry with device id, model name, toner container name and remaining days left of toner.
    /// </summary>
    [DataContract(Name = "fewestRemainingDaysPerModel")]
    public sealed class FewestRemainingDaysPerModel
    {
        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        /// <value>
        /// The device id.
        /// </value>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        [DataMember(Name = "serialNumber")]
        public string SerialNumber{ get; set; }

        /// <summary>
        /// Gets or sets the model name.
        /// </summary>
        /// <value>
        /// The model name.
        /// </value>
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        /// <summary>
        /// Gets or sets the toner container name.
        /// </summary>
        /// <value>
        /// The name of the toner container.
        /// </value>
        [DataMember(Name = "tonerContainerName")]
        public string TonerContainerName { get; set; }

        /// <summary>
        /// Gets or sets the expected remaining days.
        /// </summary>
        /// <value>
        /// The expected remaining days.
        /// </value>
        [DataMember(Name = "expectedRemainingDays")]
        public int ExpectedRemainingDays { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Split over two interpolated strings joined by +. The first part ends in ", " so the
            // fields stay separated.
            return $"DeviceId={DeviceId}, SerialNumber={SerialNumber}, " +
                   $"ModelName={ModelName}, TonerContainerName={TonerContainerName}, ExpectedRemainingDays={ExpectedRemainingDays}";
        }
    }
}
