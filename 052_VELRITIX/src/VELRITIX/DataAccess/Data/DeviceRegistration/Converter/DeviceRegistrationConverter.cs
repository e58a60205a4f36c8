/*
 * Pulls one brand name string out of the rows a data reader returns.
 */
using System.Data;

namespace VELRITIX.DataAccess.Data.DeviceRegistration.Converter
{
    public class DeviceRegistrationConverter
    {
        internal static string ReadBrandName(IDataReader dataReader)
        {
            var brandName = string.Empty;
            // Each row overwrites the value, so the last row wins; with no rows the result stays
            // empty.
            while (dataReader.Read())
            {
                brandName = dataReader.GetString(dataReader.GetOrdinal("brand_name"));
            }
            return brandName;
        }
    }
}
