/*
 * Copies collected system configuration values field by field into a maintenance model and returns
 * it as JSON. The four enum-valued settings are stored as their integer values, and the counts,
 * version and region fields pass through unchanged.
 */
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using VELRITIX.Analytics.DataModel.SystemConfiguration;
using Newtonsoft.Json;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    /// <summary>
    /// System Configuration Information Processor
    /// </summary>
    [ProcessorType(DataModelType.SystemConfigurationInformation)]
    internal class SystemConfigurationDataProcessor : BaseDataProcessor<SystemConfigurationInformation>
    {
        public SystemConfigurationDataProcessor()
            : base(DataModelType.SystemConfigurationInformation)
        { }

        protected override string GetSerializedDataModel(SystemConfigurationInformation collectorModel)
        {
            // The int casts put enum numbers in the JSON rather than member names. collectorModel
            // is read directly, so a null input raises NullReferenceException here.
            return JsonConvert.SerializeObject(new SystemConfigurationMaintenanceInformation()
            {
                DatabaseName = (int)collectorModel.DBName,
                DatabaseType = (int)collectorModel.DBType,
                OBROVIKConfiguration = (int)collectorModel.OBROVIKConfiguration,
                OSType = (int)collectorModel.OperatingSystem,
                AdminsCount = collectorModel.AdminsCount,
                UsersCount = collectorModel.UsersCount,
                SqlServerVersion = collectorModel.SqlServerVersion,
                FirebirdDeviceCount = collectorModel.FirebirdDeviceCount,
                FirebirdRegion = collectorModel.FirebirdRegion,
                MSSQLRegion = collectorModel.MSSQLRegion
            });
        }
    }
}
