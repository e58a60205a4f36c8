/*
 * One table of a report: its entries, the formater for them and an optional total row.
 * FormatCreator subscribes total-row handlers to the start or finish event, and those handlers
 * expect args of the creator's E type.
 */
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract;
using OBROVIK.Utility.DomainModel.ManageDevices.Models;
using System;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.Worker.Export.Helpers.Reports.Models.Abstract
{
    #region Interface: ITableInformation

    internal interface ITableInformation
    {
        IEnumerable<object> Entries { get; }

        ITableFormater Formater { get; }

        TotalRow.TotalRow TotalRow { get; }

        event Action<object, EventArgs> OnStartRowsAdded;
        event Action<object, EventArgs> OnFinishRowsAdded;

        void PerformOnStartRowsAdded(object sender, EventArgs args);

        void PerformOnFinishRowsAdded(object sender, EventArgs args);

        bool IsEmptyTable();
    }


    #endregion
}
