/*
 * Where a table's total row is placed: before or after the data rows.
 */
namespace VELRITIX.Worker.Export.Helpers.Reports.Models.TotalRow
{
    #region Enum: Position

    internal enum Position
    {
        Top = 1,
        Bottom = 2
    }

    #endregion
}
