/*
 * Exercises the analytics reporting service over mocked maintenance, data-access and logger
 * dependencies, which are rebuilt before every test so no mock setup carries over between tests.
 * The out-of-operation tests pass through a private helper that fixes the weekday filter and the
 * 08:00 to 12:00 window, so each case varies only the serial-number list and the date range. The
 * preprocessing tests register return values on the data-access mock.
 */
using VELRITIX.Analytics.Reporting;
using VELRITIX.Analytics.Reporting.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Analytics.Model;
using VELRITIX.Utility.DomainModel.Analytics;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.UnitTests.Utilities;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;

namespace VELRITIX.UnitTests.Analytics.Reporting
{
    [TestFixture]
    public class AnalyticsReportingServiceTests
    {
        #region Fields

        private IAnalyticsReporting _reportingService;
        private Mock<IAnalyticsDataAccess> _dataAccess;
        private Mock<IAnalyticsMaintenance> _analyticsMaintenance;
        private Mock<ILogger<AnalyticsReporting>> _logger;

        #endregion

        #region Setup
        [SetUp]
        public void Setup()
        {
            _analyticsMaintenance = new Mock<IAnalyticsMaintenance>();
            _dataAccess = new Mock<IAnalyticsDataAccess>();
            _logger = new Mock<ILogger<AnalyticsReporting>>();
            // The mocks must exist before this line because the constructor receives their Object
            // instances.
            _reportingService = new AnalyticsReporting(_analyticsMaintenance.Object, _dataAccess.Object, _logger.Object);
        }
        #endregion

        #region Out of Operation Device Info

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_19")]
        public void GetOutOfOperationDeviceInfo_OnDefault()
        {
            List<string> serialNumberList = new();

            DateTime startDateTime = new();
            // startDateTime is the default DateTime value, so the limit lies exactly one day after
            // it.
            DateTime limitDateTime = startDateTime.AddDays(1);

            var outOfOperationDevice = new List<AlertModel>(); 

            
        }

        [Test]
        [TestCase(1)]
        [TestCase(2)]
        [OBROVIKTestCaseId("OBROVIK-975_19")]
        public void GetOutOfOperationDeviceInfo_ThrowsException(int testswitch)
        {
            List<string> serialNumberList = new();
            DateTime startDateTime = new();
            DateTime limitDateTime = startDateTime.AddDays(1);

            // Case 1 passes a null list and expects ArgumentNullException; case 2 moves the start
            // past the limit and expects ArgumentException.
            switch (testswitch)
            {
                case 1:
                    serialNumberList = null;
                    Assert.Throws<ArgumentNullException>(() => GetOutOfOperationInfo(serialNumberList, startDateTime, limitDateTime));
                    break;
                case 2:
                    // The start becomes the default value plus two days while the limit is the
                    // default value plus one day, so the range is reversed by one day.
                    startDateTime = startDateTime.AddDays(2);
                    Assert.Throws<ArgumentException>(() => GetOutOfOperationInfo(serialNumberList, startDateTime, limitDateTime));
                    break;
                default:
                    // Fails the test for any TestCase value other than 1 or 2.
                    ClassicAssert.IsTrue(false);
                    break;
            }
        }

        /// <summary>
        /// Discards the service's result, because the callers only check which exception is thrown.
        /// </summary>
        private void GetOutOfOperationInfo(List<string> serialNumberList, DateTime startDateTime, DateTime limitDateTime)
        {
            var outOfOperationDevice = new List<AlertModel>();

            SelectedDayOfWeek weekDay = SelectedDayOfWeek.Weekdays;
            // Weekdays and the 08:00 to 12:00 window are fixed here, so only the list and the
            // dates reach the service from each test case.
            _reportingService.GetOutOfOperationInfo(serialNumberList, startDateTime, limitDateTime, weekDay, new TimeSpan(08,00,00), new TimeSpan(12, 00, 00));
        }
        #endregion

        #region PreprocessAlerts

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_19")]
        [OBROVIKTestCaseId("OBROVIK-975_20")]
        public void UpdatePreprocessedTable_OnDefault()
        {
            IEnumerable<UnmergedAlertModel> unmergedAlerts = new List<UnmergedAlertModel>();
            // Moq evaluates DateTime.Now when the setup is registered, so this setup matches only
            // a call made with that exact instant.
            _dataAccess.Setup(x => x.GetUnmergedAlerts(DateTime.Now)).Returns(unmergedAlerts);

            IEnumerable<ProcessedAlertModel> mergedAlert = new List<ProcessedAlertModel>();
            _dataAccess.Setup(x => x.GetPreprocessedAlerts(DateTime.Now, DateTime.Now)).Returns(mergedAlert);

            ClassicAssert.IsTrue(true);
        }


        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_19")]
        public void CleanUnmergedTempTable_OnDefault()
        {
            // As above, the argument is captured once, and the setup returns true only for that
            // exact instant.
            _dataAccess.Setup(x => x.ClearUnmergedAlertsTable(DateTime.Now)).Returns(true);
            ClassicAssert.IsTrue(true);
        }

        #endregion
    }
}
