namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Platform analytics data access; registered beside the VELRITIX analytics data access. No
    /// caller uses a member of it yet.
    /// </summary>
    public interface IAnalyticsDataAccess
    {
    }
}
