/*
 * Pairs a device identifier with a slot name, both plain strings with no validation and no
 * serialization attributes.
 */
namespace VELRITIX.Utility.DomainModel.SCEPCertificates
{
    public class CertificateSlot
    {
        private string deviceId;
        /// <summary>
        /// The slot is kept as a string, so any numbering or naming format is left to callers.
        /// </summary>
        private string slot;

        public string DeviceId
        {
            get
            {
                return this.deviceId;
            }
            set
            {
                this.deviceId = value;
            }
        }

        public string Slot
        {
            get
            {
                return this.slot;
            }
            set
            {
                this.slot = value;
            }
        }
    }
}
