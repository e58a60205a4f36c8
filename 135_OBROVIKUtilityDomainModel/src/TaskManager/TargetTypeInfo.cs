using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// What a task list entry tells about the kind of its targets.
    /// </summary>
    [DataContract(Name = "targetTypeInfo")]
    public class TargetTypeInfo
    {
    }
}
