/*
 * One value of a total row, tied to the model property whose column it fills.
 */
using OBROVIK.Utility.Common.ImportExport.Models;

namespace VELRITIX.Worker.Export.Helpers.Reports.Models.Abstract
{
    #region Interface: ITotalValue

    internal interface ITotalValue
    {
        string ModelPropertyName { get; }

        string GetValue(FormatColumnParameters parameters = null);
    }

    #endregion
}
