namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.FieldChecker
{
    /// <summary>
    /// A check of one CSV field value beside its character pattern and length.
    /// </summary>
    internal interface ITextChecker
    {
        /// <summary>
        /// True when the value passes the check.
        /// </summary>
        bool Check(string value);
    }
}
