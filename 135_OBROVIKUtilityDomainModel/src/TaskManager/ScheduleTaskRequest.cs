namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// ScheduleTaskRequest.
    /// </summary>
    public class ScheduleTaskRequest
    {
    }
}
