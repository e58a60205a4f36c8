namespace OBROVIK.Worker.Base.Models
{
    /// <summary>
    /// Reports the progress of a running operation back to the task manager.
    /// </summary>
    public delegate void OperationProgressUpdateCallback(OperationProgressDetails progressDetails);
}
