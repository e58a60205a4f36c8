using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.OptionalsFunctions
{
    /// <summary>
    /// An optional function (option kit or licence) of a device with its state, licence and trial data.
    /// </summary>
    [DataContract(Name = "optionalFunction")]
    public class OptionalFunction
    {
        [DataMember(Name = "type")]
        public OptionalFunctionType Type { get; set; }

        [DataMember(Name = "status")]
        public StatusType Status { get; set; }

        [DataMember(Name = "licenseType")]
        public LicenseType LicenseType { get; set; }

        /// <summary>
        /// Trial uses left; null when the device reports none.
        /// </summary>
        [DataMember(Name = "remainingCounts")]
        public int? RemainingCounts { get; set; }

        /// <summary>
        /// End of the trial; null when there is none.
        /// </summary>
        [DataMember(Name = "expirationDate")]
        public DateTime? ExpirationDate { get; set; }

        [DataMember(Name = "isKeyRequiredForActivation")]
        public bool IsKeyRequiredForActivation { get; set; }

        [DataMember(Name = "isTrialActivationSupported")]
        public bool IsTrialActivationSupported { get; set; }

        public OptionalFunction()
        {
        }

        /// <summary>
        /// Creates an entry as read from the optional functions table.
        /// </summary>
        public OptionalFunction(OptionalFunctionType type, StatusType status, LicenseType licenseType, int? remainingCounts,
            DateTime? expirationDate, bool isKeyRequiredForActivation, bool isTrialActivationSupported)
        {
            Type = type;
            Status = status;
            LicenseType = licenseType;
            RemainingCounts = remainingCounts;
            ExpirationDate = expirationDate;
            IsKeyRequiredForActivation = isKeyRequiredForActivation;
            IsTrialActivationSupported = isTrialActivationSupported;
        }
    }
}
