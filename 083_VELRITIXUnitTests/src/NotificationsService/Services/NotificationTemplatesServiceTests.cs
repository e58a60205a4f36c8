/*
 * Unit tests for the template service's two read paths, each checking that what the data-access
 * mock returns comes back through the service with the same Id and Name. SetUp builds fresh mocks
 * and a new service before every test, so a setup made in one test never reaches another. The task
 * manager client and the logger are injected but given no setups.
 */
using System.Collections.Generic;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Notifications.Services;
using VELRITIX.Service.Notifications.Services.Abstract;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Utility.Communication.Clients.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.NotificationsService.Services
{
    [TestFixture]
    public class NotificationTemplatesServiceTests
    {
        private Mock<ILogger<NotificationTemplatesService>> logger;
        private Mock<IDeviceNotificationTemplateDataAccess> notificationTemplateDataAccess;
        private Mock<ITaskManagerClient> taskManagerClient;
        private INotificationTemplatesService notificationTemplatesService;

        [SetUp]
        public void SetUp()
        {
            logger = new Mock<ILogger<NotificationTemplatesService>>();
            notificationTemplateDataAccess = new Mock<IDeviceNotificationTemplateDataAccess>();
            taskManagerClient = new Mock<ITaskManagerClient>();

            notificationTemplatesService = new NotificationTemplatesService(
                notificationTemplateDataAccess.Object,
                taskManagerClient.Object,
                logger.Object);
        }

        [Test]
        public void GetTemplates_OnDefault()
        {
            var template = new DeviceNotificationTemplateListItem
            {
                Id = 1,
                Name = "admin",
            };

            // Typed as IReadOnlyCollection to match the data-access return type used in the setup
            // below, while the object at run time stays a List.
            IReadOnlyCollection<DeviceNotificationTemplateListItem> templatesList = new List<DeviceNotificationTemplateListItem>() { template };

            notificationTemplateDataAccess.Setup(x => x.GetTemplates())
                .Returns(templatesList);

            var result = this.notificationTemplatesService.GetTemplates();

            ClassicAssert.NotNull(result);
            // The cast gives a non-null list only if the service returns a List instance, such as
            // the mocked one; otherwise res is null and the index below throws.
            var res = result as List<DeviceNotificationTemplateListItem>;
            ClassicAssert.AreEqual(template.Id, res[0].Id);
            ClassicAssert.AreEqual(template.Name, res[0].Name);
        }

        [Test]
        public void GetTemplate_OnDefault()
        {
            var template = new DeviceNotificationTemplate
            {
                Id = 1,
                Name = "admin",
            };

            // The setup matches only id 1, and a loose Moq mock returns null for any other id, so
            // the service call below must pass the same id.
            notificationTemplateDataAccess.Setup(x => x.GetTemplate(1))
                .Returns(template);

            var result = this.notificationTemplatesService.GetTemplate(id: 1);

            ClassicAssert.NotNull(result);
            ClassicAssert.AreEqual(result.Id, template.Id);
            ClassicAssert.AreEqual(result.Name, template.Name);
        }
    }
}
