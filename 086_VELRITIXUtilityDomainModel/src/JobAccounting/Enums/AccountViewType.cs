namespace VELRITIX.Utility.DomainModel.JobAccounting.Enums
{
    /// <summary>
    /// There is no zero member, so the default value is undefined.
    /// </summary>
    public enum AccountViewType
    {
        Default = 1,
        Static = 2,
        Dynamic = 3
    }
}
