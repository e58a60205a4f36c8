/*
 * Test model pairing a summable integer property with an object property that has no numeric
 * total.
 */
using VELRITIX.UnitTests.ExportReports.Services.Utilities;

namespace VELRITIX.UnitTests.ExportReports.Services.Utilities;

public class EntryModel
{
    #region Properties

    public object NotCalculatedProperty { get; set; }
    public int CalculatedProperty { get; set; }

    #endregion
}
