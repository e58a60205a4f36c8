/*
 * Unit tests for the dashboard service, checking that each query it exposes hands back what the
 * dashboard data-access layer returns. Before each test, a fresh data-access mock is built and
 * passed with a logger mock into a new DashboardService. Each test then programs one data-access
 * method to return a prepared object, calls the matching service method and asserts on the result.
 * No test verifies calls on either mock or the argument values they receive.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Dashboard;
using VELRITIX.Service.Dashboard.Services.Abstract;
using VELRITIX.Utility.DomainModel.Dashboard;
using Microsoft.Extensions.Logging;
using Moq;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.Dashboard.Services
{
    [TestFixture]
    internal sealed class DashboardServiceTests
    {
        private IDashboardService _dashboardService;
        private Mock<IDashboardDataAccess> _dashboardDataAccess;
        /// <summary>
        /// Readonly and created once with the fixture instance, so unlike the data-access mock it
        /// is not rebuilt by SetUp; no test programs or verifies it, it only satisfies the service
        /// constructor.
        /// </summary>
        private readonly Mock<ILogger<IDashboardService>> _logger = new();

        #region SetUp and TearDown methods.
        [SetUp]
        public void SetUp()
        {
            // Rebuilt before every test so that a setup made in one test cannot affect another.
            // The service is then built on this new mock, so the mock must exist before the
            // constructor call.
            _dashboardDataAccess = new Mock<IDashboardDataAccess>();
            _dashboardService = new DashboardService(_dashboardDataAccess.Object,_logger.Object);
        }

        [TearDown]
        public void TearDown()
        {
            // Clears the per-test objects so no test can reach the previous test's service or mock
            // through these fields.
            _dashboardService = null;
            _dashboardDataAccess = null;
        }
        #endregion

        #region TestCases

        [Test]
        public void GetTaskStatictics_NormalFlow_Success()
        {
            //Setup the mock behavior.
            var taskStaticticsMock= new TaskStaticticsInformation
            {
                ActiveTaskCount = 5,
                ActiveTaskAverageProgress = 60,
            };
            // The service is expected to hand back this exact object unchanged.
            _dashboardDataAccess.Setup(x => x.GetTaskStatictics()).Returns(taskStaticticsMock);


            var result =_dashboardService.GetTaskStatictics();

            //Compare the expected and actual results.
            ClassicAssert.AreEqual(taskStaticticsMock, result);
        }

        [Test]
        public void GetDeviceStatusStatisticInformation_NormalFlow_Success()
        {
            //Setup the mock behavior.
            var deviceStatusStatisticInformationMock = new DeviceStatusStatisticInformation()
            {
                Ready = 100,
                Offline = 5,
            };
            _dashboardDataAccess.Setup(x => x.GetDeviceStatusStatisticInformation()).Returns(deviceStatusStatisticInformationMock);


            // The service method name differs from the data-access method it is expected to
            // delegate to.
            var result = _dashboardService.GetDevicesStatusStatistic();

            //Compare the expected and actual results.
            ClassicAssert.AreEqual(deviceStatusStatisticInformationMock, result);
        }

        [Test]
        [TestCase(1, 5)]
        public void GetHighestCumulativeErrorsPerDevice_NormalFlow_Success(int viewId, int topRecordCount)
        {
            //Setup the mock behavior.
            var highestCumulativeErrorsPerDeviceMock = new[]
            {
                new HighestCumulativeErrorsPerDevice()
                {
                    // Sample row values only; the assertion compares the whole array, not these
                    // fields.
                    DeviceId = "PD_KY0000000055",
                    ModelName = "TASKalfa 2551ci",
                    SerialNumber = "SN_00000",
                    TotalCumulativeErrors = 100
                }
            };

            // Set the start date to one month back from today
            DateTime startDate = DateTime.UtcNow.AddMonths(-1);

            // It.IsAny matches any viewId, topRecordCount and date, so the test proves the result
            // is passed through but not that the arguments are forwarded. The date computed above
            // only needs to be some DateTime.
            _dashboardDataAccess.Setup(x => x.GetHighestCumulativeErrorsPerDevice(It.IsAny<int>(), It.IsAny<int>(), It.IsAny<DateTime>()))
                   .Returns(highestCumulativeErrorsPerDeviceMock);


            // AreSame below requires the identical array instance, so the service must return the
            // data-access result rather than a copy or a filtered sequence.
            var result = _dashboardService.GetHighestCumulativeErrorsPerDevice(viewId, topRecordCount, startDate);

            //Compare the expected and actual results.
            ClassicAssert.AreSame(highestCumulativeErrorsPerDeviceMock, result);
        }

        [Test]
        [TestCase(1, 5)]
        public void GetFewestRemainingDaysPerModel_NormalFlow_Success(int viewId, int topRecordCount)
        {
            //Setup the mock behavior.
            var fewestRemainingDaysPerModelMock = new[]
             {
                new FewestRemainingDaysPerModel()
                {
                    DeviceId = "PD_KYQJK9Z12000",
                    SerialNumber = "QJK9Z12000",
                    ModelName = "TASKalfa 2551ci",
                    TonerContainerName = "TK-000",
                    ExpectedRemainingDays = 1
                }
             };

            // This query takes only the view and record count, with no date, and any values match.
            _dashboardDataAccess.Setup(x => x.GetFewestRemainingDaysPerModel(It.IsAny<int>(), It.IsAny<int>()))
                   .Returns(fewestRemainingDaysPerModelMock);


            // As above, AreSame demands the very array the mock returned.
            var result = _dashboardService.GetFewestRemainingDaysPerModel(viewId, topRecordCount);

            //Compare the expected and actual results.
            ClassicAssert.AreSame(fewestRemainingDaysPerModelMock, result);
        }

        [Test]
        [TestCase(1, 5)]
        public void GetLowestTonerPercentagePerModel_NormalFlow_Success(int viewId, int topRecordCount)
        {
            //Setup the mock behavior.
            var lowestTonerPercentagePerModelMock = new[]
             {
                new LowestTonerPercentagePerModel()
                {
                    DeviceId = "PD_KYQJK9Z12000",
                    SerialNumber = "QJK9Z12000",
                    ModelName = "TASKalfa 2551ci",
                    TonerContainerName = "TK-000",
                    TonerLevel = 5
                }
             };

            // Any two ints match here, so the test case values 1 and 5 are not checked against
            // what reaches the data layer.
            _dashboardDataAccess.Setup(x => x.GetLowestTonerPercentagePerModel(It.IsAny<int>(), It.IsAny<int>()))
                   .Returns(lowestTonerPercentagePerModelMock);


            var result = _dashboardService.GetLowestTonerPercentagePerModel(viewId, topRecordCount);

            //Compare the expected and actual results.
            ClassicAssert.AreSame(lowestTonerPercentagePerModelMock, result);
        }

        [Test]
        [TestCase(1, 5)]
        public void GetHighestDeviceCountersPerModel_NormalFlow_Success(int viewId, int topRecordCount)
        {
            //Setup the mock behavior.
            var highestDeviceCountersPerModelMock = new[]
             {
                new HighestDeviceCountersPerModel()
                {
                    // Total equals BlackAndWhite plus Color here (10 + 10 = 20), but nothing in
                    // the test depends on that sum.
                    ModelName = "TASKalfa 2551ci",
                    BlackAndWhite = 10,
                    Color = 10,
                    Total = 20
                }
             };

            // Same pass-through pattern: any arguments return the prepared array, which must come
            // back as the same instance.
            _dashboardDataAccess.Setup(x => x.GetHighestDeviceCountersPerModel(It.IsAny<int>(), It.IsAny<int>()))
                   .Returns(highestDeviceCountersPerModelMock);


            var result = _dashboardService.GetHighestDeviceCountersPerModel(viewId, topRecordCount);

            //Compare the expected and actual results.
            ClassicAssert.AreSame(highestDeviceCountersPerModelMock, result);
        }
        #endregion
    }
}
