/*
 * Declares the gateway's data-access contract over its own stored records: the agent and its
 * properties, access token, group name, connection and proxy settings, ports and scheduled jobs.
 * It also covers the tasks the gateway runs, their results and downloads, failed alert posts, and
 * the registration state and group name of the devices the gateway reports.
 */
using System;
using System.Collections.Generic;
using NetGW.DataAccess.Data.Gateway;
using NetGW.Utility.DomainModel.Device.Enums;
using NetGW.Utility.DomainModel.Gateway;
using NetGW.Utility.DomainModel.Gateway.Enum;
using NetGW.Utility.DomainModel.GWSetup;
using OBROVIK.Utility.DomainModel.Service;
using GWAuditLogs = NetGW.DataAccess.Data.Gateway.GWAuditLogs;

namespace NetGW.DataAccess.Data.Abstract
{
    /// <summary>
    /// The gateway's own records: the agent registered to the cloud, its properties, connection,
    /// ports and jobs, and the task and device data the gateway reports.
    /// </summary>
    public interface IGatewayDataAccess
    {
        /// <summary>
        /// The registered agent, or null when none is registered yet.
        /// </summary>
        GatewaySettingsInfo GetGatewayInfo();

        /// <summary>
        /// Stores the agent; returns its internal id.
        /// </summary>
        int CreateAgent(CreateGateway request);

        int UpdateAccessToken(string accessToken);

        void UpdateGroupName(string groupName);

        void UpdateGatewayRestartTime();

        void ResetPassword();

        /// <summary>
        /// Properties are stored and returned as JSON strings keyed by propertyId. Create, update
        /// and delete each report success as a bool.
        /// </summary>
        bool CreateAgentProperties(string propertyId, string jsonValue);

        string GetGatewayPropertiesJson(string propertyId);

        bool UpdateGatewayProperties(string propertyId, string jsonValue);

        bool DeleteGatewayProperty(string propertyId);

        ConnectionModel GetGatewayConnectionModel();

        bool CreateGatewayExternalProxy(ConnectionModel connectionModel);

        bool UpdateGWConnection(ConnectionModel connectionModel);

        GatewayPorts GetGatewayPorts();

        bool SetGatewayPorts(GatewayPorts ports);

        /// <summary>
        /// A job is recorded as a JobType paired with a string jobId, and is deleted later by that
        /// same jobId.
        /// </summary>
        bool CreateGWJobs(JobType jobType, string jobId);

        bool DeletGWJob(string jobId);

        bool isHealthCheckJobExists();

        bool IsDBConnected();

        bool SaveDbToCSV();

        /// <summary>
        /// Audit logs and completed tasks are both selected from a DateTime onward.
        /// </summary>
        List<GWAuditLogs> GetAuditLogs(DateTime fromTime);

        bool isAnyTaskProcessing();

        bool isAnyOperationSuccessfull(int taskId);

        List<DeviceRegistrationTasks> GetDeviceRegistrationTasks();

        List<int> GetCompletedTasksForAgentLog(DateTime fromTime);

        GatewayTaskResult GetTaskByTaskId(int taskId);

        List<DeviceInfoTaskResultDownload> GetDeviceInfoForTaskDownload(int taskId);

        List<DeviceInfoTaskResultDownload> GetDiscoverTaskInfoForDownload(int taskId);

        List<FailedPostOperationTasks> GetFailedPostAlertsTasks();

        FailedPostOperationTasks GetLastCounterConsumableTask(OperationType operationType);

        bool IsAnyTasksSkipped(OperationType operationType);

        bool DeleteTask(int taskId);

        List<string> GetRegisteredDevices();

        /// <summary>
        /// Takes a list of device ids and returns a list of device ids.
        /// </summary>
        List<string> GetRegisteredToNotRegisteredDevice(List<string> registeredDevices);

        /// <summary>
        /// Applies one DeviceRegistrationStatus to every id in deviceIds.
        /// </summary>
        void UpdateDeviceRegistrationStatus(List<string> deviceIds, DeviceRegistrationStatus registrationStatus);

        /// <summary>
        /// Maps each device id registered by the given task to its RegistrationType.
        /// </summary>
        Dictionary<string, RegistrationType> GetSuccessfulRegisteredDevices(int taskId);

        void UpdateDevicesGroupName(DevicesGroupedByGroupName groupInfo);
    }
}
