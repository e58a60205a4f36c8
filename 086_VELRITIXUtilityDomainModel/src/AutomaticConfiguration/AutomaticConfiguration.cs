namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration
{
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
    using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
    using VELRITIX.Utility.DomainModel.JobAccounting.Params;
    using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
    using VELRITIX.Utility.DomainModel.TcpSendData;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;

    /// <summary>
    /// Represents the automatic configuration template model.
    /// </summary>
    [DataContract(Name = "automaticConfigurationTemplate")]
    public class AutomaticConfigurationTemplate
    {
        /// <summary>
        /// Gets or sets the task definition configuration info <see cref="OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels.TaskDefinitionConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "taskDefinitionInfo")]
        public OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels.TaskDefinitionConfigurationInfo TaskDefinitionInfo { get; set; }

        /// <summary>
        /// Gets or sets the device settings configuration info <see cref="DeviceSettingsConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "deviceSettingsInfo")]
        public DeviceSettingsConfigurationInfo DeviceSettingsInfo { get; set; }

        /// <summary>
        /// Gets or sets the address book configuration info <see cref="AddressBookConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "addressBookInfo")]
        public AddressBookConfigurationInfo AddressBookInfo { get; set; }

        /// <summary>
        /// Gets or sets the firmware upgrade configuration info <see cref="FirmwareUpgradeConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "firmwareUpgradeInfo")]
        public FirmwareUpgradeConfigurationInfo FirmwareUpgradeInfo { get; set; }

        /// <summary>
        /// Gets or sets the device restart configuration info <see cref="DeviceRestartConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "deviceRestartInfo")]
        public DeviceRestartConfigurationInfo DeviceRestartInfo { get; set; }

        /// <summary>
        /// Gets or sets the hyPAS configuration info <see cref="HyPASConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "hyPASInfo")]
        public HyPASConfigurationInfo HyPASInfo { get; set; }

        /// <summary>
        /// Gets or sets the optional functions configuration info <see cref="OptionalFunctionsConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "optionalFunctionsInfo")]
        public OptionalFunctionsConfigurationInfo OptionalFunctionsInfo { get; set; }

        /// <summary>
        /// Gets or sets the certificate configuration info <see cref="CertificateConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "certificateInfo")]
        public CertificateConfigurationInfo CertificateInfo { get; set; }

        /// <summary>
        /// Gets or sets the message board configuration info <see cref="MessageBoardConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "messageBoardInfo")]
        public MessageBoardConfigurationInfo MessageBoardInfo { get; set; }

        /// <summary>
        /// Gets or sets the device registration configuration info <see cref="DeviceRegistrationConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "deviceRegistrationInfo")]
        public DeviceRegistrationConfigurationInfo DeviceRegistrationInfo { get; set; }

        /// <summary>
        /// Gets or sets the device users configuration info <see cref="DeviceUsersConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "deviceUsersConfigurationInfo")]
        [FromForm(Name = "deviceUsersConfigurationInfo")]
        public DeviceUsersConfigurationInfo DeviceUsersConfigurationInfo { get; set; }

        /// <summary>
        /// Gets or sets the document box configuration info <see cref="DocumentBoxConfigurationInfo"/>.
        /// </summary>
        [FromForm(Name = "documentBoxConfigurationInfo")]
        [DataMember(Name = "documentBoxConfigurationInfo")]
        public DocumentBoxConfigurationInfo DocumentBoxInfo { get; set; }

        /// <summary>
        /// Gets or sets the tcp send data configuration info <see cref="TcpSendDataConfigurationInfo"/>.
        /// </summary>
        [FromForm(Name = "tcpSendDataConfigurationInfo")]
        [DataMember(Name = "tcpSendDataConfigurationInfo")]
        public TcpSendDataConfigurationInfo TcpSendDataInfo { get; set; }

        /// <summary>
        /// Gets or sets the device remote services settings <see cref="DeviceRemoteServicesSettings"/>.
        /// </summary>
        [DataMember(Name = "remoteServicesSettings")]
        public DeviceRemoteServicesSettings RemoteServicesSettings { get; set; }

        /// <summary>
        /// Gets or sets cloud access info <see cref="CloudAccessInfo"/>.
        /// </summary>
        [DataMember(Name = "cloudAccessInfo")]
        public CloudAccessInfo CloudAccessInfo { get; set; }

        /// <summary>
        /// Gets or sets job accounting info <see cref="JobAccounting.Params.JobAccountingInfo"/>.
        /// </summary>
        [DataMember(Name = "jobAccountingInfo")]
        public JobAccountingInfo JobAccountingInfo { get; set; }

        /// <summary>
        /// Gets or sets media catalog info <see cref="MediaCatalogInfo"/>.
        /// </summary>
        [DataMember(Name = "mediaCatalogInfo")]
        public MediaCatalogInfo MediaCatalogInfo { get; set; }

        /// <summary>
        /// Gets or sets departmental address book info <see cref="AddressBookIndividualConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "departmentalAddressBookInfo")]
        public AddressBookIndividualConfigurationInfo DepartmentalAddressBookInfo { get; set; }
    }

    /// <summary>
    /// Represents the tcp send data configuration info.
    /// </summary>
    [DataContract(Name = "tcpSendDataConfigurationInfo")]
    public class TcpSendDataConfigurationInfo
    {
        /// <summary>
        /// Gets or sets the TcpSendDataRequest <see cref="TcpSendDataRequest"/>.
        /// </summary>
        [DataMember(Name = "tcpSendDataRequest")]
        public TcpSendDataRequest TcpSendDataRequest { get; set; }
    }
}
