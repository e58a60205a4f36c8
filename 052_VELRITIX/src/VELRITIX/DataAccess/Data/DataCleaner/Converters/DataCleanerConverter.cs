/*
 * Drains a data reader into a flat list of one column per row: file unique ids as strings or task
 * ids as integers, kept in row order. Each method reads the reader to its end, and a result set
 * with no rows gives an empty list rather than null.
 */
using System.Collections.Generic;
using System.Data;

namespace VELRITIX.DataAccess.Data.DataCleaner.Converters
{
    internal class DataCleanerConverter
    {
        internal static List<string> ConvertFileUniqueIds(IDataReader dataReader)
        {
            List<string> filesList = new List<string>();
            while (dataReader.Read())
            {
                string uniqueFileId = dataReader.GetString(dataReader.GetOrdinal("unique_file_id"));
                filesList.Add(uniqueFileId);
            }

            return filesList;
        }

        internal static List<int> ConvertTaskIds(IDataReader dataReader)
        {
            List<int> taskIdlist = new List<int>();
            while (dataReader.Read())
            {
                taskIdlist.Add(dataReader.GetInt32(dataReader.GetOrdinal("task_id")));
            }

            return taskIdlist;
        }
    }
}
