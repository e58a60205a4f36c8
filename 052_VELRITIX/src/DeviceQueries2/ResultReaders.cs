/*
 * Turns query results into id lists by reading rows until the reader is exhausted and looking up
 * each value by column name, so an empty result yields an empty list rather than null.
 */
using System.Collections.Generic;
using System.Data;

namespace DeviceQueries2
{
    internal class ResultReaders
    {
        internal static List<string> ReadUniqueFileIds(IDataReader reader)
        {
            var idList = new List<string>();
            while (reader.Read())
            {
                var id = reader.GetString(reader.GetOrdinal("unique_file_id"));
                idList.Add(id);
            }

            return idList;
        }

        internal static List<int> ReadTaskIds(IDataReader reader)
        {
            var idList = new List<int>();
            while (reader.Read())
            {
                idList.Add(reader.GetInt32(reader.GetOrdinal("task_id")));
            }
            return idList;
        }
    }
}
