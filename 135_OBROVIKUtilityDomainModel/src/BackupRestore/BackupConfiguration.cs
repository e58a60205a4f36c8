namespace OBROVIK.Utility.DomainModel.BackupRestore
{
    /// <summary>
    /// BackupConfiguration.
    /// </summary>
    public class BackupConfiguration
    {
    }
}
