/*
 * Carries the operation result and its parameter text in the POST body, serialized under
 * camel-case contract names.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Utility.Notifications.Models
{
    [DataContract(Name = "buildMessageRequest")]
    public class BuildMessageRequest
    {
        /// <summary>
        /// Both values are stored as given, with no null checks.
        /// </summary>
        public BuildMessageRequest(OperationResult operationResult, string operationParameters)
        {
            OperationResult = operationResult;
            OperationParameters = operationParameters;
        }

        [DataMember(Name = "operationResult")]
        public OperationResult OperationResult { get; set; }

        [DataMember(Name = "operationParameters")]
        public string OperationParameters { get; set; }
    }
}
