/*
 * Unit tests for MessageBoardWorkerService that replace its collaborators with Moq mocks for the
 * logger, the set-result converter, the device controller and the feature state provider. SetUp
 * registers a mocked dependency-injection container with IoC, adds setups that hand out these
 * mocks, and only then constructs the service with no arguments. One test makes a property read
 * fail and expects no message board items. The other captures the dictionary passed to
 * SetProperties and checks how message priorities are renumbered.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using VELRITIX.Worker.DeviceSettings.Services.MessageBoard;
using VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Abstract;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.DeviceSettings.Services;

[TestFixture]
public class MessageBoardWorkerServiceTests
{
    private Mock<ILogger<IMessageBoardWorkerService>>? _loggerMock;
    private Mock<ISetDeviceSettingsResultConverter>? _resultConverterMock;
    private Mock<IDeviceController>? _deviceControllerMock;
    private Mock<IFeatureStateProvider>? _featureStateProviderMock;
    private MessageBoardWorkerService? _messageBoardWorkerService;

    [SetUp]
    public void SetUp()
    {
        // Read and write support are combined with a bitwise OR, so the provider mock reports both
        // features.
        var featureState = new FeatureState
        {
            FeatureSet = OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.ReadSupport |
                         OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.WriteSupport
        };

        _loggerMock =
            new Mock<ILogger<IMessageBoardWorkerService>>();
        _resultConverterMock =
            new Mock<ISetDeviceSettingsResultConverter>();
        _deviceControllerMock =
            new Mock<IDeviceController>();
        _featureStateProviderMock = new Mock<IFeatureStateProvider>();
        _featureStateProviderMock.Setup(o => o.GetFeatureState())
            .Returns(featureState);

        var dependencyInjectionMock = new Mock<IDependencyInjection>();

        // The container is registered before its setups are added, which works because Moq applies
        // later setups to the same mock object.
        IoC.CreateIoC(dependencyInjectionMock.Object);

        dependencyInjectionMock.Setup(o => o.GetLazy<ILogger<IMessageBoardWorkerService>>())
            .Returns(new Lazy<ILogger<IMessageBoardWorkerService>>(() => _loggerMock.Object));

        dependencyInjectionMock.Setup(o => o.GetLazy<ISetDeviceSettingsResultConverter>())
            .Returns(new Lazy<ISetDeviceSettingsResultConverter>(() => _resultConverterMock.Object));

        dependencyInjectionMock.Setup(o => o.Get<IFeatureStateProvider>())
            .Returns(_featureStateProviderMock.Object);

        // Built last, after every setup is in place.
        _messageBoardWorkerService = new MessageBoardWorkerService();
    }

    [TearDown]
    public void TearDown()
    {
        // SetUp creates new mocks and a new service before every test, so nothing carries over
        // between tests.
        _loggerMock = null;
        _resultConverterMock = null;
        _featureStateProviderMock = null;
        _messageBoardWorkerService = null;
    }

    [Test]
    public void GetMessageBoardSettings_BadResponse_ReturnNull()
    {
        // Property 30600 returns a RequestResult while 30601 returns an ErrorResult, so the test
        // expects the failed second read to leave MessageBoardItems null.
        var deviceControllerErrorResult = new ErrorResult();
        var deviceControllerResult = new RequestResult("yes");
        _deviceControllerMock!.Setup(o => o.GetProperty(30600))
            .Returns(deviceControllerResult);
        _deviceControllerMock.Setup(o => o.GetProperty(30601))
            .Returns(deviceControllerErrorResult);

        OperationStatusInfo? messageStatus;
        ClassicAssert.IsNull(_messageBoardWorkerService!.GetMessageBoardSettings(_deviceControllerMock.Object,
            out messageStatus).MessageBoardItems);
    }

    [Test]
    public void ModifyMessageBoardSettings_FullOverriding_SendsConsecutivePrioritiesInTheirOrder()
    {
        // The callback stores whatever dictionary the service sends, so the assertion can inspect
        // it.
        Dictionary<int, object>? sent = null;
        _deviceControllerMock!.Setup(o => o.SetProperties(It.IsAny<Dictionary<int, object>>()))
            .Callback<Dictionary<int, object>>(values => sent = values);
        // The converter returns an empty dictionary, so the converted status plays no part in this
        // test.
        _resultConverterMock!.Setup(o => o.Convert(It.IsAny<List<int>>(), It.IsAny<List<object>>()))
            .Returns(new Dictionary<int, OperationStatusInfo>());

        // Two messages share priority 2 and the third leaves a gap after them.
        _messageBoardWorkerService!.ModifyMessageBoardSettings(_deviceControllerMock.Object, new MessageBoardParams
        {
            FullMessagesOverriding = true,
            ModifiedMessageBoardItems = new[] { Message("A", 2), Message("B", 2), Message("C", 5) }
        });

        // Input priorities 2, 2 and 5 must come out as 1, 2 and 3, in the same order as the input,
        // under key 30601.
        Assert.That(((MessageBoard[])sent![30601]).Select(m => (m.Title, m.Priority)),
            Is.EqualTo(new[] { ("A", 1), ("B", 2), ("C", 3) }));

        // The other fields are fixed, so only the title and the priority differ between the
        // messages.
        static MessageBoardModifiedItem Message(string title, int priority) => new MessageBoardModifiedItem
        {
            Title = title, Priority = priority, PlaceToShow = PlaceToShow.Home, DeviceToShow = DeviceToShow.Panel, MessageType = MessageType.Normal
        };
    }
}
