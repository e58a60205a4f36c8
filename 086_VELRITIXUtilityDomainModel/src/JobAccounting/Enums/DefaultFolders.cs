namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    /// <summary>
    /// Folders of the account list that are always there; the value is the folder id. The default
    /// folder is the first one the folder table's identity gives.
    /// </summary>
    public enum DefaultFolders
    {
        Default = 1,
    }
}
