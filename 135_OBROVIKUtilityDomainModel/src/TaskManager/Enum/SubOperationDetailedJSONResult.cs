namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// SubOperationDetailedJSONResult.
    /// </summary>
    public class SubOperationDetailedJSONResult
    {
    }
}
