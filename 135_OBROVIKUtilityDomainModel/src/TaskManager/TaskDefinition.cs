/*
 * Gathers the optional feature sections of an automatic configuration task: general task settings,
 * update, reboot, address book, individual address book, cloud access and certificate
 * configuration. Each is its own type from the OBROVIK or VELRITIX feature model namespaces and
 * none has an initializer, so any section not sent stays null and a reader must check each before
 * use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Task definition.
    /// </summary>
    [DataContract(Name = "taskDefinition")]
    public class TaskDefinition
    {
        [DataMember(Name = "taskDefinitionConfigurationInfo")]
        public TaskDefinitionConfigurationInfo TaskDefinitionConfigurationInfo { get; set; }

        [DataMember(Name = "updateConfigurationInfo")]
        public UpdateConfigurationInfo UpdateConfigurationInfo { get; set; }

        [DataMember(Name = "reBootConfigurationInfo")]
        public ReBootConfigurationInfo ReBootConfigurationInfo { get; set; }

        [DataMember(Name = "addressBookConfigurationInfo")]
        public AddressBookConfigurationInfo AddressBookConfigurationInfo { get; set; }

        [DataMember(Name = "addressBookIndividualConfigurationInfo")]
        public AddressBookIndividualConfigurationInfo AddressBookIndividualConfigurationInfo { get; set; }

        /// <summary>
        /// The key ends in ConfigurationInfo while the type is CloudAccessInfo.
        /// </summary>
        [DataMember(Name = "cloudAccessConfigurationInfo")]
        public CloudAccessInfo CloudAccessConfigurationInfo { get; set; }

        [DataMember(Name = "certificateConfigurationInfo")]
        public CertificateConfigurationInfo CertificateConfigurationInfo { get; set; }
    }
}
