namespace OBROVIK.Utility.DomainModel.BackupRestore.Enums
{
    /// <summary>
    /// Columns the list of backups can be sorted by.
    /// </summary>
    public enum BackupGridColumn
    {
        FileName,
        CreationDate,
        Size,
    }
}
