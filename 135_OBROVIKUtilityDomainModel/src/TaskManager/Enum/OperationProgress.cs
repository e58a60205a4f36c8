namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// How far an operation of a task has got.
    /// </summary>
    public enum OperationProgress
    {
        Default,
        InProgress,
        DownloadFinished,
        Complete,
    }
}
