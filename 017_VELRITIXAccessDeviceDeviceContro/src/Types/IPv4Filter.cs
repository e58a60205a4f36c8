using System;
using System.Reflection;
using System.Net;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// The IPv4Filter filter.
    /// </summary>
    public class IPv4Filter : BaseDeviceControllerType
    {
        /// <summary>
        /// The ip address.
        /// </summary>
        private string _ipAddress;

        /// <summary>
        /// The subnet mask.
        /// </summary>
        private string _subnetMask;

        /// <summary>
        /// The lpd.
        /// </summary>
        private bool? _lpd;

        /// <summary>
        /// The ftp.
        /// </summary>
        private bool? _ftp;

        /// <summary>
        /// The ipp.
        /// </summary>
        private bool? _ipp;

        /// <summary>
        /// The ipps.
        /// </summary>
        private bool? _ipps;

        /// <summary>
        /// The http.
        /// </summary>
        private bool? _http;

        /// <summary>
        /// The https.
        /// </summary>
        private bool? _https;

        /// <summary>
        /// The snmp.
        /// </summary>
        private bool? _snmp;

        /// <summary>
        /// The raw port.
        /// </summary>
        private bool? _rawPort;

        /// <summary>
        /// The thin print.
        /// </summary>
        private bool? _thinPrint;

        /// <summary>
        /// The netbeui.
        /// </summary>
        private bool? _netbeui;

        /// <summary>
        /// The km wsdl.
        /// </summary>
        private bool? _bravaLia;

        /// <summary>
        /// The km wsdl ssl.
        /// </summary>
        private bool? _bravaLiaSsl;

        /// <summary>
        /// The escl.
        /// </summary>
        private bool? _escl;

        /// <summary>
        /// The escl ssl.
        /// </summary>
        private bool? _esclSsl;

        /// <summary>
        /// The rest.
        /// </summary>
        private bool? _rest;

        /// <summary>
        /// The rest ssl.
        /// </summary>
        private bool? _restSsl;

        /// <summary>
        /// The rfb.
        /// </summary>
        private bool? _rfb;

        /// <summary>
        /// The rfb ssl.
        /// </summary>
        private bool? _rfbSsl;

        /// <summary>
        /// The enhanced rfb ssl.
        /// </summary>
        private bool? _enhancedRfbSsl;

        /// <summary>
        /// The gcp local print.
        /// </summary>
        private bool? _gcpLocalPrint;

        /// <summary>
        /// The bonjour.
        /// </summary>
        private bool? _bonjour;

        /// <summary>
        /// The xjmf.
        /// </summary>
        private bool? _xjmf;

        /// <summary>
        /// The xjmf_tls.
        /// </summary>
        private bool? _xjmfTls;

        /// <summary>
        /// The wsd.
        /// </summary>
        private bool? _wsd;

        /// <summary>
        /// The list available network.
        /// </summary>
        private List<string> _listAvailableNetwork;

        /// <summary>
        /// The is deleted and network supported.
        /// </summary>
        private bool? _isDeletedAndNetworkSupported;

        /// <summary>
        /// Gets or sets the netbeui.
        /// </summary>
        public bool? NETBEUI
        {
            get
            {
                return this._netbeui;
            }

            set
            {
                this._netbeui = value;
            }
        }

        /// <summary>
        /// Gets or sets the km wsdl.
        /// </summary>
        public bool? KM_WSDL
        {
            get
            {
                return this._bravaLia;
            }

            set
            {
                this._bravaLia = value;
            }
        }

        /// <summary>
        /// Gets or sets the km wsdl ssl.
        /// </summary>
        public bool? KM_WSDL_SSL
        {
            get
            {
                return this._bravaLiaSsl;
            }

            set
            {
                this._bravaLiaSsl = value;
            }
        }

        /// <summary>
        /// Gets or sets the escl.
        /// </summary>
        public bool? ESCL
        {
            get
            {
                return this._escl;
            }

            set
            {
                this._escl = value;
            }
        }

        /// <summary>
        /// Gets or sets the escl ssl.
        /// </summary>
        public bool? ESCL_SSL
        {
            get
            {
                return this._esclSsl;
            }

            set
            {
                this._esclSsl = value;
            }
        }

        /// <summary>
        /// Gets or sets the REST.
        /// </summary>
        public bool? REST
        {
            get
            {
                return this._rest;
            }

            set
            {
                this._rest = value;
            }
        }

        /// <summary>
        /// Gets or sets the REST ssl.
        /// </summary>
        public bool? REST_SSL
        {
            get
            {
                return this._restSsl;
            }

            set
            {
                this._restSsl = value;
            }
        }

        /// <summary>
        /// Gets or sets the rfb.
        /// </summary>
        public bool? RFB
        {
            get
            {
                return this._rfb;
            }

            set
            {
                this._rfb = value;
            }
        }

        /// <summary>
        /// Gets or sets the rfb ssl.
        /// </summary>
        public bool? RFB_SSL
        {
            get
            {
                return this._rfbSsl;
            }

            set
            {
                this._rfbSsl = value;
            }
        }

        /// <summary>
        /// Gets or sets the enhanced rfb ssl.
        /// </summary>
        public bool? ENHANCED_RFB_SSL
        {
            get
            {
                return this._enhancedRfbSsl;
            }

            set
            {
                this._enhancedRfbSsl = value;
            }
        }

        /// <summary>
        /// Gets or sets the gcp local print.
        /// </summary>
        public bool? GCP_LOCAL_PRINT
        {
            get
            {
                return this._gcpLocalPrint;
            }

            set
            {
                this._gcpLocalPrint = value;
            }
        }

        /// <summary>
        /// Gets or sets the bonjour.
        /// </summary>
        public bool? BONJOUR
        {
            get
            {
                return this._bonjour;
            }

            set
            {
                this._bonjour = value;
            }
        }

        /// <summary>
        /// Gets or sets the xjmf.
        /// </summary>
        public bool? XJMF
        {
            get
            {
                return this._xjmf;
            }

            set
            {
                this._xjmf = value;
            }
        }

        /// <summary>
        /// Gets or sets the xjmf_tls.
        /// </summary>
        public bool? XJMF_TLS
        {
            get
            {
                return this._xjmfTls;
            }

            set
            {
                this._xjmfTls = value;
            }
        }

        /// <summary>
        /// Gets or sets the wsd.
        /// </summary>
        public bool? WSD
        {
            get
            {
                return this._wsd;
            }

            set
            {
                this._wsd = value;
            }
        }

        /// <summary>
        /// Gets or sets the ip address.
        /// </summary>
        /// <value>
        /// The ip address.
        /// </value>
        public string IPAddress
        {
            get
            {
                return this._ipAddress;
            }

            set
            {
                this._ipAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the subnet mask.
        /// </summary>
        public string SubnetMask
        {
            get
            {
                return this._subnetMask;
            }

            set
            {
                this._subnetMask = value;
            }
        }

        /// <summary>
        /// Gets or sets the lpd.
        /// </summary>
        public bool? LPD
        {
            get
            {
                return this._lpd;
            }

            set
            {
                this._lpd = value;
            }
        }

        /// <summary>
        /// Gets or sets the ftp.
        /// </summary>
        public bool? FTP
        {
            get
            {
                return this._ftp;
            }

            set
            {
                this._ftp = value;
            }
        }

        /// <summary>
        /// Gets or sets the ipp.
        /// </summary>
        public bool? IPP
        {
            get
            {
                return this._ipp;
            }

            set
            {
                this._ipp = value;
            }
        }

        /// <summary>
        /// Gets or sets the ipps.
        /// </summary>
        public bool? IPPS
        {
            get
            {
                return this._ipps;
            }

            set
            {
                this._ipps = value;
            }
        }

        /// <summary>
        /// Gets or sets the http.
        /// </summary>
        public bool? HTTP
        {
            get
            {
                return this._http;
            }

            set
            {
                this._http = value;
            }
        }

        /// <summary>
        /// Gets or sets the https.
        /// </summary>
        public bool? HTTPS
        {
            get
            {
                return this._https;
            }

            set
            {
                this._https = value;
            }
        }

        /// <summary>
        /// Gets or sets the snmp.
        /// </summary>
        public bool? SNMP
        {
            get
            {
                return this._snmp;
            }

            set
            {
                this._snmp = value;
            }
        }

        /// <summary>
        /// Gets or sets the raw port.
        /// </summary>
        public bool? RAW_PORT
        {
            get
            {
                return this._rawPort;
            }

            set
            {
                this._rawPort = value;
            }
        }

        /// <summary>
        /// Gets or sets the thin print.
        /// </summary>
        public bool? THINPRINT
        {
            get
            {
                return this._thinPrint;
            }

            set
            {
                this._thinPrint = value;
            }
        }

        /// <summary>
        /// Gets or sets the list available network.
        /// </summary>
        public List<string> ListAvailableNetwork
        {
            get
            {
                return this._listAvailableNetwork;
            }
            set
            {
                this._listAvailableNetwork = value;
            }
        }

        /// <summary>
        /// Gets or sets IsDeletedAndNetworkSupported.
        /// </summary>
        public bool? IsDeletedAndNetworkSupported
        {
            get { return this._isDeletedAndNetworkSupported; }
            set { this._isDeletedAndNetworkSupported = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IPv4Filter"/> class.
        /// </summary>
        public IPv4Filter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IPv4Filter"/> class.
        /// </summary>
        /// <param name="ipAddress">The ip address.</param>
        /// <param name="subnetMask">The subnet mask.</param>
        public IPv4Filter(string ipAddress, string subnetMask)
        {
            this.IPAddress = ipAddress;
            this.SubnetMask = subnetMask;
        }

        /// <summary>
        /// Registers the protocol.
        /// </summary>
        /// <param name="protocolName">The protocol name.</param>
        /// <param name="register">The register.</param>
        public void RegisterProtocol(string protocolName, bool register)
        {
            // A null or empty name is ignored and nothing changes. Otherwise the name must match a
            // property name exactly, case included, for example "RAW_PORT" or "KM_WSDL_SSL". A
            // name that matches no property leaves the filter unchanged.
            if (!string.IsNullOrEmpty(protocolName))
            {
                // Reflection over public properties means any new bool? property becomes settable
                // through this method without further changes.
                PropertyInfo[] properties = typeof(IPv4Filter).GetTypeInfo().GetProperties();
                foreach (PropertyInfo info in properties)
                {
                    // Only nullable bool properties qualify, so IPAddress, SubnetMask and
                    // ListAvailableNetwork can never be set here. IsDeletedAndNetworkSupported is
                    // also bool?, so it can be set by passing its name.
                    if (info.PropertyType == typeof(bool?) && info.Name.Equals(protocolName))
                    {
                        // The bool is boxed and stored as a non-null bool?. After this call the
                        // flag no longer acts as a wildcard in Equals.
                        info.SetValue(this, register, null);
                    }
                }
            }
        }

        /// <summary>
        /// Overload equals.
        /// </summary>
        /// <param name="obj"> The object to compare </param>
        /// <returns> True if it is equal, false if it is not </returns>
        public override bool Equals(object obj)
        {
            // A null or non-IPv4Filter argument falls through and returns false.
            bool result = false;
            if (obj is IPv4Filter)
            {
                IPv4Filter objectToBeCompared = (IPv4Filter)obj;

                // A null property on the compared object matches any value on this one, so a
                // mostly empty filter works as a pattern. The rule is one-sided: a null on this
                // instance is not a wildcard. For example, a.Equals(b) is true when b.LPD is null
                // and a.LPD is true, but b.Equals(a) is false. ListAvailableNetwork and
                // IsDeletedAndNetworkSupported take no part in the comparison. IP address and mask
                // are compared as plain strings, so two spellings of the same address count as
                // different.
                if ((objectToBeCompared.IPAddress == null || objectToBeCompared.IPAddress == this.IPAddress)
                    && (objectToBeCompared.SubnetMask == null || objectToBeCompared.SubnetMask == this.SubnetMask)
                    && (objectToBeCompared.LPD == null || objectToBeCompared.LPD == this.LPD)
                    && (objectToBeCompared.FTP == null || objectToBeCompared.FTP == this.FTP)
                    && (objectToBeCompared.IPP == null || objectToBeCompared.IPP == this.IPP)
                    && (objectToBeCompared.IPPS == null || objectToBeCompared.IPPS == this.IPPS)
                    && (objectToBeCompared.HTTP == null || objectToBeCompared.HTTP == this.HTTP)
                    && (objectToBeCompared.HTTPS == null || objectToBeCompared.HTTPS == this.HTTPS)
                    && (objectToBeCompared.SNMP == null || objectToBeCompared.SNMP == this.SNMP)
                    && (objectToBeCompared.RAW_PORT == null || objectToBeCompared.RAW_PORT == this.RAW_PORT)
                    && (objectToBeCompared.THINPRINT == null || objectToBeCompared.THINPRINT == this.THINPRINT)
                    && (objectToBeCompared.NETBEUI == null || objectToBeCompared.NETBEUI == this.NETBEUI)
                    && (objectToBeCompared.KM_WSDL == null || objectToBeCompared.KM_WSDL == this.KM_WSDL)
                    && (objectToBeCompared.KM_WSDL_SSL == null || objectToBeCompared.KM_WSDL_SSL == this.KM_WSDL_SSL)
                    && (objectToBeCompared.ESCL == null || objectToBeCompared.ESCL == this.ESCL)
                    && (objectToBeCompared.ESCL_SSL == null || objectToBeCompared.ESCL_SSL == this.ESCL_SSL)
                    && (objectToBeCompared.REST == null || objectToBeCompared.REST == this.REST)
                    && (objectToBeCompared.REST_SSL == null || objectToBeCompared.REST_SSL == this.REST_SSL)
                    && (objectToBeCompared.RFB == null || objectToBeCompared.RFB == this.RFB)
                    && (objectToBeCompared.RFB_SSL == null || objectToBeCompared.RFB_SSL == this.RFB_SSL)
                    && (objectToBeCompared.ENHANCED_RFB_SSL == null || objectToBeCompared.ENHANCED_RFB_SSL == this.ENHANCED_RFB_SSL)
                    && (objectToBeCompared.GCP_LOCAL_PRINT == null || objectToBeCompared.GCP_LOCAL_PRINT == this.GCP_LOCAL_PRINT)
                    && (objectToBeCompared.BONJOUR == null || objectToBeCompared.BONJOUR == this.BONJOUR)
                    && (objectToBeCompared.XJMF == null || objectToBeCompared.XJMF == this.XJMF)
                    && (objectToBeCompared.XJMF_TLS == null || objectToBeCompared.XJMF_TLS == this.XJMF_TLS)
                    && (objectToBeCompared.WSD == null || objectToBeCompared.WSD == this.WSD))

                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Init method
        /// </summary>
        protected override void Init()
        {
            // These names are plain strings, so renaming a property needs the same change here.
            // IsDeletedAndNetworkSupported is not in this list.
            this.savePropertiesNames.Add("IPAddress");
            this.savePropertiesNames.Add("SubnetMask");
            this.savePropertiesNames.Add("LPD");
            this.savePropertiesNames.Add("FTP");
            this.savePropertiesNames.Add("IPP");
            this.savePropertiesNames.Add("IPPS");
            this.savePropertiesNames.Add("HTTP");
            this.savePropertiesNames.Add("HTTPS");
            this.savePropertiesNames.Add("SNMP");
            this.savePropertiesNames.Add("RAW_PORT");
            this.savePropertiesNames.Add("THINPRINT");
            this.savePropertiesNames.Add("NETBEUI");
            this.savePropertiesNames.Add("KM_WSDL");
            this.savePropertiesNames.Add("KM_WSDL_SSL");
            this.savePropertiesNames.Add("ESCL");
            // The order matches the property order used in Equals. Keep both in step when adding a
            // protocol flag.
            this.savePropertiesNames.Add("ESCL_SSL");                        
            this.savePropertiesNames.Add("REST");
            this.savePropertiesNames.Add("REST_SSL");
            this.savePropertiesNames.Add("RFB");
            this.savePropertiesNames.Add("RFB_SSL");
            this.savePropertiesNames.Add("ENHANCED_RFB_SSL");
            this.savePropertiesNames.Add("GCP_LOCAL_PRINT");
            this.savePropertiesNames.Add("BONJOUR");
            this.savePropertiesNames.Add("XJMF");
            this.savePropertiesNames.Add("XJMF_TLS");
            this.savePropertiesNames.Add("WSD");
            // ListAvailableNetwork is listed here even though Equals ignores it.
            this.savePropertiesNames.Add("ListAvailableNetwork");
        }

        /// <summary>
        /// clone method
        /// </summary>
        /// <returns>object copy</returns>
        public override object Clone()
        {
            // The cast throws InvalidCastException if the base copy is not an IPv4Filter.
            return (IPv4Filter)base.Clone();
        }
    }
}
