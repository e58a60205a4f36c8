/*
 * Tests DashboardController on its own, with IDashboardService and ILogger replaced by Moq mocks
 * and a mocked IDependencyInjection handed to IoC.CreateIoC before the controller is built. Each
 * dashboard endpoint gets two tests. In the success test the mocked service returns a prepared
 * object, and the test checks that the controller wraps that same object in an ObjectResult. In
 * the failure test the service throws NullReferenceException, and the test checks that the
 * controller still returns an ObjectResult whose status code is 500.
 */
using Moq;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using VELRITIX.Service.Dashboard.Controllers;
using VELRITIX.Service.Dashboard.Services.Abstract;
using VELRITIX.Utility.DomainModel.Dashboard;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using State = System.Net.HttpStatusCode;

namespace VELRITIX.UnitTests.Dashboard.Controllers;

[TestFixture]
internal sealed class DashboardControllerTests
{
    /// <summary>
    /// Created once per fixture instance rather than in SetUp, so every test passes the same mock
    /// container to IoC.CreateIoC; the controller's own collaborators are rebuilt in SetUp.
    /// </summary>
    private readonly Mock<IDependencyInjection> _ioc = new();
    private DashboardController _controller;
    private Mock<ILogger<DashboardController>> _logger;
    private Mock<IDashboardService> _dashboardService;

    /// <summary>
    /// Runs before each test so mock setups and thrown-exception configurations from one test never
    /// leak into the next.
    /// </summary>
    [SetUp]
    public void SetUp()
    {
        _logger = new Mock<ILogger<DashboardController>>();
        _dashboardService = new Mock<IDashboardService>();

        // Called before the controller is constructed, so the mocked container is already
        // registered when the constructor runs.
        IoC.CreateIoC(_ioc.Object);
        
        _controller = new DashboardController(_dashboardService.Object, _logger.Object);
    }

    /// <summary>
    /// Drops the references so a test cannot accidentally reuse another test's controller or mocks.
    /// </summary>
    [TearDown]
    public void TearDown()
    {
        _controller = null;
        _dashboardService = null;
        _logger = null;
    }

    [Test]
    public void GetTaskStatictics_NormalFlow_Success()
    {
        var dummyTaskStaticticsInformation = new TaskStaticticsInformation
        {
            ActiveTaskCount = 5,
            ActiveTaskAverageProgress = 75,
        };

        // The setup takes no arguments, so the controller only has to call the service once and
        // pass its return value through.
        _dashboardService.Setup(x => x.GetTaskStatictics()).Returns(dummyTaskStaticticsInformation);

        // The as cast yields null if the action returns a non-ObjectResult such as a plain
        // StatusCodeResult, so the following NotNull checks both presence and result type.
        var result = _controller.GetTaskStatictics() as ObjectResult;
        ClassicAssert.NotNull(result);

        var value = result.Value as TaskStaticticsInformation;
        // AreEqual goes through the type's Equals, so it passes when the controller returns the
        // same instance the mock produced.
        ClassicAssert.AreEqual(dummyTaskStaticticsInformation, value);
    }

    [Test]
    public void GetTaskStatictics_Fails_InternalServerError()
    {
        // HttpStatusCode is aliased as State, so the expected value is the enum member whose
        // numeric value is 500.
        var expectedErrorCode = State.InternalServerError;
        // Any exception type would exercise the catch path; NullReferenceException is simply the
        // one the mock throws here.
        _dashboardService.Setup(x => x.GetTaskStatictics()).Throws<NullReferenceException>();
        var result = _controller.GetTaskStatictics() as ObjectResult;

        ClassicAssert.NotNull(result);
        // StatusCode on ObjectResult is a nullable int; checking it first keeps the .Value access
        // below from throwing and hiding the real failure.
        ClassicAssert.NotNull(result.StatusCode);
        ClassicAssert.AreEqual(expectedErrorCode, (State)result.StatusCode.Value);
    }

    [Test]
    public void GetDevicesStatusStatistic_NormalFlow_Success()
    {
        var dummyDeviceStatusStatisticInformation = new DeviceStatusStatisticInformation
        {
            Ready = 100,
            Offline = 5,
        };

        _dashboardService.Setup(x => x.GetDevicesStatusStatistic()).Returns(dummyDeviceStatusStatisticInformation);

        // Unlike the first success test, the raw IActionResult is checked for null before the
        // cast, so a failure shows whether the action returned nothing or returned the wrong
        // result type.
        var result = _controller.GetDevicesStatusStatistic();

        ClassicAssert.NotNull(result);

        var objectResult = result as ObjectResult;
        ClassicAssert.NotNull(objectResult);

        var value = objectResult.Value as DeviceStatusStatisticInformation;
        ClassicAssert.NotNull(value);
        ClassicAssert.AreEqual(dummyDeviceStatusStatisticInformation, value);
    }

    [Test]
    public void GetDevicesStatusStatistic_Fails_InternalServerError()
    {
        var expectedErrorCode = State.InternalServerError;
        _dashboardService.Setup(x => x.GetDevicesStatusStatistic()).Throws<NullReferenceException>();
        var result = _controller.GetDevicesStatusStatistic() as ObjectResult;

        ClassicAssert.NotNull(result);
        ClassicAssert.NotNull(result.StatusCode);
        ClassicAssert.AreEqual(expectedErrorCode, (State)result.StatusCode.Value);
    }

    [Test]
    [TestCase(1, 5)]
    public void GetHighestCumulativeErrorsPerDevice_NormalFlow_Success(int viewId, int topRecordCount)
    {
        var dummyHighestCumulativeErrorsPerDevice = new[]
        {
            new HighestCumulativeErrorsPerDevice
            {
                DeviceId = "PD_KY0000000055",
                ModelName = "TASKalfa 2551ci",
                SerialNumber = "SN_00000",
                TotalCumulativeErrors = 100
            }
        };

        // The date argument is matched with It.IsAny, so the test does not depend on how the
        // controller turns the null third argument into the value it passes on.
        _dashboardService.Setup(x => x.GetHighestCumulativeErrorsPerDevice(It.IsAny<int>(), It.IsAny<int>(), It.IsAny<DateTime>())).Returns(dummyHighestCumulativeErrorsPerDevice);

        // Casting to OkObjectResult rather than ObjectResult requires the success path to produce
        // the 200 Ok result type specifically.
        var result = _controller.GetHighestCumulativeErrorsPerDevice(viewId, topRecordCount, null) as OkObjectResult;
        ClassicAssert.NotNull(result);

        var value = result.Value as IEnumerable<HighestCumulativeErrorsPerDevice>;
        // AreSame checks reference identity, so the controller must return the service's array
        // itself; wrapping, copying or re-enumerating it into a new collection would fail this
        // assertion.
        ClassicAssert.AreSame(dummyHighestCumulativeErrorsPerDevice, value);
    }

    [Test]
    [TestCase(1, 5)]
    public void GetHighestCumulativeErrorsPerDevice_Fails_InternalServerError(int viewId, int topRecordCount)
    {
        var expectedErrorCode = State.InternalServerError;
        _dashboardService.Setup(x => x.GetHighestCumulativeErrorsPerDevice(It.IsAny<int>(), It.IsAny<int>(), It.IsAny<DateTime>())).Throws<NullReferenceException>();
        // The failure case casts to ObjectResult, not OkObjectResult, because the error response
        // is expected to be a different ObjectResult carrying status 500.
        var result = _controller.GetHighestCumulativeErrorsPerDevice(viewId, topRecordCount, null) as ObjectResult;

        ClassicAssert.NotNull(result);
        ClassicAssert.NotNull(result.StatusCode);
        ClassicAssert.AreEqual(expectedErrorCode, (State)result.StatusCode.Value);
    }

    [Test]
    [TestCase(1, 5)]
    public void GetFewestRemainingDaysPerModel_NormalFlow_Success(int viewId, int topRecordCount)
    {
        var dummyFewestRemainingDaysPerModel = new[]
        {
            new FewestRemainingDaysPerModel
            {
                DeviceId = "PD_KYQJK9Z12000",
                SerialNumber = "QJK9Z12000",
                ModelName = "TASKalfa 2551ci",
                TonerContainerName = "TK-000",
                ExpectedRemainingDays = 5
            },
        };

        // This service method takes only the view id and record count; no date filter is involved.
        _dashboardService.Setup(x => x.GetFewestRemainingDaysPerModel(It.IsAny<int>(), It.IsAny<int>())).Returns(dummyFewestRemainingDaysPerModel);

        var result = _controller.GetFewestRemainingDaysPerModel(viewId, topRecordCount) as OkObjectResult;
        ClassicAssert.NotNull(result);

        var value = result.Value as IEnumerable<FewestRemainingDaysPerModel>;
        // Same identity check as the other list endpoints: the array built above must reach the
        // response unchanged.
        ClassicAssert.AreSame(dummyFewestRemainingDaysPerModel, value);
    }

    [Test]
    [TestCase(1, 5)]
    public void GetFewestRemainingDaysPerModel_Fails_InternalServerError(int viewId, int topRecordCount)
    {
        var expectedErrorCode = State.InternalServerError;
        _dashboardService.Setup(x => x.GetFewestRemainingDaysPerModel(It.IsAny<int>(), It.IsAny<int>())).Throws<NullReferenceException>();
        var result = _controller.GetFewestRemainingDaysPerModel(viewId, topRecordCount) as ObjectResult;

        ClassicAssert.NotNull(result);
        ClassicAssert.NotNull(result.StatusCode);
        ClassicAssert.AreEqual(expectedErrorCode, (State)result.StatusCode.Value);
    }

    [Test]
    [TestCase(1, 5)]
    public void GetLowestTonerPercentagePerModel_NormalFlow_Success(int viewId, int topRecordCount)
    {
        var dummyLowestTonerPercentagePerModel = new[]
        {
            new LowestTonerPercentagePerModel
            {
                DeviceId = "PD_KYQJK9Z12000",
                SerialNumber = "QJK9Z12000",
                ModelName = "TASKalfa 2551ci",
                TonerContainerName = "TK-000",
                TonerLevel = 10
            },
        };

        // The toner level of 10 is only sample data; nothing in this test sorts or filters by it.
        _dashboardService.Setup(x => x.GetLowestTonerPercentagePerModel(It.IsAny<int>(), It.IsAny<int>())).Returns(dummyLowestTonerPercentagePerModel);

        var result = _controller.GetLowestTonerPercentagePerModel(viewId, topRecordCount) as OkObjectResult;
        ClassicAssert.NotNull(result);

        var value = result.Value as IEnumerable<LowestTonerPercentagePerModel>;
        ClassicAssert.AreSame(dummyLowestTonerPercentagePerModel, value);
    }

    [Test]
    [TestCase(1, 5)]
    public void GetLowestTonerPercentagePerModel_Fails_InternalServerError(int viewId, int topRecordCount)
    {
        var expectedErrorCode = State.InternalServerError;
        _dashboardService.Setup(x => x.GetLowestTonerPercentagePerModel(It.IsAny<int>(), It.IsAny<int>())).Throws<NullReferenceException>();
        // Same failure pattern as the other endpoints: any exception from the service must turn
        // into an ObjectResult with status 500 instead of escaping the action.
        var result = _controller.GetLowestTonerPercentagePerModel(viewId, topRecordCount) as ObjectResult;

        ClassicAssert.NotNull(result);
        ClassicAssert.NotNull(result.StatusCode);
        ClassicAssert.AreEqual(expectedErrorCode, (State)result.StatusCode.Value);
    }

    [Test]
    [TestCase(1, 5)]
    public void GetHighestDeviceCountersPerModel_NormalFlow_Success(int viewId, int topRecordCount)
    {
        var dummyHighestDeviceCountersPerModel = new[]
        {
            new HighestDeviceCountersPerModel
            {
                DeviceId = "PD_KYQJK9Z12000",
                SerialNumber = "QJK9Z12000",
                ModelName = "TASKalfa 2551ci",
                BlackAndWhite = 500,
                Color = 500,
                Total = 1000
            },
        };

        _dashboardService.Setup(x => x.GetHighestDeviceCountersPerModel(It.IsAny<int>(), It.IsAny<int>())).Returns(dummyHighestDeviceCountersPerModel);

        var result = _controller.GetHighestDeviceCountersPerModel(viewId, topRecordCount) as OkObjectResult;
        ClassicAssert.NotNull(result);

        var value = result.Value as IEnumerable<HighestDeviceCountersPerModel>;
        ClassicAssert.AreSame(dummyHighestDeviceCountersPerModel, value);
    }

    [Test]
    [TestCase(1, 5)]
    public void GetHighestDeviceCountersPerModel_Fails_InternalServerError(int viewId, int topRecordCount)
    {
        var expectedErrorCode = State.InternalServerError;
        _dashboardService.Setup(x => x.GetHighestDeviceCountersPerModel(It.IsAny<int>(), It.IsAny<int>())).Throws<NullReferenceException>();
        // Last endpoint under test; it repeats the exception-to-500 check so that every dashboard
        // action shown here has both a success and a failure test.
        var result = _controller.GetHighestDeviceCountersPerModel(viewId, topRecordCount) as ObjectResult;

        ClassicAssert.NotNull(result);
        ClassicAssert.NotNull(result.StatusCode);
        ClassicAssert.AreEqual(expectedErrorCode, (State)result.StatusCode.Value);
    }
}
