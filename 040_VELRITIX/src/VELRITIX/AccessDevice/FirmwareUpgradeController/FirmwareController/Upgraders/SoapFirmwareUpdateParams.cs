/*
 * Holds where a firmware image is fetched from for the start-update request: a host name or
 * IPv4/IPv6 address, a port, a path and a master file name. Every constructor is private, so
 * instances come only from Create.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    public sealed class SoapFirmwareUpdateParams
    {
        private string _sHostName;
        private string _sAddressIpv4;
        private string _sAddressIpv6;
        private int _iPort;
        private string _sPath;
        private string _sMasterFileName;

        public string HostName
        {
            get { return _sHostName; }
            set { _sHostName = value; }
        }

        public string Ipv4Address
        {
            get { return _sAddressIpv4; }
            set { _sAddressIpv4 = value; }
        }

        public string Ipv6Address
        {
            get { return _sAddressIpv6; }
            set { _sAddressIpv6 = value; }
        }

        public int PortNumber
        {
            get { return _iPort; }
            set { _iPort = value; }
        }

        public string Path
        {
            get { return _sPath; }
            set { _sPath = value; }
        }

        public string MasterFileName
        {
            get { return _sMasterFileName; }
            set { _sMasterFileName = value; }
        }

        /// <summary>
        /// Chains through the four-argument constructor to the six-argument one, which sets every
        /// string to string.Empty and PortNumber to 0. Properties that are never set are therefore
        /// empty rather than null.
        /// </summary>
        private SoapFirmwareUpdateParams()
            : this(string.Empty, 0, string.Empty, string.Empty)
        {
        }

        private SoapFirmwareUpdateParams(string ipv4, int portNumber, string path, string masterFileName)
            : this(string.Empty, string.Empty, string.Empty, 0, string.Empty, string.Empty)
        {
        }

        private SoapFirmwareUpdateParams(string hostName, string ipv4, string ipv6, int portNumber, string path,
            string masterFileName)
        {
            HostName = hostName;
            Ipv4Address = ipv4;
            Ipv6Address = ipv6;
            PortNumber = portNumber;
            Path = path;
            MasterFileName = masterFileName;
        }

        /// <summary>
        /// The object initializer runs after the constructor chain and overwrites four of its
        /// defaults. HostName and Ipv6Address keep string.Empty, so a start-update request built
        /// from this object has no host name or IPv6 entry. No argument is validated.
        /// </summary>
        public static SoapFirmwareUpdateParams Create(string ipv4, int portNumber, string path, string masterFileName)
        {
            return new SoapFirmwareUpdateParams()
            {
                Ipv4Address = ipv4,
                PortNumber = portNumber,
                Path = path,
                MasterFileName = masterFileName
            };
        }

        /// <summary>
        /// Null properties print as the word null, while empty ones print nothing. For example,
        /// Create(null, 21, "fw", "m.bin") gives " HostName: ; Ipv4Address: null; Ipv6Address: ;
        /// PortNumber: 21; Path: fw; MasterFileName: m.bin;".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sbResultString = new System.Text.StringBuilder();

            sbResultString.AppendFormat(" HostName: {0};", HostName ?? "null");
            sbResultString.AppendFormat(" Ipv4Address: {0};", Ipv4Address ?? "null");
            sbResultString.AppendFormat(" Ipv6Address: {0};", Ipv6Address ?? "null");
            sbResultString.AppendFormat(" PortNumber: {0};", PortNumber);
            sbResultString.AppendFormat(" Path: {0};", Path ?? "null");
            sbResultString.AppendFormat(" MasterFileName: {0};", MasterFileName ?? "null");

            return sbResultString.ToString();
        }
    }
}
