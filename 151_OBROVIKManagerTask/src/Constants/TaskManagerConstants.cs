namespace OBROVIK.Manager.Task.Constants
{
    /// <summary>
    /// Names shared by the task manager parts.
    /// </summary>
    public static class TaskManagerConstants
    {
        /// <summary>Job argument holding the id of the task a job starts.</summary>
        public const string TaskIdArgument = "taskId";

        /// <summary>Language used when a request names none.</summary>
        public const string DefaultLanguage = "en";

        /// <summary>Content type of the task result download.</summary>
        public const string CsvContentType = "text/csv";

        /// <summary>Operation id meaning "no operation is waiting" in an assignment.</summary>
        public const int NoOperation = 0;
    }
}
