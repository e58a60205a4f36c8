/*
 * Turns the rows of an open IDataReader into domain objects. A delegate supplied by the caller
 * maps a single row, and these methods only decide how many rows are read. Both methods call Read
 * themselves, so a caller that already called Read would lose the first row.
 */
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.DataAccess.DbController.Extensions;
using System;
using System.Collections.Generic;
using System.Data;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Converter
{
    /// <summary>
    /// Db entity converter.
    /// </summary>
    internal static class DbEntityConverter
    {
        ///<summary>
        /// Returns a model.
        /// <param name="dataReader">IDataReader.</param>
        /// <param name="convertOneRow">Func.</param>
        /// </summary>
        internal static List<T> ModelsFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
        {
            List<T> objectList = new List<T>();
            // Each Read moves to the next row. The delegate sees the reader positioned on that row
            // and must not advance it itself. Zero rows give an empty list, not null.
            while (dataReader.Read())
            {
                T userList = convertOneRow(dataReader);
                objectList.Add(userList);
            }
            return objectList;
        }


        ///<summary>
        /// Returns a model.
        /// <param name="dataReader">IDataReader.</param>
        /// <param name="convertOneRow">Func.</param>
        /// </summary>
        internal static T ModelFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow) where T : class
        {
            T ret = null;
            // Only the first row is read and any further rows stay unread. An empty result returns
            // null, which is why T is limited to reference types.
            if (dataReader.Read())
            {
                ret = convertOneRow(dataReader);
            }
            return ret;
        }
    }
}
