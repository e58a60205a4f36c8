/*
 * Builds the task-manager requests used for device-user work: refreshing users, importing and
 * exporting user files, refreshing a model or network groups, and submitting caller-built
 * operations. Each builder schedules its task to run immediately with zero retries and a zero
 * retry interval, and records the caller's login as creator. Each builder also adds devices as
 * targets by id. Where an operation carries parameters, they are JSON text produced by
 * Newtonsoft.Json. Nothing here sends or stores the request, and the helpers share no state, so
 * they can be called in any order.
 */
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.ImportExport;
using OBROVIK.Utility.DomainModel.ImportFiles.CSV;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace VELRITIX.Service.DeviceUsers.Services
{
    public static class ScheduleTaskRequestHelper
    {
        /// <summary>
        /// Creates a single GetUserFromDevice operation that applies to every device passed in, so
        /// the device count changes only the targets, never the operations.
        /// </summary>
        public static ScheduleTaskRequest GetForRefreshUser(IEnumerable<string> deviceIds, string createdByUserLogin)
        {
            ScheduleTaskRequest request = new ScheduleTaskRequest()
            {
                TaskName = OperationType.GetUserFromDevice.ToString(),
                Targets = new List<OperationTarget>(),
                Schedule = TaskTrigger.Immediately,
                CreatedBy = createdByUserLogin,
                Retries = 0,
                RetryInterval = 0
            };

            request.Operations = new List<Operation>()
            {
                new Operation ()
                {
                    Type = OperationType.GetUserFromDevice
                }
            };

            // Each id becomes a Device target, in input order. An empty sequence yields a request
            // with no targets, and a null sequence throws when this loop starts.
            foreach (var deviceId in deviceIds)
                request.Targets.Add(new OperationTarget()
                {
                    Target = deviceId,
                    TargetType = TargetType.Device
                });

            return request;
        }

        /// <summary>
        /// Targets one device only. The import request and language are wrapped together in
        /// ImportUsersParams before serializing, so the task manager receives them as a single JSON
        /// string.
        /// </summary>
        public static ScheduleTaskRequest GetImportDeviceUsersParseFileRequest(string deviceId, ImportRequest<int> request, string language, string createdByUserLogin)
        {
            var task = new ScheduleTaskRequest()
            {
                TaskName = OperationType.ImportUsers.ToString(),
                Targets = new List<OperationTarget>(),
                Schedule = TaskTrigger.Immediately,
                CreatedBy = createdByUserLogin,
                Retries = 0,
                RetryInterval = 0
            };

            task.Operations = new List<Operation>()
                {
                    new Operation
                    {
                        Type = OperationType.ImportUsers,
                        Parameters = JsonConvert.SerializeObject(new ImportUsersParams
                        {
                             Request = request,
                             Language = language
                        })
                    }
                };
            task.Targets.Add(new OperationTarget
            {
                Target = deviceId,
                TargetType = TargetType.Device
            });

            return task;
        }

        /// <summary>
        /// A generic single-device builder: the given operation both names the task and is its only
        /// operation, with no parameters. For example, passing OperationType.RefreshNetworkGroups
        /// gives the TaskName "RefreshNetworkGroups".
        /// </summary>
        public static ScheduleTaskRequest CreateRefreshModelTask(string deviceId, OperationType operation, string createdByUserLogin)
        {
            ScheduleTaskRequest refreshModelRequest = new ScheduleTaskRequest()
            {
                TaskName = operation.ToString(),
                Targets = new List<OperationTarget>(),
                Schedule = TaskTrigger.Immediately,
                CreatedBy = createdByUserLogin,
                Retries = 0,
                RetryInterval = 0
            };

            refreshModelRequest.Operations = new List<Operation>()
            {
                new Operation()
                {
                    Type = operation
                }
            };

            refreshModelRequest.Targets.Add(new OperationTarget()
            {
                Target = deviceId,
                TargetType = TargetType.Device
            });
            return refreshModelRequest;
        }

        /// <summary>
        /// Unlike the other single-device builders, this one marks the task as
        /// MassOperationOnDevices. It serializes the ExportUsersParams as given, with no wrapper
        /// object. Because it is internal, only this assembly can call it.
        /// </summary>
        internal static ScheduleTaskRequest CreateExportUsersTask(string deviceId, ExportUsersParams request, string createdByUserLogin)
        {
            return new ScheduleTaskRequest()
            {
                TaskType = TaskType.MassOperationOnDevices,
                TaskName = OperationType.ExportUsersFromDevice.ToString(),
                Schedule = TaskTrigger.Immediately,
                CreatedBy = createdByUserLogin,
                Retries = 0,
                RetryInterval = 0,
                Targets = new List<OperationTarget>()
                {
                    new OperationTarget()
                    {
                        Target = deviceId,
                        TargetType = TargetType.Device
                    }
                },
                Operations = new List<Operation>()
                {
                    new Operation
                    {
                        Type = OperationType.ExportUsersFromDevice,
                        Parameters = JsonConvert.SerializeObject(request)
                    }
                }
            };
        }

        /// <summary>
        /// Takes operations built by the caller instead of creating its own. It is the only builder
        /// here that sets Persistent to true.
        /// </summary>
        public static ScheduleTaskRequest SubmitUserTask(IEnumerable<string> deviceIds, List<Operation> operations, string createdByUserLogin, string taskName)
        {
            ScheduleTaskRequest request = new ScheduleTaskRequest()
            {
                TaskName = string.IsNullOrWhiteSpace(taskName) ? "Submit users" : taskName,
                Targets = new List<OperationTarget>(),
                Schedule = TaskTrigger.Immediately,
                CreatedBy = createdByUserLogin,
                Retries = 0,
                RetryInterval = 0,
                Persistent = true,
                TaskType = TaskType.MassOperationOnDevices
            };

            // The caller's list is assigned by reference, so any later change the caller makes to
            // it also shows up in this request.
            request.Operations = operations;

            foreach (var deviceId in deviceIds)
                request.Targets.Add(new OperationTarget()
                {
                    Target = deviceId,
                    TargetType = TargetType.Device
                });

            return request;
        }

        /// <summary>
        /// Has the same shape as GetForRefreshUser, but with a RefreshNetworkGroups operation.
        /// </summary>
        public static ScheduleTaskRequest CreateRefreshNetworkGroups(IEnumerable<string> deviceIds, string createdByUserLogin)
        {
            ScheduleTaskRequest request = new ScheduleTaskRequest
            {
                TaskName = OperationType.RefreshNetworkGroups.ToString(),
                Targets = new List<OperationTarget>(),
                Schedule = TaskTrigger.Immediately,
                CreatedBy = createdByUserLogin,
                Retries = 0,
                RetryInterval = 0
            };

            request.Operations = new List<Operation>()
            {
                new Operation()
                {
                    Type = OperationType.RefreshNetworkGroups
                }
            };

            // Duplicate ids are not removed here, so an id that appears twice becomes two targets.
            foreach (var deviceId in deviceIds)
                request.Targets.Add(new OperationTarget()
                {
                    Target = deviceId,
                    TargetType = TargetType.Device
                });

            return request;
        }
    }
}
