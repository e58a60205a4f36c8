/*
 * Turns restart definitions into task manager schedule requests and hands scheduling and editing
 * to a RestartScheduler that each instance owns. It also reads and writes the DeviceRestart XML
 * template. Loading checks the document's shape and its SHA-256 checksum before reading the stored
 * RestartType. Saving builds the same shape and writes it out with a checksum through a library
 * extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using VELRITIX.Service.Restart.Service.Abstract;
using Microsoft.AspNetCore.Http;
using VELRITIX.Utility.DomainModel.Restart;
using VELRITIX.Utility.DomainModel.Restart.Enums;
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi.Extension;
using Newtonsoft.Json;
using VELRITIX.Service.Restart.Scheduler;

namespace VELRITIX.Service.Restart.Service
{
    public sealed class RestartService : IRestartService
    {
        private readonly RestartScheduler _restartScheduler;
        
        public RestartService()
        {
            _restartScheduler = new RestartScheduler();
        }
        
        /// <summary>
        /// Starts from the definitions' own conversion, then forces persistence and the given task
        /// type. It replaces any operations and targets with one operation, whose parameters are
        /// the JSON form of the restart type, and one target per id.
        /// </summary>
        public ScheduleTaskRequest ConvertTo(RestartDefinitions restartDefinitions, TaskType taskType, OperationType operationType, TargetType targetType, IEnumerable<string> targets)
        {
            var scheduleTaskRequest = restartDefinitions.Convert();
            scheduleTaskRequest.Persistent = true;
            scheduleTaskRequest.TaskType = taskType;
            scheduleTaskRequest.Operations = new List<Operation>
            {
                new Operation
                {
                    Type = operationType,
                    Parameters = JsonConvert.SerializeObject(restartDefinitions.RestartType)
                }
            };
            // Targets keep the order of the ids and all share the one target type; an empty
            // sequence yields an empty target list.
            scheduleTaskRequest.Targets = targets.Select(t => new OperationTarget
                                                              {
                                                                  Target = t,
                                                                  TargetType = targetType
                                                              }).ToList();
            return scheduleTaskRequest;
        }
        
        public ScheduleTaskRequest ConvertToScheduleTaskRequest(RestartDevicesDefinitions definitions)
        {
            return ConvertTo(definitions.RestartDefinitions, TaskType.Task, OperationType.TaskRestart, TargetType.Device, definitions.DeviceIds);
        }
        
        public ScheduleTaskRequest ConvertToScheduleTaskRequest(int viewId, RestartDefinitions definitions)
        {
            // A view restart has exactly one target: view 42 becomes the single target string "42"
            // of type View.
            return ConvertTo(definitions, TaskType.Task, OperationType.TaskRestart, TargetType.View, new [] { viewId.ToString() });
        }
        
        public async Task<int> ScheduleRestart(ScheduleTaskRequest scheduleTaskRequest)
        {
            return await _restartScheduler.ScheduleRestart(scheduleTaskRequest);
        }
        
        public async Task<int> EditOrResubmitScheduledTask(int taskId, ScheduleTaskRequest scheduleTaskRequest)
        {
            return await _restartScheduler.EditOrResubmitScheduledTask(taskId, scheduleTaskRequest);
        }

        public RestartType LoadDeviceRestartTemplate(IFormFile file)
        {
            var stream = file.OpenReadStream();
            // The upload is copied into a separate buffer for the checksum check, and the source
            // is rewound so XDocument.Load parses it from the start.
            var ms = new MemoryStream();
            stream.CopyTo(ms);

            stream.Position = 0;
            var fileContent = XDocument.Load(stream);
            // The checks short-circuit: the checksum is only computed when the shape is valid, and
            // failing either one throws XmlException.
            if (IsValidXmlFormat(fileContent) && XmlChecksumUtility.ValidateChecksumSha256(ms))
            {
                // After validation exactly one RestartType exists; int.Parse throws on non-numeric
                // text, and the enum cast accepts any integer.
                return (RestartType)int.Parse(fileContent.Descendants("RestartType").First().Value);
            }
            else
            {
                throw new XmlException("Invalid DeviceRestart xml");
            }
        }
        
        public Stream SaveDeviceRestartTemplate(RestartType type)
        {
            var xmlDoc = new XDocument(new XDeclaration("1.0", "utf-8", "true"),
                                       new XElement("DeviceRestart", new XElement("RestartType", (int)type)));

            // The returned stream is rewound so callers read the template from its first byte.
            var completeDocStream = xmlDoc.ToStreamIncludingChecksum();
            completeDocStream.Position = 0;
            return completeDocStream;
        }

        /// <summary>
        /// Accepts only a DeviceRestart root with exactly one RestartType element placed directly
        /// under that root;
        /// &lt;DeviceRestart&gt;&lt;Group&gt;&lt;RestartType&gt;1&lt;/RestartType&gt;&lt;/Group&gt;&lt;/DeviceRestart&gt;
        /// fails because the parent is Group.
        /// </summary>
        private bool IsValidXmlFormat(XDocument xmlDoc)
        {
            if (xmlDoc.Root.Name.LocalName != "DeviceRestart")
            {
                return false;
            }

            var allRestartTypeNodes = xmlDoc.Descendants("RestartType");
            if (allRestartTypeNodes.Count() != 1)
            {
                return false;
            }

            var allRestartTypeParents = allRestartTypeNodes.Select(node => node.Parent);
            if (allRestartTypeParents.Count() != 1 || allRestartTypeParents.First().Name.LocalName != "DeviceRestart")
            {
                return false;
            }

            return true;
        }
    }
}
