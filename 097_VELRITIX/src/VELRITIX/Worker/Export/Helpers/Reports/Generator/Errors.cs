/*
 * Generator for the errors report that supplies only the database query to SingleReportGenerator,
 * listing error-report entries for the given devices and materialising them with ToList so the
 * query runs once.
 */
using System.Collections.Generic;
using System.Linq;

using VELRITIX.Utility.DomainModel.Reports;

using VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract;

namespace VELRITIX.Worker.Export.Helpers.Reports.Generator;

internal class Errors : SingleReportGenerator<ErrorsReport>
{
    #region Constructors

    public Errors(IEnumerable<string> deviceIds) : base(deviceIds)
    { }

    #endregion Constructors

    #region Overrided Methods

    protected override IEnumerable<ErrorsReport> GetEntriesFromDb(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters) => reportsDataAccess.GetErrorsReportProperties(deviceIds, parameters).ToList();

    #endregion Overrided Methods
}
