namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// TaskDetailsResult.
    /// </summary>
    public class TaskDetailsResult
    {
    }
}
