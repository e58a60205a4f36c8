namespace OBROVIK.UtilityPackage.Log.Domain.Enum
{
    /// <summary>
    /// How serious a PackageLog entry is.
    /// </summary>
    public enum LogSeverity
    {
        Debug = 0,
        Information = 1,
        Warning = 2,
        Error = 3
    }
}
