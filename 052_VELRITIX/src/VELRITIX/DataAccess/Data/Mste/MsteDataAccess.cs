/*
 * Reads and increments the download_count value in MsteInfo, using the MsteQueries text and a new
 * controller for each call.
 */
using AccountQueries;
using VELRITIX.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;



namespace VELRITIX.DataAccess.Data.Mste
{
    public class MsteDataAccess : BaseDataAccess, IMsteDataAccess
    {
        public int GetDownloadCount()
        {
            int count;
            using (IDbController database = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The callback returns the first row's download_count at once, so any further rows
                // are ignored, and it returns 0 when the query yields no rows.
                count = database.Select<int>(MsteQueries.SelectDownloadCountQuery, reader => {
                    while (reader.Read())
                    {
                        return reader.GetInt32(reader.GetOrdinal("download_count"));
                    }
                    return 0;
                });
            }

            return count;
        }

        public void IncreaseCount()
        {
            using (IDbController database = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Each call adds one to download_count in every MsteInfo row.
                database.ExecuteNonQuery(MsteQueries.IncreaseCountQuery);
            }
        }
    }
}
