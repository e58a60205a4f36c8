namespace VELRITIX.AccessDevice.DeviceController.Types
{
    using System.Collections.Generic;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

    /// <summary>
    /// IPv6 Stateless address class
    /// </summary>
    public class IPv6StatelessAddress : BaseDeviceControllerType
    {
        /// <summary>
        /// The IPv6Address
        /// </summary>
        private List<IPV6_ADDRESS_TYPE> _ipv6StatelessAddress;

        /// <summary>
        /// The prefix
        /// </summary>
        private List<int> _ipv6StatelessPrefixLength;

        /// <summary>
        /// Gets or sets Ipv6Address
        /// </summary>
        public List<IPV6_ADDRESS_TYPE> Ipv6StatelessAddress
        {
            get
            {
                return this._ipv6StatelessAddress;
            }

            set
            {
                this._ipv6StatelessAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets Ipv6PrefixLength
        /// </summary>
        public List<int> Ipv6StatelessPrefixLength
        {
            get
            {
                return this._ipv6StatelessPrefixLength;
            }

            set
            {
                this._ipv6StatelessPrefixLength = value;
            }
        }

        /// <summary>
        /// Init method
        /// </summary>
        protected override void Init()
        {
            // Init starts both lists empty rather than null, so callers can add to them without a
            // null check.
            this.Ipv6StatelessAddress = new List<IPV6_ADDRESS_TYPE>();
            // Nothing here ties this list's length to the address list. Any pairing of prefix
            // lengths with addresses by index must be kept by whoever fills them.
            this.Ipv6StatelessPrefixLength = new List<int>();
        }
    }
}
