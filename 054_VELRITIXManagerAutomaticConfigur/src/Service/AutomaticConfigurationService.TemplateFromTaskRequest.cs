/*
 * Turns a scheduled task request into an automatic configuration template. It first looks up three
 * event notification service definitions. If any lookup yields null, it stops and returns an empty
 * template. Otherwise it calls one getter per configuration area, passing each the same request,
 * and collects their results into a new template. Each getter is awaited before the next starts,
 * in the order written, so an exception from any of them ends the method without a template.
 */
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.Communication;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Utility.DomainModel.EventNotification;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.RegisterDevice;
using VELRITIX.Utility.FeatureSupport;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using OBROVIK.Service.Auth.Middleware;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.Http;
using OBROVIK.Utility.Communication;
using OBROVIK.Utility.DomainModel.Common;
using OBROVIK.Utility.DomainModel.Sqlite;
using OBROVIK.Utility.DomainModel.SystemSettings;
using OBROVIK.Utility.DomainModel.TaskManager;
using Newtonsoft.Json.Linq;
using Quartz;

namespace VELRITIX.Manager.AutomaticConfiguration.Service
{
    public partial class AutomaticConfigurationService : IAutomaticConfigurationService
    {
        /// <summary>
        /// Every path that completes gives the caller a template object. A missing service
        /// definition shows up as an empty template, not as null.
        /// </summary>
        public async Task<AutomaticConfigurationTemplate> GetAutomaticConfigurationTemplateAsync(ScheduleTaskRequest automaticConfigurationTemplate)
        {
            // Created up front so that each early exit below can return the same empty instance.
            var returnTemplate = new AutomaticConfigurationTemplate();

            // The three lookups run in order: registry, then filter, then data. A null result
            // stops the later lookups, so when the registry definition is missing, the filter and
            // data definitions are never requested.
            var registryService = await GetServiceDefinitionAsync("EventNotificationRegistry");
            if (registryService == null) { return returnTemplate; }

            var filterService = await GetServiceDefinitionAsync("EventNotificationFilter");
            if (filterService == null) { return returnTemplate; }

            var dataService = await GetServiceDefinitionAsync("EventNotificationData");
            if (dataService == null) { return returnTemplate; }

            // Only the IndividualConfiguration entry is built without a getter call. When
            // IsIndividual is true it copies IndividualFileXml from the request; otherwise it
            // stays at its default, so a non-individual request carries no individual XML into the
            // template even if the request holds some.
            return new AutomaticConfigurationTemplate
            {
                DeviceRestartConfinguration  = await GetDeviceRestartConfigurationAsync(automaticConfigurationTemplate),
                DeviceSettingsConfinguration = await GetDeviceSettingsConfigurationAsync(automaticConfigurationTemplate),
                MessageBoardConfinguration   = await GetMessageBoardConfigurationAsync(automaticConfigurationTemplate),
                AddressBookConfinguration    = await GetAddressBookConfigurationAsync(automaticConfigurationTemplate),
                AddressBookSharingConfinguration = await GetAddressBookIndividualConfigurationAsync(automaticConfigurationTemplate),
                FirmwareUpgradeConfiguration = await GetFirmwareUpgradeConfigurationAsync(automaticConfigurationTemplate),
                HyPasConfiguration           = await GetHyPASConfigurationAsync(automaticConfigurationTemplate),
                OptionalFunctionConfiguration = await GetOptionalFunctionsConfigurationAsync(automaticConfigurationTemplate),
                CertificateConfiguration     = await GetCertificateConfigurationAsync(automaticConfigurationTemplate),
                DocumentBoxConfiguration     = await GetDocumentBoxConfigurationAsync(automaticConfigurationTemplate),
                DirectRegistrationConfiguration = await GetDeviceDirectRegistrationConfiguration(automaticConfigurationTemplate),
                DeviceRegistrationConfiguration = await GetDeviceRegistrationConfigurationAsync(automaticConfigurationTemplate),
                DeviceUsersConfiguration    = await GetDeviceUsersConfigurationAsync(automaticConfigurationTemplate),
                TcpSendData = await GetTcpSendDataConfigurationAsync(automaticConfigurationTemplate),
                DeviceRemoteSettings        = await GetDeviceRemoteServicesSettingsAsync(automaticConfigurationTemplate),
                DeviceCloudAccessConfiguration = await GetCloudAccessConfigurationAsync(automaticConfigurationTemplate),
                JobAccountingConfiguration  = await GetJobAccountingConfigurationAsync(automaticConfigurationTemplate),
                SNMPConfiguration           = await GetSnmpV3ConfigurationAsync(automaticConfigurationTemplate),
                SnmpV3MiBConfiguration      = await GetSnmpV3MiBConfigurationsAsync(automaticConfigurationTemplate),
                IndividualConfiguration     = automaticConfigurationTemplate.IsIndividual ? new IndividualConfiguration { IndividualFileXml = automaticConfigurationTemplate.IndividualFileXml } : default,
                DateTimeSettingsConfiguration   = await GetDateTimeSettingsAsync(automaticConfigurationTemplate),
            };
        }
    }
}
