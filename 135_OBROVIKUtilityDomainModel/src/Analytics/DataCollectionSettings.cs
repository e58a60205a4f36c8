namespace OBROVIK.Utility.DomainModel.Analytics
{
    /// <summary>
    /// Whether usage data may be collected and sent for analytics. No caller reads or sets a member of it, so none is declared here.
    /// </summary>
    public class DataCollectionSettings
    {
    }
}
