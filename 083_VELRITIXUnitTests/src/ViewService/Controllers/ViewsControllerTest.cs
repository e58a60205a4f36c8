/*
 * Unit tests for ViewsController. Each test builds the controller over Moq mocks of the view
 * service, export service, request container and logger, calls one action directly, and checks the
 * MVC result type, status code and payload it returns. SetUp runs before every test: it registers
 * a mocked dependency-injection container with IoC so that IFeatureStateProvider lookups resolve
 * to a FeatureManager, then constructs a fresh controller, so no mock setup carries from one test
 * to the next. Most actions get three kinds of test: bad input expecting 400, a service returning
 * null or false expecting 404, and a normal flow where the mocked service result must come back in
 * the response. Static tuple arrays feed the table-driven bad-parameter tests through
 * TestCaseSource.
 */
using System.Text;
using VELRITIX.Service.View.Controllers;
using VELRITIX.Service.View.Services;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.Enums;
using VELRITIX.Utility.DomainModel.DeviceList.ViewModels.Node;
using VELRITIX.Worker.Export.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System.Net;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.FeatureSupport;

namespace VELRITIX.UnitTests.ViewService.Controllers;

/// <summary>
/// Every test runs against a controller and mocks created in SetUp, so tests may run in any order
/// without seeing each other's setups.
/// </summary>
[TestFixture]
public class ViewsControllerTest
{
    /// <summary>
    /// These mocks are created with Moq's default loose behaviour, so any call a test did not set
    /// up returns the return type's default instead of throwing; the not-found tests still set null
    /// or false explicitly to make the case visible.
    /// </summary>
    private Mock<ILogger<ViewsController>> _loggerMock;
    private Mock<IRequestContainer> _requestContainerMock;
    /// <summary>
    /// This is the mock whose setups decide each outcome; tests arrange the service calls they
    /// expect with the same argument values they later pass to the controller, because Moq matches
    /// setup arguments with Equals.
    /// </summary>
    private Mock<IViewService> _viewServiceMock;
    /// <summary>
    /// Handed to the controller constructor; no test here gives it a setup.
    /// </summary>
    private Mock<IExportService> _exportServiceMock;
    private MockControllerContext _controllerContext;
    private ViewsController _viewController;
    
    /// <summary>
    /// Sixty-five characters; Add_BadParam and the bad-parameter tables expect any folder or view
    /// name this long to be rejected with 400.
    /// </summary>
    private const string LONG_INVALID_NAME = "12345678901234567890123456789012345678901234567890123456789012345";

    /// <summary>
    /// Item1 is the folder id and Item2 the new name passed to Rename. The first two rows use ids 0
    /// and -5 with an empty name. The last two keep the valid id 1 and vary only the name, empty or
    /// 65 characters, so the name check is exercised on its own.
    /// </summary>
    private static readonly Tuple<int, string>[] RenameViewFolderBadParams =
    {
        Tuple.Create(0, ""),
        Tuple.Create(-5, ""),
        Tuple.Create(1, ""),
        Tuple.Create(1, LONG_INVALID_NAME)
    };

    private static readonly Tuple<DynamicViewModel, int>[] AddDynamicViewBadParams =
    {
        Tuple.Create(new DynamicViewModel { Id = 2, Name = LONG_INVALID_NAME }, 1),
        Tuple.Create(new DynamicViewModel { Id = 3, Name = "" }, 1),
        Tuple.Create(new DynamicViewModel { Id = 4, Name = null }, 1),
        Tuple.Create(new DynamicViewModel { Id = 5, Name = "name", Columns = null }, 1),
        Tuple.Create(new DynamicViewModel { Id = 6, Name = "name", Columns = new List<ColumnsTypes>() }, 1),
        Tuple.Create(new DynamicViewModel { Id = 7, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, Constraint = new Constraint { Filters = null } }, 1),
        Tuple.Create(new DynamicViewModel { Id = 9, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, Constraint = new Constraint { Filters = new List<Filter<ColumnsTypes>> { new Filter<ColumnsTypes> { Property = ColumnsTypes.DeviceName, Condition = Condition.Equal, Value = null } } } }, 1),
        Tuple.Create(new DynamicViewModel { Id = 11, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, Constraint = new Constraint { Filters = new List<Filter<ColumnsTypes>> { new Filter<ColumnsTypes> { Property = ColumnsTypes.DeviceName, Condition = Condition.Equal, Value = "value" } } } }, -1)
    };
        
    /// <summary>
    /// Item1 is the model and Item2 the folder id passed to AddFixed. The first seven rows use
    /// folder 1 and break the model one field at a time: name too long, empty or null; columns null
    /// or empty; device ids null or empty. The last row sends a valid model with two device ids to
    /// folder 0, and AddFixed_BadParam expects 404 for that row instead of 400.
    /// </summary>
    private static readonly Tuple<StaticViewModel, int>[] AddFixedViewBadParams =
    {
        Tuple.Create(new StaticViewModel { Id = 2, Name = LONG_INVALID_NAME }, 1),
        Tuple.Create(new StaticViewModel { Id = 3, Name = "" }, 1),
        Tuple.Create(new StaticViewModel { Id = 4, Name = null }, 1),
        Tuple.Create(new StaticViewModel { Id = 5, Name = "name", Columns = null }, 1),
        Tuple.Create(new StaticViewModel { Id = 6, Name = "name", Columns = new List<ColumnsTypes>() }, 1),
        Tuple.Create(new StaticViewModel { Id = 7, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, DeviceIds = null }, 1),
        Tuple.Create(new StaticViewModel { Id = 8, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, DeviceIds = new List<string>() }, 1),
        Tuple.Create(new StaticViewModel { Id = 9, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, DeviceIds = new List<string> { "deviceId1", "deviceId2" } }, 0)
    };

    /// <summary>
    /// Item1 is the model and Item2 the view id passed to EditDynamic. The first seven rows keep
    /// view id 1 and break the model one field at a time: name too long, empty or null; columns
    /// null or empty; a constraint with a null filter list; a filter with a null value. The last
    /// two rows send an otherwise valid model with view ids 0 and -1. Every row expects 400.
    /// </summary>
    private static readonly Tuple<DynamicViewModel, int>[] EditDynamicViewBadParams =
    {
        Tuple.Create(new DynamicViewModel { Id = 1, Name = LONG_INVALID_NAME }, 1),
        Tuple.Create(new DynamicViewModel { Id = 1, Name = "" }, 1),
        Tuple.Create(new DynamicViewModel { Id = 1, Name = null }, 1),
        Tuple.Create(new DynamicViewModel { Id = 1, Name = "name", Columns = null }, 1),
        Tuple.Create(new DynamicViewModel { Id = 1, Name = "name", Columns = new List<ColumnsTypes>() }, 1),
        Tuple.Create(new DynamicViewModel { Id = 1, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, Constraint = new Constraint { Filters = null } }, 1),
        Tuple.Create(new DynamicViewModel { Id = 1, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, Constraint = new Constraint { Filters = new List<Filter<ColumnsTypes>> { new Filter<ColumnsTypes> { Property = ColumnsTypes.DeviceName, Condition = Condition.Equal, Value = null } } } }, 1),
        Tuple.Create(new DynamicViewModel { Id = 1, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, Constraint = new Constraint { Filters = new List<Filter<ColumnsTypes>> { new Filter<ColumnsTypes> { Property = ColumnsTypes.DeviceName, Condition = Condition.Equal, Value = "value" } } } }, 0),
        Tuple.Create(new DynamicViewModel { Id = 1, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, Constraint = new Constraint { Filters = new List<Filter<ColumnsTypes>> { new Filter<ColumnsTypes> { Property = ColumnsTypes.DeviceName, Condition = Condition.Equal, Value = "value" } } } }, -1)
    };

    /// <summary>
    /// Item1 is the model and Item2 the view id passed to EditFixed. The first seven rows keep view
    /// id 1 with one invalid field each: long, empty or null name; null or empty columns; null or
    /// empty device ids. The last two rows send a valid two-device model with view ids 0 and -1.
    /// Every row expects 400.
    /// </summary>
    private static readonly Tuple<StaticViewModel, int>[] EditFixedViewBadParams =
    {
        Tuple.Create(new StaticViewModel { Id = 1, Name = LONG_INVALID_NAME }, 1),
        Tuple.Create(new StaticViewModel { Id = 1, Name = "" }, 1),
        Tuple.Create(new StaticViewModel { Id = 1, Name = null }, 1),
        Tuple.Create(new StaticViewModel { Id = 1, Name = "name", Columns = null }, 1),
        Tuple.Create(new StaticViewModel { Id = 1, Name = "name", Columns = new List<ColumnsTypes>() }, 1),
        Tuple.Create(new StaticViewModel { Id = 1, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, DeviceIds = null }, 1),
        Tuple.Create(new StaticViewModel { Id = 1, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, DeviceIds = new List<string>() }, 1),
        Tuple.Create(new StaticViewModel { Id = 1, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, DeviceIds = new List<string> { "deviceId1", "deviceId2" } }, 0),
        Tuple.Create(new StaticViewModel { Id = 1, Name = "name", Columns = new List<ColumnsTypes> { ColumnsTypes.Status }, DeviceIds = new List<string> { "deviceId1", "deviceId2" } }, -1)
    };

    [SetUp]
    public void SetUp()
    {
        // New mocks on every run, so a Setup made in one test can never answer a call in another.
        _viewServiceMock = new Mock<IViewService>();
        _exportServiceMock = new Mock<IExportService>();
        _loggerMock = new Mock<ILogger<ViewsController>>();
        _requestContainerMock = new Mock<IRequestContainer>();
            
        // The container mock is passed to IoC.CreateIoC before its GetLazy setup is added. This
        // still works because Moq evaluates setups when a call is made, not when the object is
        // handed out.
        var dependencyInjection = new Mock<IDependencyInjection>();
        IoC.CreateIoC(dependencyInjection.Object);

        // The Lazy is constructed once, when this setup runs, so every
        // GetLazy<IFeatureStateProvider>() call during a test returns that same Lazy. The
        // FeatureManager inside it is built only when Value is first read, and it has no system
        // capabilities.
        dependencyInjection.Setup(o => o.GetLazy<IFeatureStateProvider>())
            .Returns(new Lazy<IFeatureStateProvider>(() => new FeatureManager(
                "OBROVIK", 
                FeatureSet.RS, 
                Brand.Brother, 
                Enumerable.Empty<SysCapability>())));

        // Constructor arguments go in the order view service, export service, request container,
        // logger; the IoC container is already configured by this point.
        _viewController = new ViewsController(
            _viewServiceMock.Object,
            _exportServiceMock.Object,
            _requestContainerMock.Object, 
            _loggerMock.Object);

        _controllerContext = new MockControllerContext(_viewController);
    }

    /// <summary>
    /// SetUp reassigns every field before the next test, so clearing these here only drops
    /// references between runs.
    /// </summary>
    [TearDown]
    public void TearDown()
    {
        _viewServiceMock = null;
        _loggerMock = null;
        _viewController = null;
    }

    /// <summary>
    /// Covers empty, null and 65-character folder names with a null parent. AddFolder has no setup,
    /// and each case must still return a BadRequestObjectResult with 400.
    /// </summary>
    [Test]
    [TestCase("")]
    [TestCase(null)]
    [TestCase(LONG_INVALID_NAME)]
    public void Add_BadParam(string name)
    {
        // Act
        var result = _viewController.Add(name, null);

        // Assert
        ClassicAssert.NotNull(result);

        // The as cast yields null for any other result type, such as OkObjectResult or
        // NotFoundObjectResult, so the NotNull assert below catches a wrong kind of response
        // before the status is read.
        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);

        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }

    /// <summary>
    /// AddFolder is set up only for this exact name and parent. If the controller called it with
    /// other arguments, the loose mock would return the default and the value assert would fail.
    /// </summary>
    [Test]
    [TestCase("New folder", 1)]
    public void Add_NormalFlow(string name, int? parent)
    {
        // Arrange
        int folderId = 1;

        _viewServiceMock
            .Setup(x => x.AddFolder(name, parent))
            .Returns(folderId);

        // Act
        var result = _viewController.Add(name, parent);

        // Assert
        ClassicAssert.NotNull(result);

        // Any ObjectResult subtype passes this cast. The test checks only that Value is the id 1
        // returned by AddFolder.
        var objectResult = result as ObjectResult;
        ClassicAssert.NotNull(objectResult);

        ClassicAssert.AreEqual(objectResult.Value, folderId);
    }

    /// <summary>
    /// Runs once for each of the four table rows and once more with a null tuple. The null case
    /// keeps the defaults below, folder id 1 and a null name, so a missing name is tested with a
    /// valid id.
    /// </summary>
    [Test]
    [TestCaseSource(nameof(RenameViewFolderBadParams))]
    [TestCase(null)]
    public void Rename_BadParam(Tuple<int, string> parameters)
    {
        // Arrange
        int folderId = 1;
        string newFolderName = null;
        
        if (parameters != null)
        {
            folderId = parameters.Item1;
            newFolderName = parameters.Item2;
        }
        
        // Act
        var result = _viewController.Rename(folderId, newFolderName);

        // Assert
        ClassicAssert.NotNull(result);

        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);

        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }

    [Test]
    public void Rename_NormalFlow()
    {
        // Arrange
        int folderId = 1;
        string newFolderName = "NewFolder";
            
        // RenameFolder returning true is the success signal; the action must answer with a bare
        // OkResult carrying no body.
        _viewServiceMock
            .Setup(x => x.RenameFolder(folderId, newFolderName))
            .Returns(true);

        // Act
        var result = _viewController.Rename(folderId, newFolderName);

        // Assert
        ClassicAssert.NotNull(result);

        var okResult = result as OkResult;
        ClassicAssert.NotNull(okResult);

        ClassicAssert.AreEqual(okResult.StatusCode, 200);
    }

    /// <summary>
    /// Folder ids 0 and -10 must give 400. DeleteFolder has no setup here, so if the controller
    /// called it, the call would return false.
    /// </summary>
    [Test]
    [TestCase(0)]
    [TestCase(-10)]
    public void Delete_BadParam(int folderId)
    {
        // Act
        var result = _viewController.Delete(folderId);

        // Assert
        ClassicAssert.NotNull(result);

        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);

        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }
        
    /// <summary>
    /// DeleteFolder returning false for a valid id maps to 404. This keeps a missing folder
    /// distinct from the 400 given for bad input.
    /// </summary>
    [Test]
    [TestCase(1)]
    public void Delete_NotFound(int folderId)
    {
        // arrange
        _viewServiceMock
            .Setup(x => x.DeleteFolder(folderId))
            .Returns(false);

        // Act
        var result = _viewController.Delete(folderId);

        // Assert
        ClassicAssert.NotNull(result);

        var notFoundResult = result as NotFoundObjectResult;
        ClassicAssert.NotNull(notFoundResult);

        ClassicAssert.AreEqual(notFoundResult.StatusCode, 404);
    }

    [Test]
    [TestCase(1)]
    public void Delete_NormalFlow(int folderId)
    {
        // arrange
        var deleted = true;

        // True from DeleteFolder must produce a plain OkResult with 200.
        _viewServiceMock
            .Setup(x => x.DeleteFolder(folderId))
            .Returns(deleted);

        // Act
        var result = _viewController.Delete(folderId);

        // Assert
        ClassicAssert.NotNull(result);

        var okResult = result as OkResult;
        ClassicAssert.NotNull(okResult);

        ClassicAssert.AreEqual(okResult.StatusCode, 200);
    }

    /// <summary>
    /// Zero and negative folder ids must give 400 from Get, matching the rule in Delete_BadParam.
    /// </summary>
    [Test]
    [TestCase(0)]
    [TestCase(-10)]
    public void Get_BadParam(int folderId)
    {
        // Act
        var result = _viewController.Get(folderId);

        // Assert
        ClassicAssert.NotNull(result);

        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);

        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }

    /// <summary>
    /// The null is cast to FolderModel so the compiler can choose between Moq's Returns overloads;
    /// a bare null would be ambiguous.
    /// </summary>
    [Test]
    [TestCase(1)]
    public void Get_NotFound(int folderId)
    {
        // arrange
        _viewServiceMock
            .Setup(x => x.GetFolder(folderId))
            .Returns((FolderModel)null);

        // Act
        var result = _viewController.Get(folderId);

        // Assert
        ClassicAssert.NotNull(result);

        var notFoundResult = result as NotFoundObjectResult;
        ClassicAssert.NotNull(notFoundResult);

        ClassicAssert.AreEqual(notFoundResult.StatusCode, 404);
    }

    [Test]
    [TestCase(1)]
    public void GetFolder_NormalFlow(int folderId)
    {
        // arrange
        var dummyFolder = new FolderModel
        {
            Id = 1,
            Name = "Folder",
            CustomView = true,
            Views = new List<ViewModel> { new DefaultViewModel() }
        };

        // The controller must place the folder returned by GetFolder into a JsonResult as its
        // Value, which the final assert compares with this same object.
        _viewServiceMock
            .Setup(x => x.GetFolder(folderId))
            .Returns(dummyFolder);

        // Act
        var result = _viewController.Get(folderId);

        // Assert
        ClassicAssert.NotNull(result);

        var jsonResult = result as JsonResult;
        ClassicAssert.NotNull(jsonResult);

        ClassicAssert.AreEqual(jsonResult.Value, dummyFolder);
    }

    [Test]
    public void GetFolders_NormalFlow()
    {
        // arrange
        var dummyFolders = new[]
        {
            new FolderNode
            {
                Id = 1,
                Name = "Folder",
                Nodes = new List<Node>()
            }
        };

        // GetFolders takes no argument, so there is no bad-parameter case for it; the array from
        // the service must be the JsonResult's Value.
        _viewServiceMock
            .Setup(x => x.GetFolders())
            .Returns(dummyFolders);

        // Act
        var result = _viewController.GetFolders();

        // Assert
        ClassicAssert.NotNull(result);

        var jsonResult = result as JsonResult;
        ClassicAssert.NotNull(jsonResult);

        ClassicAssert.AreEqual(jsonResult.Value, dummyFolders);
    }

    /// <summary>
    /// Zero and negative folder ids must give 400 from GetViews.
    /// </summary>
    [Test]
    [TestCase(0)]
    [TestCase(-10)]
    public void GetViews_BadParam(int folderId)
    {
        // Act
        var result = _viewController.GetViews(folderId);

        // Assert
        ClassicAssert.NotNull(result);

        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);
        
        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }

    [Test]
    [TestCase(1)]
    public void GetViews_NotFound(int folderId)
    {
        // arrange
         _viewServiceMock
            .Setup(x => x.GetViews(folderId))
            .Returns((IEnumerable<ViewModel>)null);

        // Act
        var result = _viewController.Get(folderId);

        // Assert
        ClassicAssert.NotNull(result);

        var notFoundResult = result as NotFoundObjectResult;
        ClassicAssert.NotNull(notFoundResult);

        ClassicAssert.AreEqual(notFoundResult.StatusCode, 404);
    }

    [Test]
    [TestCase(1)]
    public void GetViews_NormalFlow(int folderId)
    {
        // arrange
        var dummyViews = new List<DefaultViewModel> { new DefaultViewModel(), new DefaultViewModel() };
            
        // A List<DefaultViewModel> is accepted where GetViews returns IEnumerable<ViewModel>
        // because IEnumerable<T> is covariant.
        _viewServiceMock
            .Setup(x => x.GetViews(folderId))
            .Returns(dummyViews);
            
        // Act
        var result = _viewController.GetViews(folderId);

        // Assert
        ClassicAssert.NotNull(result);

        var jsonResult = result as JsonResult;
        ClassicAssert.NotNull(jsonResult);

        ClassicAssert.AreEqual(jsonResult.Value, dummyViews);
    }

    [Test]
    public void AddDynamic_NotFound()
    {
        // arrange
        var folderId = 1;
        // A minimal valid dynamic view: a name, one column, and a constraint with one equality
        // filter whose value is not null. The normal-flow and edit tests reuse this same shape.
        var viewModel = new DynamicViewModel
        {
            Id = 1,
            Name = "name",
            Columns = new List<ColumnsTypes> { ColumnsTypes.Status },
            Constraint = new Constraint
            {
                    Filters = new List<Filter<ColumnsTypes>>
                    {
                        new Filter<ColumnsTypes>
                        {
                            Property = ColumnsTypes.DeviceName,
                            Condition = Condition.Equal,
                            Value = "value"
                        }
                    }
            }
        };
            
        // AddView returning null for a valid model and folder 1 must become 404. The cast to int?
        // lets Returns resolve.
        _viewServiceMock
            .Setup(x => x.AddView(viewModel, folderId))
            .Returns((int?)null);

        // Act
        var result = _viewController.AddDynamic(folderId, viewModel);

        // Assert
        ClassicAssert.NotNull(result);

        var notFoundResult = result as NotFoundObjectResult;
        ClassicAssert.NotNull(notFoundResult);

        ClassicAssert.AreEqual(notFoundResult.StatusCode, 404);
    }

    [Test]
    public void AddDynamic_NormalFlow()
    {
        // arrange
        var folderId = 1;
        var viewId = 1;
        var viewModel = new DynamicViewModel
        {
            Id = 1,
            Name = "name",
            Columns = new List<ColumnsTypes> { ColumnsTypes.Status },
            Constraint = new Constraint
            {
                Filters = new List<Filter<ColumnsTypes>>
                {
                    new Filter<ColumnsTypes>
                    {
                        Property = ColumnsTypes.DeviceName,
                        Condition = Condition.Equal,
                        Value = "value"
                    }
                }
            }
        };

        // Both add actions go through AddView on the service; it is set up with this exact model
        // instance and folder id so the argument match holds.
        _viewServiceMock
            .Setup(x => x.AddView(viewModel, folderId))
            .Returns(viewId);

        // Act
        var result = _viewController.AddDynamic(folderId, viewModel);

        // Assert
        ClassicAssert.NotNull(result);

        // A created view is checked through the ObjectResult base: status 201 with the new view id
        // 1 as the body.
        var createdAtResult = result as ObjectResult;
        ClassicAssert.NotNull(createdAtResult);

        ClassicAssert.AreEqual(createdAtResult.StatusCode, 201);
        ClassicAssert.AreEqual(createdAtResult.Value, viewId);
    }

    /// <summary>
    /// The expected status follows the folder id from the table row. The last row (valid model,
    /// folder 0) expects 404, and every other row (folder 1, invalid model) expects 400.
    /// </summary>
    [Test]
    [TestCaseSource(nameof(AddFixedViewBadParams))]
    public void AddFixed_BadParam(Tuple<StaticViewModel, int> parameters)
    {
        // Arrange
        StaticViewModel viewModel = null;
        var folderId = 1;
        
        if (parameters != null)
        {
            viewModel = parameters.Item1;
            folderId = parameters.Item2;
        }
        
        // Act
        var result = _viewController.AddFixed(folderId, viewModel);
        // A direct cast rather than as: a result that is not an ObjectResult throws
        // InvalidCastException and fails the test. Both BadRequestObjectResult and
        // NotFoundObjectResult pass it.
        var objectResult = (ObjectResult)result;
        
        // Assert
        ClassicAssert.AreEqual(folderId == 0 ? 404 : 400, objectResult.StatusCode);
    }
    
    [Test]
    public void AddFixed_NotFound()
    {
        // arrange
        var folderId = 1;
        // A minimal valid fixed view is a name, one column and a non-empty device id list.
        var viewModel = new StaticViewModel
        {
            Id = 1,
            Name = "name",
            Columns = new List<ColumnsTypes> { ColumnsTypes.Status },
            DeviceIds = new List<string> { "deviceId1", "deviceId2" }
        };
            
        // With a valid fixed model sent to folder 1, AddView returning null must give 404, the
        // same as for dynamic views.
        _viewServiceMock
            .Setup(x => x.AddView(viewModel, folderId))
            .Returns((int?)null);

        // Act
        var result = _viewController.AddFixed(folderId, viewModel);

        // Assert
        ClassicAssert.NotNull(result);

        var notFoundResult = result as NotFoundObjectResult;
        ClassicAssert.NotNull(notFoundResult);

        ClassicAssert.AreEqual(notFoundResult.StatusCode, 404);
    }

    [Test]
    public void AddFixed_NormalFlow()
    {
        // arrange
        var folderId = 1;
        var viewId = 1;
        var viewModel = new StaticViewModel
        {
            Id = 1,
            Name = "name",
            Columns = new List<ColumnsTypes> { ColumnsTypes.Status },
            DeviceIds = new List<string> { "deviceId1", "deviceId2" }
        };

        // The service hands back view id 1, which must come out as the body of a 201 response.
        _viewServiceMock
            .Setup(x => x.AddView(viewModel, folderId))
            .Returns(viewId);

        // Act
        var result = (ObjectResult)_viewController.AddFixed(folderId, viewModel);

        // Assert
        ClassicAssert.AreEqual(201, result.StatusCode);
        // The literal 1 is the viewId set up on AddView just above.
        ClassicAssert.AreEqual(1, result.Value);
    }

    /// <summary>
    /// Runs once for each of the nine table rows, plus a null tuple that leaves a null model with
    /// view id 1. Every case must give 400.
    /// </summary>
    [Test]
    [TestCaseSource(nameof(EditDynamicViewBadParams))]
    [TestCase(null)]
    public void EditDynamic_BadParam(Tuple<DynamicViewModel, int> parameters)
    {
        // Arrange
        DynamicViewModel viewModel = null;
        var viewId = 1;
        
        if (parameters != null)
        {
            viewModel = parameters.Item1;
            viewId = parameters.Item2;
        }
        
        // Act
        var result = _viewController.EditDynamic(viewId, viewModel);
        
        // Assert
        ClassicAssert.NotNull(result);

        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);

        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }
    
    [Test]
    public void EditDynamic_NormalFlow()
    {
        // arrange
        var viewId = 1;
        var viewModel = new DynamicViewModel
        {
            Id = 1,
            Name = "name",
            Columns = new List<ColumnsTypes> { ColumnsTypes.Status },
            Constraint = new Constraint
            {
                Filters = new List<Filter<ColumnsTypes>>
                {
                    new Filter<ColumnsTypes>
                    {
                        Property = ColumnsTypes.DeviceName,
                        Condition = Condition.Equal,
                        Value = "value"
                    }
                }
            }
        };

        // Dynamic views are edited through EditDynamicView, while EditFixed_NormalFlow sets up
        // EditView. The direct cast to OkResult fails the test with InvalidCastException if the
        // action returns anything else.
        _viewServiceMock
            .Setup(x => x.EditDynamicView(viewModel, viewId))
            .Returns(true);
            
        // Act
        var result = _viewController.EditDynamic(viewId, viewModel);
            
        // Assert
        ClassicAssert.AreEqual(((OkResult)result).StatusCode, 200);
    }

    /// <summary>
    /// Runs once for each of the nine table rows, plus a null tuple that leaves a null model with
    /// view id 1. Every case must give 400.
    /// </summary>
    [Test]
    [TestCaseSource(nameof(EditFixedViewBadParams))]
    [TestCase(null)]
    public void EditFixed_BadParam(Tuple<StaticViewModel, int> parameters)
    {
        // Arrange
        StaticViewModel viewModel = null;
        var viewId = 1;
        
        if (parameters != null)
        {
            viewModel = parameters.Item1;
            viewId = parameters.Item2;
        }
        
        // Act
        var result = _viewController.EditFixed(viewId, viewModel);
        
        // Assert
        ClassicAssert.NotNull(result);

        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);

        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }

    [Test]
    public void EditFixed_NormalFlow()
    {
        // arrange
        var viewId = 1;
        var viewModel = new StaticViewModel
        {
            Id = 1,
            Name = "name",
            Columns = new List<ColumnsTypes> { ColumnsTypes.Status },
            DeviceIds = new List<string> { "deviceId1", "deviceId2" }
        };

        // EditView returning true for this model and view 1 must give a bare OkResult with 200.
        _viewServiceMock
            .Setup(x => x.EditView(viewModel, viewId))
            .Returns(true);
            
        // Act
        var result = _viewController.EditFixed(viewId, viewModel);
            
        // Assert
        ClassicAssert.NotNull(result);

        var okResult = result as OkResult;
        ClassicAssert.NotNull(okResult);

        ClassicAssert.AreEqual(okResult.StatusCode, 200);
    }

    /// <summary>
    /// The direct cast means any result other than BadRequestObjectResult throws and fails the
    /// test, so ids 0 and -10 must be rejected with exactly that type.
    /// </summary>
    [Test]
    [TestCase(0)]
    [TestCase(-10)]
    public void Clone_BadParam(int viewId)
    {
        // Act
        var result = (BadRequestObjectResult)_viewController.Clone(viewId);

        // Assert
        ClassicAssert.AreEqual(400, result.StatusCode);
    }

    /// <summary>
    /// CloneView returning null for view 1 must give 404.
    /// </summary>
    [Test]
    [TestCase(1)]
    public void CloneView_NotFound(int viewId)
    {
        // arrange
        _viewServiceMock
            .Setup(x => x.CloneView(viewId, "en"))
            .Returns((int?)null);

        // Act
        var result = _viewController.Clone(viewId);
            
        // Assert
        ClassicAssert.NotNull(result);

        var notFoundResult = result as NotFoundObjectResult;
        ClassicAssert.NotNull(notFoundResult);

        ClassicAssert.AreEqual(notFoundResult.StatusCode, 404);
    }

    [Test]
    [TestCase(1)]
    public void CloneView_NormalFlow(int viewId)
    {
        // arrange
        var createdId = 2;
        ObjectResult result;

        // Moq matches both arguments exactly, so the controller must call CloneView with this view
        // id and "en". With any other second argument the loose mock returns null, and the
        // expected new id 2 would not appear in the body.
        _viewServiceMock
                .Setup(x => x.CloneView(viewId, "en"))
                .Returns(createdId);
            
        // Act
        result = (ObjectResult)_viewController.Clone(viewId);
            
        // Assert
        ClassicAssert.AreEqual(createdId, result.Value);
    }

    /// <summary>
    /// Zero and negative view ids must give 400 from DeleteView.
    /// </summary>
    [Test]
    [TestCase(0)]
    [TestCase(-10)]
    public void DeleteView_BadParam(int viewId)
    {
        // Act
        var result = _viewController.DeleteView(viewId);

        // Assert
        ClassicAssert.NotNull(result);

        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);

        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }

    /// <summary>
    /// DeleteView returning false for view 1 must give 404.
    /// </summary>
    [Test]
    [TestCase(1)]
    public void DeleteView_NotFound(int viewId)
    {
        // arrange
        _viewServiceMock
            .Setup(x => x.DeleteView(viewId))
            .Returns(false);

        // Act
        var result = _viewController.DeleteView(viewId);

        // Assert
        ClassicAssert.NotNull(result);

        var notFoundResult = result as NotFoundObjectResult;
        ClassicAssert.NotNull(notFoundResult);

        ClassicAssert.AreEqual(notFoundResult.StatusCode, 404);
    }

    [Test]
    [TestCase(1)]
    public void DeleteView_NormalFlow(int viewId)
    {
        // arrange
        var deleted = true;

        // True from DeleteView must produce a plain OkResult with 200.
        _viewServiceMock
            .Setup(x => x.DeleteView(viewId))
            .Returns(deleted);

        // Act
        var result = _viewController.DeleteView(viewId);

        // Assert
        ClassicAssert.NotNull(result);

        var okResult = result as OkResult;
        ClassicAssert.NotNull(okResult);

        ClassicAssert.AreEqual(okResult.StatusCode, 200);
    }

    /// <summary>
    /// The setup makes CreateExportTaskAsync throw ArgumentException for any view id and column
    /// list with Csv and "en". Whether or not the controller reaches the service with ids 0 and
    /// -10, the result must be an ObjectResult with 400. Reading .Result blocks until the async
    /// action completes.
    /// </summary>
    [Test]
    [TestCase(0, ExportFormat.Csv)]
    [TestCase(-10, ExportFormat.Csv)]
    public void Export_BadParam(int viewId, ExportFormat exportFormat)
    {
        // Arrange
        _viewServiceMock
            .Setup(x => x.CreateExportTaskAsync(It.IsAny<int>(), ExportFormat.Csv, It.IsAny<IEnumerable<ColumnsTypes>>(), "en"))
            .Throws(new ArgumentException());

        // Act
        var result = (ObjectResult)_viewController.Export(viewId, exportFormat, null).Result;

        // Assert
        ClassicAssert.AreEqual(400, result.StatusCode);
    }

    [TestCase(1, ExportFormat.Csv)]
    public void Export_TaskNotFound(int viewId, ExportFormat exportFormat)
    {
        // Arrange
        var returnedTask = Task.FromResult((int?)null);
        
        _viewServiceMock
            .Setup(x => x.CreateExportTaskAsync(viewId, exportFormat, null, "en"))
            .Returns(returnedTask);
            
        // Act
        var result = (NotFoundObjectResult)_viewController.Get(viewId);

        // Assert
        ClassicAssert.AreEqual(404, result.StatusCode);
    }

    [Test]
    [TestCase(1, ExportFormat.Csv)]
    [TestCase(1, ExportFormat.Custom)]
    public void Export_NormalFlow(int viewId, ExportFormat exportFormat)
    {
        // Arrange
        var returnedTask = Task.FromResult((int?)42);
        
        // The setup expects null columns and "en", matching the null passed to Export below. The
        // service answers with task id 42 in an already completed task.
        _viewServiceMock
            .Setup(x => x.CreateExportTaskAsync(viewId, exportFormat, null, "en"))
            .Returns(returnedTask);
            
        // Act
        var result = (ObjectResult)_viewController.Export(viewId, exportFormat, null).Result;

        // Assert
        ClassicAssert.AreEqual(42, result.Value);
        // Starting an export is reported with 200, not the 201 used for created views. The int
        // status code is cast to HttpStatusCode for the comparison.
        ClassicAssert.AreEqual(HttpStatusCode.OK, (HttpStatusCode)result.StatusCode);
    }

    /// <summary>
    /// In each case exactly one of task id or view id is zero or negative while the other is 1, so
    /// either id alone being invalid must give 400.
    /// </summary>
    [Test]
    [TestCase(0, 1)]
    [TestCase(-1, 1)]
    [TestCase(1, 0)]
    [TestCase(1, -1)]
    public void GetExportTaskResult_BadParam(int taskId, int viewId)
    {
        // Act
        var result = _viewController.GetExportTaskResult(taskId, viewId).Result;

        // Assert
        ClassicAssert.NotNull(result);

        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);

        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }

    [Test]
    [TestCase(1, 1)]
    public void GetExportTaskResult_NormalFlow(int taskId, int viewId)
    {
        // Arrange
        var stream = new MemoryStream(Encoding.UTF8.GetBytes("Test file"));
        // The stream is upcast before Task.FromResult because Task<MemoryStream> does not convert
        // to Task<Stream>; Task<T> is not covariant.
        var returnedTask = Task.FromResult(stream as Stream);
        
        // GetExportResultAsync takes the task id first and the view id second, the same order as
        // GetExportTaskResult.
        _viewServiceMock
                .Setup(x => x.GetExportResultAsync(taskId, viewId))
                .Returns(returnedTask);
        
        // Act
        var result = _viewController.GetExportTaskResult(taskId, viewId).Result;

        // Assert
        ClassicAssert.NotNull(result);
        var fileStreamResult = result as FileStreamResult;
        ClassicAssert.NotNull(fileStreamResult);
        // The file result must carry the stream that GetExportResultAsync produced, here nine
        // UTF-8 bytes of test text.
        ClassicAssert.AreEqual(fileStreamResult.FileStream, stream);
    }
    
    /// <summary>
    /// Zero and negative view ids must give 400 from GetView.
    /// </summary>
    [Test]
    [TestCase(0)]
    [TestCase(-10)]
    public void GetView_BadParam(int viewId)
    {
        // Act
        var result = _viewController.GetView(viewId);

        // Assert
        ClassicAssert.NotNull(result);

        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);

        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }

    /// <summary>
    /// The null is cast to ViewModel so Returns resolves; GetView returning null for view 1 must
    /// give 404.
    /// </summary>
    [Test]
    [TestCase(1)]
    public void GetView_NotFound(int viewId)
    {
        // arrange
        _viewServiceMock
            .Setup(x => x.GetView(viewId))
            .Returns((ViewModel)null);

        // Act
        var result = _viewController.GetView(viewId);

        // Assert
        ClassicAssert.NotNull(result);

        var notFoundResult = result as NotFoundObjectResult;
        ClassicAssert.NotNull(notFoundResult);

        ClassicAssert.AreEqual(notFoundResult.StatusCode, 404);
    }

    [Test]
    [TestCase(1)]
    public void GetView_NormalFlow(int viewId)
    {
        // arrange
        var dummyView = new DefaultViewModel();

        // The default view from the service must become the Value of a JsonResult.
        _viewServiceMock
            .Setup(x => x.GetView(viewId))
            .Returns(dummyView);

        // Act
        var result = _viewController.GetView(viewId);

        // Assert
        ClassicAssert.NotNull(result);

        var jsonResult = result as JsonResult;
        ClassicAssert.NotNull(jsonResult);

        ClassicAssert.AreEqual(jsonResult.Value, dummyView);
    }

    /// <summary>
    /// Zero and negative view ids must give 400 from GetColumns.
    /// </summary>
    [Test]
    [TestCase(0)]
    [TestCase(-10)]
    public void GetColumns_BadParam(int viewId)
    {
        // Act
        var result = _viewController.GetColumns(viewId);

        // Assert
        ClassicAssert.NotNull(result);
        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);

        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }

    /// <summary>
    /// Unlike the other getters, a null column list from the service is not answered with 404. The
    /// action must return a JsonResult holding an empty list.
    /// </summary>
    [Test]
    [TestCase(1)]
    public void GetColumns_ViewNotFound(int viewId)
    {
        // arrange
        _viewServiceMock
            .Setup(x => x.GetColumns(viewId))
            .Returns((IEnumerable<ColumnsTypes>)null);

        // Act
        var result = _viewController.GetColumns(viewId);

        // Assert
        ClassicAssert.NotNull(result);

        var jsonResult = result as JsonResult;
        ClassicAssert.NotNull(jsonResult);

        // NUnit compares collections element by element, so a new empty list equals an empty
        // Value.
        ClassicAssert.AreEqual(jsonResult.Value, new List<ColumnsTypes>());
    }

    /// <summary>
    /// An empty list from the service also yields an empty JsonResult, so null and empty are
    /// answered alike.
    /// </summary>
    [Test]
    [TestCase(1)]
    public void GetColumns_NotFound(int viewId)
    {
        // arrange
        _viewServiceMock
            .Setup(x => x.GetColumns(viewId))
            .Returns(new List<ColumnsTypes>());

        // Act
        var result = _viewController.GetColumns(viewId);

        // Assert
        ClassicAssert.NotNull(result);

        var jsonResult = result as JsonResult;
        ClassicAssert.NotNull(jsonResult);

        ClassicAssert.AreEqual(jsonResult.Value, new List<ColumnsTypes>());
    }

    [Test]
    [TestCase(1)]
    public void GetColumns_NormalFlow(int viewId)
    {
        // arrange
        var dummyView = new List<ColumnsTypes> { ColumnsTypes.DeviceName, ColumnsTypes.ModelName, ColumnsTypes.Tags, ColumnsTypes.Status, ColumnsTypes.Cost };

        // Five columns in a fixed order; the JsonResult must carry this list from the service.
        _viewServiceMock
            .Setup(x => x.GetColumns(viewId))
            .Returns(dummyView);

        // Act
        var result = _viewController.GetColumns(viewId);

        // Assert
        ClassicAssert.NotNull(result);

        var jsonResult = result as JsonResult;
        ClassicAssert.NotNull(jsonResult);

        ClassicAssert.AreEqual(jsonResult.Value, dummyView);
    }
        
    /// <summary>
    /// A view id of 1 returning info with 10 devices and a name must come back as that same object
    /// inside a JsonResult.
    /// </summary>
    [Test]
    public void GetBaseInfo_OnDefault()
    {
        // Arrange
        var viewId = 1;
        var viewInfo = new DeviceViewInfo
        {
            NumberOfDevices = 10,
            ViewName = "TestView",
        };
            
        _viewServiceMock
            .Setup(x => x.GetViewBaseInfo(viewId))
            .Returns(viewInfo);
        
        // Act
        var result = _viewController.GetBaseInfo(viewId);
        
        // Assert
        ClassicAssert.NotNull(result);
        
        var jsonResult = result as JsonResult;
        ClassicAssert.NotNull(jsonResult);
        
        ClassicAssert.AreEqual(jsonResult.Value, viewInfo);
    }
    
    /// <summary>
    /// View id 0 must give 400 without any GetViewBaseInfo setup.
    /// </summary>
    [Test]
    public void GetBaseInfo_OnInvalidViewId()
    {
        // Arrange
        var viewId = 0;
        
        // Act
        var result = _viewController.GetBaseInfo(viewId);
        
        // Assert
        ClassicAssert.NotNull(result);
        
        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);

        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }
    
    [Test]
    public void GetBaseInfo_OnEmptyResult()
    {
        // Arrange
        var viewId = 1;
        // Declaring the null with its type lets Returns resolve without a cast; null base info
        // must give 404.
        DeviceViewInfo viewInfo = null;
            
        _viewServiceMock
            .Setup(x => x.GetViewBaseInfo(viewId))
            .Returns(viewInfo);
        
        // Act
        var result = _viewController.GetBaseInfo(viewId);
        
        // Assert
        ClassicAssert.NotNull(result);
        
        var notFoundResult = result as NotFoundObjectResult;
        ClassicAssert.NotNull(notFoundResult);

        ClassicAssert.AreEqual(notFoundResult.StatusCode, 404);
    }
    
    [Test]
    public void GetDeviceIds_OnDefault()
    {
        // Arrange
        var viewId = 1;
        var deviceIds = new[] { "device1", "device2" };
            
        // The two device ids from the service must be the JsonResult's Value unchanged.
        _viewServiceMock
            .Setup(x => x.GetViewDeviceIds(viewId))
            .Returns(deviceIds);
        
        // Act
        var result = _viewController.GetDeviceIds(viewId);
        
        // Assert
        ClassicAssert.NotNull(result);
        
        var jsonResult = result as JsonResult;
        ClassicAssert.NotNull(jsonResult);
        
        ClassicAssert.AreEqual(jsonResult.Value, deviceIds);
    }
    
    /// <summary>
    /// View id 0 must give 400 from GetDeviceIds, as in the other id-validating actions.
    /// </summary>
    [Test]
    public void GetDeviceIds_OnInvalidViewId()
    {
        // Arrange
        var viewId = 0;
        
        // Act
        var result = _viewController.GetDeviceIds(viewId);
        
        // Assert
        ClassicAssert.NotNull(result);
        
        var badRequestResult = result as BadRequestObjectResult;
        ClassicAssert.NotNull(badRequestResult);

        ClassicAssert.AreEqual(badRequestResult.StatusCode, 400);
    }
    
    [Test]
    public void GetDeviceIds_OnEmptyResult()
    {
        // Arrange
        var viewId = 1;
        // A typed null from GetViewDeviceIds must give 404, unlike GetColumns, which turns null
        // into an empty list.
        IEnumerable<string> deviceIds = null;
            
        _viewServiceMock
            .Setup(x => x.GetViewDeviceIds(viewId))
            .Returns(deviceIds);
        
        // Act
        var result = _viewController.GetDeviceIds(viewId);
        
        // Assert
        ClassicAssert.NotNull(result);
        
        var notFoundResult = result as NotFoundObjectResult;
        ClassicAssert.NotNull(notFoundResult);

        ClassicAssert.AreEqual(notFoundResult.StatusCode, 404);
    }
}
