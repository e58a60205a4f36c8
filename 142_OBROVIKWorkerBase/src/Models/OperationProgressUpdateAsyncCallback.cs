namespace OBROVIK.Worker.Base.Models
{
    /// <summary>
    /// Reports the progress of a running operation back to the task manager, asynchronously.
    /// </summary>
    public delegate Task OperationProgressUpdateAsyncCallback(OperationProgressDetails progressDetails);
}
