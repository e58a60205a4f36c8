namespace VELRITIX.Utility.DomainModel.ImportMinezo
{
    /// <summary>
    /// Refreshed is 0 and is therefore the default.
    /// </summary>
    public enum Status
    {
        Refreshed = 0,
        Imported = 1
    }
}
