namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// OperationDetailedJSONResult.
    /// </summary>
    public class OperationDetailedJSONResult
    {
    }
}
