using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.DbController.Common;

namespace OBROVIK.DataAccess.Data.Analytics
{
    /// <summary>
    /// Platform analytics data access on the database of the process.
    /// </summary>
    public class AnalyticsDataAccess : BaseDataAccess, IAnalyticsDataAccess
    {
    }
}
