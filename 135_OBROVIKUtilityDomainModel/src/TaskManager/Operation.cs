namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Operation.
    /// </summary>
    public class Operation
    {
    }
}
