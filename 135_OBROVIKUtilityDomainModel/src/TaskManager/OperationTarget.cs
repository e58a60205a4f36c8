namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// OperationTarget.
    /// </summary>
    public class OperationTarget
    {
    }
}
