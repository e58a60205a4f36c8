namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Columns of the task list that can be searched.
    /// </summary>
    public enum SearchTaskColumnType
    {
        TaskName,
        TaskDescription,
        CreatedBy,
    }
}
