using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    ///  Device model class
    /// </summary>
    [DataContract(Name = "deviceModel")]
    public class DeviceModel
    {
        /// <summary>
        /// The field names differ from the property names in several places: connectionType backs
        /// ConnParams, deviceStatus backs Status, isRegistered backs RegistrationStatus, and
        /// isConnectedLocalDeviceAgent backs IsConnectedViaLocalDeviceAgent. The serialized names
        /// come only from the DataMember attributes.
        /// </summary>
        private string baseModelName;
        private string brandName;
        private DeviceConnectionParams connectionType;
        private DeviceStatus deviceStatus;
        private string description;
        private string equipmentId;
        private string hostName;
        private string ipAddress;
        /// <summary>
        /// Non-nullable bools and ints default to false and 0. When a member is absent from a
        /// message, or ignored, it reads back as false or 0, which cannot be told apart from a real
        /// false or 0.
        /// </summary>
        private bool isAthenticated;
        private bool isFaxSupported;
        private bool isHyPasSupported;
        private bool isOfSupported;
        private string location;
        private string macAddress;
        private string modelName;
        private string oemBrandName;
        private int? printSpeed;
        private string serialNumber;
        private string serverUrl;
        private string sortableIpAddress;
        private string subnetMask;
        private bool isOptionalHddInstalled;
        private bool isHddSsdSupported;
        private bool isPdfSearchable;
        private bool isColorSupported;
        private bool isDuplexSupported;
        private bool isLocationWritable;
        private bool isAssetNumberWritable;
        private bool? isRegistered;
        private string deviceId;
        private string timeZone;
        private bool isScanExtensionActivated;
        private AuthenticateMode authenticationMode;
        private int documentBoxMaxQuota;
        private DeviceAgentVersionSupport deviceAgentVersionSupport;
        private bool isConnectedLocalDeviceAgent;
        private bool isWifiConnected;
        private bool isDualContainerSupported;
        /// <summary>
        /// Firmware and ConnParams are serialized references. Either one may be null after
        /// construction or deserialization, because no code here creates them.
        /// </summary>
        private DeviceFirmware firmware;

        /// <summary>
        ///  Device id of Device
        /// </summary>
        /// <value> The id of the device. </value>
        [Required]
        [DataMember(Name = "deviceId")]
        public string DeviceId
        {
            // [Required] is a DataAnnotations rule and is checked only by a validator.
            // DataContract serialization does not enforce it, so DeviceId can still be null or
            // empty here.
            get
            {
                return this.deviceId;
            }
            set
            {
                this.deviceId = value;
            }
        }

        /// <summary>
        ///  Serial number of the device
        /// </summary>
        /// <value> The serial number. </value>
        [DataMember(Name = "serialNumber")]
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            set
            {
                this.serialNumber = value;
            }
        }

        /// <summary>
        /// Status of device
        /// </summary>
        /// <value> The status. </value>
        [DataMember(Name = "status")]
        public DeviceStatus Status
        {
            // Status is a DeviceStatus enum. DataContractSerializer writes enum members by name,
            // so renaming an enum member changes the messages.
            get
            {
                return this.deviceStatus;
            }
            set
            {
                this.deviceStatus = value;
            }
        }

        /// <summary>
        /// Model name of the device
        /// </summary>
        /// <value> The name of the model. </value>
        [DataMember(Name = "modelName")]
        public string ModelName
        {
            get
            {
                return this.modelName;
            }
            set
            {
                this.modelName = value;
            }
        }

        /// <summary>
        /// Base model name of the device
        /// </summary>
        /// <value> The name of the base model. </value>
        [DataMember(Name = "baseModelName")]
        public string BaseModelName
        {
            get
            {
                return this.baseModelName;
            }
            set
            {
                this.baseModelName = value;
            }
        }

        /// <summary>
        /// IP address of the device from TCP/IP layer.
        /// </summary>
        /// <value> The ip address. </value>
        [DataMember(Name = "ipAddress")]
        public string IpAddress
        {
            // IpAddress is a free string with no format check. SortableIpAddress is set separately
            // and is never derived from IpAddress in this class.
            get
            {
                return this.ipAddress;
            }
            set
            {
                this.ipAddress = value;
            }
        }

        /// <summary>
        /// Host name of the device.
        /// </summary>
        /// <value> The name of the host. </value>
        [DataMember(Name = "hostName")]
        public string HostName
        {
            get
            {
                return this.hostName;
            }
            set
            {
                this.hostName = value;
            }
        }

        /// <summary>
        /// Subnet mask of the device from TCP/IP layer.
        /// </summary>
        /// <value> The subnet mask. </value>
        [DataMember(Name = "subnetMask")]
        public string SubnetMask
        {
            get
            {
                return this.subnetMask;
            }
            set
            {
                this.subnetMask = value;
            }
        }

        /// <summary>
        /// MAC address of the device.
        /// </summary>
        /// <value> The macaddress. </value>
        [DataMember(Name = "macAddress")]
        public string MACAddress
        {
            get
            {
                return this.macAddress;
            }
            set
            {
                this.macAddress = value;
            }
        }

        /// <summary>
        ///  Device specific description.
        /// </summary>
        /// <value> The description. </value>
        [DataMember(Name = "description")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Brand Name.
        /// </summary>
        /// <value> The name of the brand. </value>
        [DataMember(Name = "brandName")]
        public string BrandName
        {
            get
            {
                return this.brandName;
            }
            set
            {
                this.brandName = value;
            }
        }

        /// <summary>
        ///  Oem Brand name.
        /// </summary>
        /// <value> The name of the OEM brand. </value>
        [DataMember(Name = "oemBrandName")]
        public string OemBrandName
        {
            get
            {
                return this.oemBrandName;
            }
            set
            {
                this.oemBrandName = value;
            }
        }

        /// <summary>
        /// Location of device.
        /// </summary>
        /// <value> The location. </value>
        [DataMember(Name = "location")]
        public string Location
        {
            get
            {
                return this.location;
            }
            set
            {
                this.location = value;
            }
        }

        /// <summary>
        /// Print speed of device.
        /// </summary>
        /// <value> The print speed. </value>
        [DataMember(Name = "printSpeed")]
        public int? PrintSpeed
        {
            get
            {
                return this.printSpeed;
            }
            set
            {
                this.printSpeed = value;
            }
        }

        /// <summary>
        /// This property is for client side to sort based on IP address.
        /// </summary>
        /// <value> The sortable ip address. </value>
        [DataMember(Name = "sortableIpAddress")]
        public string SortableIpAddress
        {
            // SortableIpAddress must be set by the caller. Changing IpAddress does not update it.
            get
            {
                return this.sortableIpAddress;
            }
            set
            {
                this.sortableIpAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the equipment identifier.
        /// </summary>
        /// <value>
        /// The equipment identifier.
        /// </value>
        [DataMember(Name = "equipmentId")]
        public string EquipmentId
        {
            get
            {
                return this.equipmentId;
            }
            set
            {
                this.equipmentId = value;
            }
        }

        /// <summary>
        /// Gets or sets the registration status.
        /// </summary>
        /// <value>
        /// The registration status.
        /// </value>
        [IgnoreDataMember]
        public bool? RegistrationStatus
        {
            // RegistrationStatus is nullable, which keeps "unknown" apart from false. It is not
            // serialized, so receivers always see null.
            get
            {
                return this.isRegistered;
            }
            set
            {
                this.isRegistered = value;
            }
        }

        /// <summary>
        /// Gets or sets the server URL.
        /// </summary>
        /// <value>
        /// The server URL.
        /// </value>
        [IgnoreDataMember]
        public string ServerUrl
        {
            // ServerUrl is IgnoreDataMember and is never written into messages.
            get
            {
                return this.serverUrl;
            }
            set
            {
                this.serverUrl = value;
            }
        }

        /// <summary>
        /// Conn Params
        /// </summary>
        /// <value> The connection parameters. </value>
        [DataMember(Name = "connParams")]
        public DeviceConnectionParams ConnParams
        {
            // The wire name "connParams" differs from the field name connectionType. ToString
            // prints this object's own ToString output with no label.
            get
            {
                return this.connectionType;
            }
            set
            {
                this.connectionType = value;
            }
        }

        /// <summary>
        /// Firmware
        /// </summary>
        /// <value> The firmware. </value>
        [DataMember(Name = "firmware")]
        public DeviceFirmware Firmware
        {
            get { return this.firmware; }
            set { this.firmware = value; }
        }

        /// <summary>
        /// Gets or sets the is athenticated.
        /// </summary>
        /// <value> The is athenticated. </value>
        [DataMember(Name = "isAthenticated")]
        public bool IsAthenticated
        {
            // The wire name "isAthenticated" must match what peers expect. Changing the spelling
            // in the DataMember name changes the contract.
            get
            {
                return this.isAthenticated;
            }
            set
            {
                this.isAthenticated = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is of supported.
        /// </summary>
        /// <value>
        /// <c> true </c> if this instance is of supported; otherwise, <c> false </c>.
        /// </value>
        [DataMember(Name = "isOfSupported")]
        public bool IsOfSupported
        {
            get
            {
                return this.isOfSupported;
            }
            set
            {
                this.isOfSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is HyPas supported.
        /// </summary>
        /// <value>
        /// <c> true </c> if this instance is HyPas supported; otherwise, <c> false </c>.
        /// </value>
        [DataMember(Name = "isHyPasSupported")]
        public bool IsHyPasSupported
        {
            get
            {
                return this.isHyPasSupported;
            }
            set
            {
                this.isHyPasSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is hdd SSD supported.
        /// </summary>
        /// <value>
        /// <c> true </c> if this instance is hdd SSD supported; otherwise, <c> false </c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsHddSsdSupported
        {
            // From here on, the capability flags are IgnoreDataMember. After a round trip through
            // a message they all read false.
            get
            {
                return this.isHddSsdSupported;
            }
            set
            {
                this.isHddSsdSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is fax supported.
        /// </summary>
        /// <value>
        /// <c> true </c> if this instance is fax supported; otherwise, <c> false </c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsFaxSupported
        {
            get
            {
                return this.isFaxSupported;
            }
            set
            {
                this.isFaxSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is optional HDD installed.
        /// </summary>
        /// <value>
        /// <c> true </c> if this instance is optional HDD installed; otherwise, <c> false </c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsOptionalHddInstalled
        {
            get
            {
                return this.isOptionalHddInstalled;
            }
            set
            {
                this.isOptionalHddInstalled = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is scan extension activated.
        /// </summary>
        /// <value>
        /// <c> true </c> if this instance is scan extension activated; otherwise, <c> false </c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsScanExtensionActivated
        {
            get
            {
                return this.isScanExtensionActivated;
            }
            set
            {
                this.isScanExtensionActivated = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is pdf searchable.
        /// </summary>
        /// <value>
        /// <c> true </c> if this instance is pdf searchable; otherwise, <c> false </c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsPdfSearchable
        {
            get
            {
                return this.isPdfSearchable;
            }
            set
            {
                this.isPdfSearchable = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is duplex supported.
        /// </summary>
        /// <value>
        /// <c> true </c> if this instance is duplex supported; otherwise, <c> false </c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsDuplexSupported
        {
            get
            {
                return this.isDuplexSupported;
            }
            set
            {
                this.isDuplexSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is color supported.
        /// </summary>
        /// <value>
        /// <c> true </c> if this instance is color supported; otherwise, <c> false </c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsColorSupported
        {
            get
            {
                return this.isColorSupported;
            }
            set
            {
                this.isColorSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is location writable.
        /// </summary>
        /// <value>
        /// <c> true </c> if this instance is location writable; otherwise, <c> false </c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsLocationWritable
        {
            get
            {
                return this.isLocationWritable;
            }
            set
            {
                this.isLocationWritable = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is asset number writable.
        /// </summary>
        /// <value>
        /// <c> true </c> if this instance is asset number writable; otherwise, <c> false </c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsAssetNumberWritable
        {
            get
            {
                return this.isAssetNumberWritable;
            }
            set
            {
                this.isAssetNumberWritable = value;
            }
        }

        /// <summary>
        /// Gets or sets the time zone.
        /// </summary>
        /// <value>
        /// The time zone.
        /// </value>
        [IgnoreDataMember]
        public string TimeZone
        {
            get
            {
                return this.timeZone;
            }
            set
            {
                this.timeZone = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is connected via local device agent.
        /// </summary>
        /// <value>
        /// <c> true </c> if this instance is connected via local device agent; otherwise, <c> false </c>.
        /// </value>
        [IgnoreDataMember]
        public bool IsConnectedViaLocalDeviceAgent
        {
            get
            {
                return this.isConnectedLocalDeviceAgent;
            }
            set
            {
                this.isConnectedLocalDeviceAgent = value;
            }
        }
        /// <summary>
        /// Gets or sets the authentication mode.
        /// </summary>
        /// <value>
        /// The authentication mode.
        /// </value>
        [IgnoreDataMember]
        public AuthenticateMode AuthenticationMode
        {
            // AuthenticationMode is a non-nullable enum. When unset it holds the enum's zero
            // value, and that is also what ToString prints.
            get
            {
                return this.authenticationMode;
            }
            set
            {
                this.authenticationMode = value;
            }
        }

        /// <summary>
        /// Gets or sets document box quota.
        /// </summary>
        /// <value>
        /// The document box max quota.
        /// </value>
        [IgnoreDataMember]
        public int DocumentBoxMaxQuota
        {
            // The quota is an int with no range check, so zero and negative values are accepted.
            get
            {
                return this.documentBoxMaxQuota;
            }
            set
            {
                this.documentBoxMaxQuota = value;
            }
        }


        /// <summary>
        /// Gets or sets Device agent version.
        /// </summary>
        /// <value>
        /// The Device agent version.
        /// </value>
        [IgnoreDataMember]
        public DeviceAgentVersionSupport DeviceAgentVersion
        {
            // DeviceAgentVersion is not serialized. The reference may be null, and ToString does
            // not print it.
            get
            {
                return this.deviceAgentVersionSupport;
            }
            set
            {
                this.deviceAgentVersionSupport = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is WIFI connected.
        /// </summary>
        [IgnoreDataMember]
        public bool IsWifiConnected
        {
            get { return this.isWifiConnected; }
            set { this.isWifiConnected = value; }
        }

        /// <summary>
        /// Gets or sets Dual container supported.
        /// </summary>
        /// <value>
        /// The Dual container supported.
        /// </value>
        [IgnoreDataMember]
        public bool IsDualContainerSupported
        {
            get { return this.isDualContainerSupported; }
            set { this.isDualContainerSupported = value; }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // This is a verbatim interpolated string, so the line breaks and leading spaces are
            // part of the output. Null members print as empty text instead of throwing. Status,
            // SortableIpAddress, connection parameters and AuthenticationMode are read from
            // fields, while the rest go through properties, which here return the same values.
            return $@"DeviceId - {this.DeviceId}, 
                        SerialNumber - {this.SerialNumber}, 
                        ModelName - {this.ModelName}, 
                        BaseModelName - {this.BaseModelName}, 
                        IpAddress - {this.IpAddress}, 
                        HostName - {this.HostName}, 
                        MACAddress - {this.MACAddress}, 
                        BrandName - {this.BrandName}, 
                        Status - {this.deviceStatus}, 
                        SortableIpAddress - {this.sortableIpAddress}, 
                        {this.connectionType}, 
                        AuthenticationMode - {this.authenticationMode},
                        DocumentBoxMaxQuota = {this.documentBoxMaxQuota}";
        }
    }
}
