/*
 * Exercises the export worker's total-row helpers. CalculatedTotalValue totals a selected property
 * over a list of entries, StaticTotalValue holds one fixed value, and TotalRow collects such
 * values for a set of report columns. SetUp hands a mocked dependency container to the static
 * IoC.CreateIoC, so the classes under test get their localizer and loggers from mocks. It also
 * builds two EntryModel rows and the reflected property list that the tests read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VELRITIX.Worker.Export.Helpers.Reports.Models.TotalRow;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.ExportReports.Services.Utilities;

[TestFixture]
public class ReportTotalRowTests
{
    #region SetUp

    [SetUp]
    public void SetUp()
    {
        _localizerMock = new Mock<ILocalizer>();
        _languageLocalizerMock = new Mock<ILanguageLocalizer>();

        // IoC.CreateIoC is a static call, so the container mock is rebuilt in every SetUp;
        // otherwise setups made for one test could reach the next.
        var iocMock = new Mock<IDependencyInjection>();
        IoC.CreateIoC(iocMock.Object);
        iocMock.Setup(ioc => ioc.Get<ILocalizer>())
               .Returns(_localizerMock.Object);
        // Only the en-US culture is wired, which matches the FormatColumnParameters the tests use.
        // Any key localized through that culture comes back as "Test string".
        _localizerMock.Setup(l => l.Get(Culture))
                      .Returns(_languageLocalizerMock.Object);
        _languageLocalizerMock.Setup(l => l.Localize(It.IsAny<string>()))
                              .Returns("Test string");

        // EntryModel has two public instance properties, so this list holds two entries; the
        // row-count test relies on that number.
        Properties = typeof(EntryModel).GetProperties(BindingFlags.Instance | BindingFlags.Public);
        // CalculatedProperty values 1 and 2 make the expected sum 3. NotCalculatedProperty holds
        // plain objects that cannot be summed.
        EntryModels = new List<EntryModel>
        {
            new EntryModel
            {
                CalculatedProperty = 1,
                NotCalculatedProperty = new object()
            },
            new EntryModel
            {
                CalculatedProperty = 2,
                NotCalculatedProperty = new object()
            }
        };
        // The type argument T, inferred from the mock argument, decides which ILogger<T> the
        // container returns from GetLazy.
        SetUpLogMock(iocMock, _calculatedFieldLoggerMock);
        SetUpLogMock(iocMock, _columnFormaterLoggerMock);
    }

    [TearDown]
    public void TearDown()
    {
        // Everything is cleared so each test starts from the state SetUp builds and nothing
        // carries over between cases.
        _localizerMock = null;
        _languageLocalizerMock = null;
        Properties = null;
        EntryModels = null;
        _calculatedFieldLoggerMock = null;
        _columnFormaterLoggerMock = null;
    }

    #endregion

    #region Tests

    [TestCase(nameof(EntryModel.CalculatedProperty))]
    public void CalculatedTotalValue_GetCorrectValue(string propertyName)
    {
        // Without a formater the result is the sum's ToString: 1 + 2 = 3 gives "3".
        var target = new CalculatedTotalValue<EntryModel, int>(propertyName, EntryModels, x => x.CalculatedProperty);
        var result = target.GetValue();
        ClassicAssert.NotNull(result);
        ClassicAssert.AreEqual(GetTotalValue().ToString(), result);
    }

    [TestCase(nameof(EntryModel.CalculatedProperty))]
    public void CalculatedTotalValue_GetCorrectValue_WithFormating(string propertyName)
    {
        var formater = GetIntegerFormater();
        // With a formater, GetValue(parameters) must equal the formater's own output for the
        // total. The expected value is produced by the same formater, so the test checks
        // delegation rather than the format itself.
        var target = new CalculatedTotalValue<EntryModel, int>(propertyName, EntryModels, x => x.CalculatedProperty, formater);
        var parameters = new FormatColumnParameters("en-US");
        var result = target.GetValue(parameters);
        var expected = formater.FormatTypedValue(parameters, GetTotalValue());
        ClassicAssert.NotNull(result);
        ClassicAssert.AreEqual(expected, result);
    }

    [TestCase(nameof(EntryModel.NotCalculatedProperty))]
    public void CalculatedTotalValue_GetDefaultValueForNotCalculatedField(string propertyName)
    {
        // When the selected type is object there is nothing to sum, and the value is expected to
        // be an empty string rather than null.
        var target = new CalculatedTotalValue<EntryModel, object>(propertyName, EntryModels, x => x.NotCalculatedProperty);
        var result = target.GetValue();
        ClassicAssert.NotNull(result);
        ClassicAssert.AreEqual(result, string.Empty);
    }

    [TestCase(nameof(EntryModel.CalculatedProperty))]
    public void StaticTotalValue_GetNullValueAsEmpty(string propertyName)
    {
        // A null static value must come back as an empty string, not null.
        var target = new StaticTotalValue<object>(propertyName, null);
        var result = target.GetValue();
        ClassicAssert.AreEqual(string.Empty, result);
    }

    [TestCase(nameof(EntryModel.CalculatedProperty))]
    public void StaticTotalValue_GetValue(string propertyName)
    {
        var value = 1;
        // An unformatted static int is expected as its plain ToString, so 1 gives "1".
        var target = new StaticTotalValue<int>(propertyName, value);
        var result = target.GetValue();
        ClassicAssert.AreEqual(value.ToString(), result);
    }

    [TestCase(nameof(EntryModel.CalculatedProperty))]
    public void StaticTotalValue_GetFormatedValue(string propertyName)
    {
        var value = 1;
        var formater = GetIntegerFormater();
        var target = new StaticTotalValue<int>(propertyName, value, formater);
        var parameters = new FormatColumnParameters("en-US");
        var result = target.GetValue(parameters);
        ClassicAssert.AreEqual(formater.FormatTypedValue(parameters, value)
                                       .ToString()
           , result);
    }

    [TestCase(nameof(EntryModel.CalculatedProperty))]
    public void CreateTotalRowList_CorrectResult(string propertyName)
    {
        var target = GetTargetTotalRow(propertyName);
        var columnFormatingParameters = new FormatColumnParameters("en-US");
        // One output value is expected per reflected property (two here), even though the row
        // holds a total for only one column.
        var result = target.GetTotalRowValues(Properties, columnFormatingParameters);
        ClassicAssert.NotNull(result);
        ClassicAssert.AreEqual(result.Count(), Properties.Count());
    }

    [TestCase(nameof(EntryModel.CalculatedProperty))]
    public void CreateTotalRowDictionary_CorrectResult(string propertyName)
    {
        var target = GetTargetTotalRow(propertyName);
        var columnFormatingParameters = new FormatColumnParameters("en-US");
        // The map is keyed by property name and holds one entry per total value added to the row,
        // here exactly one.
        var result = target.GetTotalRowValuesMap(EntryModels, Properties, columnFormatingParameters);
        ClassicAssert.NotNull(result);
        ClassicAssert.IsTrue(result.ContainsKey(propertyName));
        ClassicAssert.AreEqual(result.Count, target.GetTotalValuesCount());
    }

    #endregion

    #region Helpers

    private void SetUpLogMock<T>(Mock<IDependencyInjection> iocMock, Mock<ILogger<T>> loggerMock)
    {
        // A new logger mock is created here, and the Lazy returns that instance once the container
        // resolves it.
        loggerMock = new Mock<ILogger<T>>();
        iocMock.Setup(o => o.GetLazy<ILogger<T>>())
               .Returns(new Lazy<ILogger<T>>(() => loggerMock.Object));
    }

    private int GetTotalValue()
    {
        // The reference total computed in the test, 1 + 2 = 3 for the rows built in SetUp.
        return EntryModels.Sum(x => x.CalculatedProperty);
    }

    private FormulaFormater<int> GetIntegerFormater()
    {
        // The formula adds 5 before converting, so a formatted total differs from the plain
        // ToString and a skipped formater would be visible.
        return new FormulaFormater<int>(x => (x + 5).ToString());
    }

    private TotalRow GetTargetTotalRow(string propertyName)
    {
        // Builds a bottom-positioned row with one calculated total over CalculatedProperty, which
        // gives GetTotalValuesCount a known value of one.
        var totalRow = new TotalRow(Position.Bottom, "RPT_COLUMN_TOTALTOTAL");
        totalRow.AddTotalValue(new CalculatedTotalValue<EntryModel, int>(propertyName, EntryModels, x => x.CalculatedProperty));
        return totalRow;
    }

    private const string Culture = "en-US";

    #endregion

    private Mock<ILocalizer> _localizerMock;
    private Mock<ILanguageLocalizer> _languageLocalizerMock;
    private Mock<ILogger<CalculatedTotalValue<EntryModel, object>>> _calculatedFieldLoggerMock;
    private Mock<ILogger<TypedColumnFormater<int>>> _columnFormaterLoggerMock;

    private IEnumerable<PropertyInfo> Properties { get; set; }
    private IEnumerable<EntryModel> EntryModels { get; set; }
}
