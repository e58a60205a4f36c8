/*
 * Checks that NotificationTemplatesController turns service results and service exceptions into
 * HTTP action results, and maps between the service-side DeviceNotificationTemplate and the
 * API-facing NotificationTemplate in both directions. Each test configures the Moq mock of
 * INotificationTemplatesService, calls one controller action, and then inspects either the
 * returned action result or the object the controller passed to the service. Async actions are run
 * by blocking on their Task's Result. A NotificationTemplateNotFoundException from the service is
 * expected to become a 404 NotFoundResult, and a null model a 400 BadRequestObjectResult. The
 * controller and all mocks are rebuilt before each test, so no Setup carries over from one test to
 * the next.
 */
using VELRITIX.Service.Notifications.Controllers;
using VELRITIX.Service.Notifications.Services.Abstract;
using VELRITIX.Utility.DomainModel.Notifications;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Worker.Notifications.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.UnitTests.NotificationsService.Controllers
{
    /// <summary>
    /// One fixture instance serves every test, so the fields below are shared state that SetUp must
    /// reset before each test runs.
    /// </summary>
    [TestFixture]
    public class NotificationTemplateControllerTests
    {
        /// <summary>
        /// The logger and request container are never configured, so as loose mocks they only
        /// satisfy the constructor and return defaults if the controller touches them.
        /// </summary>
        private Mock<ILogger<NotificationTemplatesController>> _loggerMock;
        private Mock<IRequestContainer> _requestContainerMock;
        /// <summary>
        /// The only dependency that tests configure and verify; each Setup here defines what the
        /// controller sees from the service for one test.
        /// </summary>
        private Mock<INotificationTemplatesService> _notificationTemplatesServiceMock;
        /// <summary>
        /// Passed to the controller but never configured or verified in these tests.
        /// </summary>
        private Mock<INotificationsWorkerService> _notificationsWorkerServiceMock;
        /// <summary>
        /// Built from the mocks' Object instances, so Setup calls made after construction still
        /// take effect on the controller's calls.
        /// </summary>
        private NotificationTemplatesController _controller;

        /// <summary>
        /// NUnit runs this before every test; creating new mocks here prevents a Throws or Returns
        /// configured in one test from reaching another.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            _notificationTemplatesServiceMock = new Mock<INotificationTemplatesService>();
            _notificationsWorkerServiceMock = new Mock<INotificationsWorkerService>();
            _loggerMock = new Mock<ILogger<NotificationTemplatesController>>();
            _requestContainerMock = new Mock<IRequestContainer>();

            // The argument order must match the controller's constructor: request container,
            // logger, worker service, then templates service.
            _controller = new NotificationTemplatesController(
                _requestContainerMock.Object, _loggerMock.Object,
                _notificationsWorkerServiceMock.Object, _notificationTemplatesServiceMock.Object);
        }

        /// <summary>
        /// SetUp recreates every field anyway, so this only releases references between tests.
        /// </summary>
        [TearDown]
        public void TearDown()
        {
            _notificationTemplatesServiceMock = null;
            _loggerMock = null;
            _controller = null;
        }

        /// <summary>
        /// Checks that the list action wraps the service's list items in an OkObjectResult whose
        /// value is a list of NotificationTemplateRow carrying each item's Id and Name.
        /// </summary>
        [Test]
        public void GetTemplates_OnDefault()
        {
            // Arrange
            var templates = new DeviceNotificationTemplateListItem
            {
                Id = 1,
                Name = "admin"
            };

            // A single item is enough because only the first mapped row is compared.
            IReadOnlyCollection<DeviceNotificationTemplateListItem> templateCollection = new List<DeviceNotificationTemplateListItem>
            {
                templates
            };

            // The controller's GetTemplates call receives this collection unchanged from the mock.
            _notificationTemplatesServiceMock
                .Setup(x => x.GetTemplates())
                .Returns(templateCollection);

            // Act
            var actionResult = _controller.GetTemplates();

            // Assert
            ClassicAssert.NotNull(actionResult);

            // The as cast yields null for any other result type, which the next assertion catches.
            var result = actionResult as OkObjectResult;

            ClassicAssert.NotNull(result);

            // If the value is not a List of NotificationTemplateRow, the cast gives null and
            // FirstOrDefault throws, failing the test with an exception instead of an assertion.
            var templateDto = (result.Value as List<NotificationTemplateRow>).FirstOrDefault();

            // Id 1 and Name admin must survive the mapping from list item to row.
            ClassicAssert.AreEqual(templateDto.Id, templates.Id);
            ClassicAssert.AreEqual(templateDto.Name, templates.Name);
        }

        /// <summary>
        /// The service template keeps its trigger inside a one-element Tasks array; the test checks
        /// the mapped DTO keeps Id and Name and comes back as a 200 OkObjectResult.
        /// </summary>
        [Test]
        public void GetTemplate_OnDefault_OkResultWithCorrectValue()
        {
            // Arrange
            var template = new DeviceNotificationTemplate
            {
                Id = 1,
                Name = "admin",
                Tasks = new DeviceNotificationTask[1] { new() { Trigger = new TriggerDefinition() } }
            };

            // It.IsAny makes the id passed to GetTemplate irrelevant, so any id returns this
            // template.
            _notificationTemplatesServiceMock
                .Setup(x => x.GetTemplate(It.IsAny<int>()))
                .Returns(template);

            // Act
            var actionResult = _controller.GetTemplate(1);

            // Assert
            ClassicAssert.NotNull(actionResult);
            // Type is checked before the casts below so a wrong result fails here rather than with
            // a NullReferenceException.
            ClassicAssert.IsTrue(actionResult is OkObjectResult);
            ClassicAssert.AreEqual(200, (actionResult as OkObjectResult).StatusCode);

            // The payload must be the API-facing NotificationTemplate, not the service's
            // DeviceNotificationTemplate.
            var templateDto = (actionResult as OkObjectResult).Value as NotificationTemplate;

            ClassicAssert.AreEqual(templateDto.Id, template.Id);
            ClassicAssert.AreEqual(templateDto.Name, template.Name);
        }

        /// <summary>
        /// The mock throws for any id, so this checks that the controller catches the not-found
        /// exception and answers with a bare NotFoundResult.
        /// </summary>
        [Test]
        public void GetTemplate_OnNotFoundException()
        {
            // Arrange
            _notificationTemplatesServiceMock
                .Setup(x => x.GetTemplate(It.IsAny<int>()))
                .Throws(new NotificationTemplateNotFoundException());

            // Act
            var actionResult = _controller.GetTemplate(1);

            // Assert
            ClassicAssert.NotNull(actionResult);

            // A NotFoundObjectResult or any other type would cast to null here and fail the next
            // assertion.
            var result = actionResult as NotFoundResult;

            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result.StatusCode, 404);
        }


        /// <summary>
        /// Two device property ids are checked by value after mapping, so both the count and the
        /// contents must carry over from service model to DTO.
        /// </summary>
        [Test]
        public void GetTemplate_NotificationTemplateContainsPropertiesCollection_ReturnedModelContainAllSavedDeviceProperties()
        {
            // Arrange
            var template = new DeviceNotificationTemplate
            {
                Id = 1,
                Name = "admin",
                Tasks = new DeviceNotificationTask[1] { new() { Trigger = new TriggerDefinition() } },
                DeviceProperties = new int[2] { 5003, 5070 }
            };

            // The same setup pattern as above; only the DeviceProperties array differs.
            _notificationTemplatesServiceMock
                .Setup(x => x.GetTemplate(It.IsAny<int>()))
                .Returns(template);

            // Act
            var templateDto = (_controller.GetTemplate(1) as OkObjectResult).Value as NotificationTemplate;

            // Assert
            ClassicAssert.AreEqual(template.DeviceProperties.Length, templateDto.DeviceProperties.Length);
            // Contains checks membership without depending on the order the mapping produces.
            ClassicAssert.IsTrue(templateDto.DeviceProperties.Contains(5003));
            ClassicAssert.IsTrue(templateDto.DeviceProperties.Contains(5070));
        }

        /// <summary>
        /// With DeviceProperties left unset on the service model, the DTO's DeviceProperties must
        /// stay null rather than become an empty array.
        /// </summary>
        [Test]
        public void GetTemplate_NotificationTemplateWithoutPropertiesCollection_ReturnedModelWithoutDeviceProperties()
        {
            // Arrange
            var template = new DeviceNotificationTemplate
            {
                Id = 1,
                Name = "admin",
                Tasks = new DeviceNotificationTask[1] { new() { Trigger = new TriggerDefinition() } }
            };

            // This test has no separate Act step; the call and the null check happen together in
            // the assertion.
            _notificationTemplatesServiceMock
                .Setup(x => x.GetTemplate(It.IsAny<int>()))
                .Returns(template);

            // Assert
            ClassicAssert.IsNull(((_controller.GetTemplate(1) as OkObjectResult).Value as NotificationTemplate).DeviceProperties);
        }

        /// <summary>
        /// Only a status comparison split from an alert mask (Offline here) is mapped back to the
        /// mask's PositiveValue event; an ordinary single comparison keeps its event.
        /// </summary>
        [Test]
        public void GetTemplate_SinglePropertyComparisonTrigger_KeepsItsEventUnlessSplitFromAnAlertMask()
        {
            // Builds a template whose single task has a PropertyComparison trigger for the given
            // property and value, reconfigures the mock, and returns the trigger event on the
            // mapped DTO's Trigger.
            TriggerEventType EventOf(TrackedProperty property, string value)
            {
                // Calling the helper twice adds a second Setup for GetTemplate; Moq uses the most
                // recent matching Setup, so each call sees its own template.
                var template = new DeviceNotificationTemplate
                {
                    Id = 1,
                    Name = "admin",
                    Tasks = new DeviceNotificationTask[1] { new() { Trigger = new TriggerDefinition { TriggerEvent = TriggerEventType.PropertyComparison, PropertyName = property, TriggerValue = value } } }
                };
                _notificationTemplatesServiceMock.Setup(x => x.GetTemplate(It.IsAny<int>())).Returns(template);
                // The DTO's single Trigger is read here even though the service model holds it
                // inside Tasks, so the controller is expected to lift it from the task.
                return ((_controller.GetTemplate(1) as OkObjectResult).Value as NotificationTemplate).Trigger.TriggerEvent;
            }

            // A serial number comparison such as SN0001 is not an alert, so the event stays
            // PropertyComparison.
            ClassicAssert.AreEqual(TriggerEventType.PropertyComparison, EventOf(TrackedProperty.SerialNumber, "SN0001"));
            // A Status comparison whose value is the Offline alert's integer as a decimal string
            // is expected to come back as PositiveValue.
            ClassicAssert.AreEqual(TriggerEventType.PositiveValue, EventOf(TrackedProperty.Status, ((int)TrackedDeviceAlert.Offline).ToString()));
        }


        #region CreateTemplate

        /// <summary>
        /// Uses the shared valid DTO; the service mock has no Setup, so the id returned to the
        /// controller is the mock's default.
        /// </summary>
        [Test]
        public void CreateTemplate_ValidNotificationTemplate_OkResult()
        {
            // Arrange
            var template = CreateValidNotificationTemplate();

            // Act
            var actionResult = _controller.CreateTemplate(template).Result;

            // Assert
            ClassicAssert.NotNull(actionResult);
            // Type is checked before casting so a wrong result type fails cleanly.
            ClassicAssert.IsTrue(actionResult is OkObjectResult);
            // StatusCode is read from the result object itself, which OkObjectResult sets to 200.
            ClassicAssert.AreEqual(200, (actionResult as OkObjectResult).StatusCode);
        }

        /// <summary>
        /// A null model must be rejected before the service is reached, with a
        /// BadRequestObjectResult.
        /// </summary>
        [Test]
        public void CreateTemplate_OnInvalidModel()
        {
            // Arrange
            NotificationTemplate template = null;

            // Act
            var actionResult = _controller.CreateTemplate(template).Result;

            // Assert
            ClassicAssert.NotNull(actionResult);
            // StatusCode on an object result is nullable, so Value unwraps it; if the result is
            // another type, the as cast gives null and this line throws.
            ClassicAssert.AreEqual(400, (actionResult as BadRequestObjectResult).StatusCode.Value);
        }

        /// <summary>
        /// It.IsNotNull confirms the controller maps the DTO to a non-null
        /// DeviceNotificationTemplate and calls CreateTemplate exactly once.
        /// </summary>
        [Test]
        public void CreateTemplate_ValidNotificationTemplate_ServiceMethodIsCalled()
        {
            // Arrange
            var template = CreateValidNotificationTemplate();

            // Act
            _ = _controller.CreateTemplate(template).Result;

            // Assert
            _notificationTemplatesServiceMock
                .Verify(s => s.CreateTemplate(It.IsNotNull<DeviceNotificationTemplate>()), Times.Once);
        }

        /// <summary>
        /// The id returned by the service must be passed straight back as the Ok payload.
        /// </summary>
        [Test]
        public void CreateTemplate_ValidNotificationTemplate_CorrectTemplateIdIsReturned()
        {
            // Arrange
            var template = CreateValidNotificationTemplate();
            // Any nonzero value works; a value different from the DTO's Id of 1 shows the payload
            // comes from the service, not from the input.
            var expectedTemplateId = 27;

            // ReturnsAsync wraps the id in a completed Task, matching the service's async
            // signature.
            _notificationTemplatesServiceMock
                .Setup(s => s.CreateTemplate(It.IsAny<DeviceNotificationTemplate>()))
                .ReturnsAsync(expectedTemplateId);

            // Act
            var actionResult = _controller.CreateTemplate(template).Result;

            // Assert
            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is OkObjectResult);
            // The boxed int payload is compared by value with the expected 27.
            ClassicAssert.AreEqual(expectedTemplateId, (actionResult as OkObjectResult).Value);
        }

        /// <summary>
        /// Catches the model handed to the service to prove DeviceProperties are mapped from DTO to
        /// service model on create.
        /// </summary>
        [Test]
        public void CreateTemplate_ValidNotificationTemplateWithDeviceProperties_ModelForSavingContainsDeviceProperties()
        {
            // Arrange
            var template = CreateValidNotificationTemplate();
            // Stays null unless the callback runs, so the NotNull check below also proves
            // CreateTemplate was called.
            DeviceNotificationTemplate templateForSaving = null;

            // Callback runs before ReturnsAsync supplies the result, capturing the exact object
            // the controller built.
            _notificationTemplatesServiceMock
                .Setup(s => s.CreateTemplate(It.IsAny<DeviceNotificationTemplate>()))
                .Callback<DeviceNotificationTemplate>(t => templateForSaving = t)
                .ReturnsAsync(27);

            // Act
            _ = _controller.CreateTemplate(template).Result;

            // Assert
            ClassicAssert.NotNull(templateForSaving);
            // Both the length and each id must match the DTO built by
            // CreateValidNotificationTemplate.
            ClassicAssert.AreEqual(template.DeviceProperties.Length, templateForSaving.DeviceProperties.Length);
            ClassicAssert.IsTrue(templateForSaving.DeviceProperties.Contains(5003));
            ClassicAssert.IsTrue(templateForSaving.DeviceProperties.Contains(5070));
        }

        #endregion

        #region UpdateTemplate
        /// <summary>
        /// Mirrors the create test: a valid DTO with no service Setup must yield a 200
        /// OkObjectResult.
        /// </summary>
        [Test]
        public void UpdateTemplate_ValidNotificationTemplate_OkResult()
        {
            // Arrange
            var template = CreateValidNotificationTemplate();

            // Act
            var actionResult = _controller.UpdateTemplate(template).Result;

            // Assert
            ClassicAssert.NotNull(actionResult);
            // Type is checked first so the cast on the next line cannot hide a wrong result.
            ClassicAssert.IsTrue(actionResult is OkObjectResult);
            ClassicAssert.AreEqual(200, (actionResult as OkObjectResult).StatusCode);
        }

        /// <summary>
        /// A null update model must be rejected with a 400 before the service is called.
        /// </summary>
        [Test]
        public void UpdateTemplate_OnInvalidModel()
        {
            // Arrange
            NotificationTemplate template = null;

            // Act
            var actionResult = _controller.UpdateTemplate(template).Result;

            // Assert
            ClassicAssert.NotNull(actionResult);
            // As with create, a non-BadRequestObjectResult result makes this line throw.
            ClassicAssert.AreEqual(400, (actionResult as BadRequestObjectResult).StatusCode.Value);
        }

        /// <summary>
        /// The model is built inline without DeviceProperties, so the update path reaches the
        /// service with that array left null.
        /// </summary>
        [Test]
        public void UpdateTemplate_OnNotFoundException()
        {
            // Arrange
            var template = new NotificationTemplate
            {
                Id = 1,
                Name = "admin",
                Source = new string[1] { "test" },
                Recipients = new string[1] { "test" },
                Trigger = new TriggerDefinition
                {
                    PropertyName = OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.TrackedProperty.None
                }
            };

            // The mock throws for any template, so the 404 depends only on the controller catching
            // this exception type.
            _notificationTemplatesServiceMock
                .Setup(x => x.UpdateTemplate(It.IsAny<DeviceNotificationTemplate>()))
                .Throws(new NotificationTemplateNotFoundException());

            // Act
            var actionResult = _controller.UpdateTemplate(template).Result;

            // Assert
            ClassicAssert.NotNull(actionResult);

            // Only a bare NotFoundResult counts; any other result type casts to null.
            var result = actionResult as NotFoundResult;

            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result.StatusCode, 404);
        }

        /// <summary>
        /// Verifies the DTO is mapped to a non-null service model and UpdateTemplate is called
        /// exactly once.
        /// </summary>
        [Test]
        public void UpdateTemplate_ValidNotificationTemplate_ServiceMethodIsCalled()
        {
            // Arrange
            var template = CreateValidNotificationTemplate();

            // Act
            _ = _controller.UpdateTemplate(template).Result;

            // Assert
            _notificationTemplatesServiceMock
                .Verify(s => s.UpdateTemplate(It.IsNotNull<DeviceNotificationTemplate>()), Times.Once);
        }

        /// <summary>
        /// The id returned by UpdateTemplate, not the DTO's Id of 1, must become the Ok payload.
        /// </summary>
        [Test]
        public void UpdateTemplate_ValidNotificationTemplate_CorrectTemplateIdIsReturned()
        {
            // Arrange
            var template = CreateValidNotificationTemplate();
            // Chosen to differ from the input Id so the assertion can tell the two apart.
            var expectedTemplateId = 27;

            // A completed Task carrying 27 stands in for the async service result.
            _notificationTemplatesServiceMock
                .Setup(s => s.UpdateTemplate(It.IsAny<DeviceNotificationTemplate>()))
                .ReturnsAsync(expectedTemplateId);

            // Act
            var actionResult = _controller.UpdateTemplate(template).Result;

            // Assert
            ClassicAssert.NotNull(actionResult);
            ClassicAssert.IsTrue(actionResult is OkObjectResult);
            ClassicAssert.AreEqual(expectedTemplateId, (actionResult as OkObjectResult).Value);
        }

        /// <summary>
        /// Captures the model passed to UpdateTemplate to prove DeviceProperties survive the
        /// DTO-to-service mapping on update.
        /// </summary>
        [Test]
        public void UpdateTemplate_ValidNotificationTemplateWithDeviceProperties_ModelForSavingContainsDeviceProperties()
        {
            // Arrange
            var template = CreateValidNotificationTemplate();
            // Remains null if UpdateTemplate is never called, making the NotNull check below
            // meaningful.
            DeviceNotificationTemplate templateForSaving = null;

            // The callback records the argument; ReturnsAsync completes the call so the controller
            // can finish.
            _notificationTemplatesServiceMock
                .Setup(s => s.UpdateTemplate(It.IsAny<DeviceNotificationTemplate>()))
                .Callback<DeviceNotificationTemplate>(t => templateForSaving = t)
                .ReturnsAsync(27);

            // Act
            _ = _controller.UpdateTemplate(template).Result;

            // Assert
            ClassicAssert.NotNull(templateForSaving);
            // Length and membership together confirm both ids were copied.
            ClassicAssert.AreEqual(template.DeviceProperties.Length, templateForSaving.DeviceProperties.Length);
            ClassicAssert.IsTrue(templateForSaving.DeviceProperties.Contains(5003));
            ClassicAssert.IsTrue(templateForSaving.DeviceProperties.Contains(5070));
        }

        #endregion

        #region DeleteTemplate
        /// <summary>
        /// With no Setup, the loose mock's DeleteTemplate returns its default and the controller
        /// must answer with a plain OkResult.
        /// </summary>
        [Test]
        public void DeleteTemplate_OnDefault()
        {
            // Arrange
            var templateId = 1;

            // Act
            var actionResult = _controller.DeleteTemplate(templateId).Result;

            // Assert
            ClassicAssert.NotNull(actionResult);

            // If the result is not an OkResult, this is null and the next line throws instead of
            // failing an assertion.
            var result = actionResult as OkResult;

            ClassicAssert.AreEqual(result.StatusCode, 200);
        }

        /// <summary>
        /// The exception is set up only for id 1, which is the id passed below.
        /// </summary>
        [Test]
        public void DeleteTemplate_OnNotFoundException()
        {
            // Arrange
            var templateId = 1;

            // It.Is restricts the throwing Setup to the matching id; any other id would fall back
            // to the mock's default.
            _notificationTemplatesServiceMock
                .Setup(x => x.DeleteTemplate(It.Is<int>(c => c == templateId)))
                .Throws(new NotificationTemplateNotFoundException());

            // Act
            var actionResult = _controller.DeleteTemplate(templateId).Result;

            // Assert
            ClassicAssert.NotNull(actionResult);

            // A bare NotFoundResult is expected, not one carrying a body.
            var result = actionResult as NotFoundResult;

            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result.StatusCode, 404);
        }
        #endregion

        #region EnableTemplate
        /// <summary>
        /// Enabling with true and no Setup must yield a plain 200 OkResult.
        /// </summary>
        [Test]
        public void EnableTemplate_OnDefault()
        {
            // Arrange
            var templateId = 1;

            // Act
            var actionResult = _controller.EnableTemplate(templateId, true).Result;

            // Assert
            ClassicAssert.NotNull(actionResult);

            // A wrong result type makes this null and the next line throw.
            var result = actionResult as OkResult;

            ClassicAssert.AreEqual(result.StatusCode, 200);
        }

        /// <summary>
        /// The id must match for the Setup to throw, while the enable flag may be either value.
        /// </summary>
        [Test]
        public void EnableTemplate_OnNotFoundException()
        {
            // Arrange
            var templateId = 1;

            // It.IsAny on the bool means the 404 does not depend on whether the template is being
            // enabled or disabled.
            _notificationTemplatesServiceMock
                .Setup(x => x.EnableTemplate(It.Is<int>(c => c == templateId), It.IsAny<bool>()))
                .Throws(new NotificationTemplateNotFoundException());

            // Act
            var actionResult = _controller.EnableTemplate(templateId, true).Result;

            // Assert
            ClassicAssert.NotNull(actionResult);

            // Only a bare NotFoundResult passes the checks below.
            var result = actionResult as NotFoundResult;

            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result.StatusCode, 404);
        }
        #endregion

        /// <summary>
        /// Returns a new DTO on each call, so a test that changes it cannot affect another test.
        /// </summary>
        private NotificationTemplate CreateValidNotificationTemplate()
        {
            // One source, one recipient, a trigger on TrackedProperty.None and two device property
            // ids that the create and update tests look for after mapping.
            var templateDto = new NotificationTemplate
            {
                Id = 1,
                Name = "testTemplate",
                Source = new string[1] { "testDeviceId" },
                Recipients = new string[1] { "recipient@mail.com" },
                Trigger = new TriggerDefinition
                {
                    PropertyName = OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.TrackedProperty.None
                },
                DeviceProperties = new int[2] { 5003, 5070 }
            };

            // The trigger's event is left at its default value.
            return templateDto;
        }
    }
}
