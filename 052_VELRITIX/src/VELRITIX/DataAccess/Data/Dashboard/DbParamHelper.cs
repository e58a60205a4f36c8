/*
 * Builds a one-element parameter array that holds the given timestamp under the name fromDate,
 * created through the supplied database controller.
 */
using OBROVIK.DataAccess.DbController.Controller;
using System;
using System.Data;

namespace VELRITIX.DataAccess.Data.Dashboard
{
    internal sealed class DbParamHelper
    {
        internal static IDbDataParameter[] DateDbParams(IDbController dbController, DateTime timeStamp)
        {
            return
            [
                dbController.CreateParameter("fromDate", timeStamp),
            ];
        }
    }
}
