/*
 * Drives DeviceSettingsService against a mocked task manager client that records each scheduled
 * request and answers task id 42. The property map is loaded from the program's own configuration.
 * The tests check four things: the set task keeps the converted request object, the get task
 * carries serialized categories, task details hide password values, and the property map manager
 * and the analytics data collector read the same map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Moq;
using Newtonsoft.Json;
using NUnit.Framework;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using VELRITIX.Service.DeviceSettings.Services;
using VELRITIX.Analytics.DataCollector;
using VELRITIX.Analytics.DataCollector.Models.Enum;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// One device settings job through 067's DeviceSettingsService: the set-device-settings request
    /// as the controller converts it goes to the task manager unchanged, the refresh task carries the
    /// categories the 093 worker reads, and the stored task handed back to the UI has its passwords
    /// hidden. Stand-in: the task manager client. The property map is the program's own
    /// (Conf/device-settings-property-map.xml beside the program), read as the program reads it.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DeviceSettingsServiceTest
    {
        private Mock<ITaskManagerClient> taskManager;
        private DeviceSettingsService service;
        /// <summary>
        /// Readonly and shared across the fixture's tests, so SetUp clears it before each one.
        /// </summary>
        private readonly List<ScheduleTaskRequest> scheduled = new List<ScheduleTaskRequest>();
        private const int PasswordId = 10156; // the SNMPv3 read-only user password, a password in the map

        [SetUp]
        public void SetUp()
        {
            scheduled.Clear();
            taskManager = new Mock<ITaskManagerClient>();
            // The callback keeps every request passed in, and each call answers task id 42.
            taskManager.Setup(t => t.ScheduleTask(It.IsAny<ScheduleTaskRequest>()))
                       .Callback<ScheduleTaskRequest>(scheduled.Add)
                       .Returns(Task.FromResult(42));

            var injection = new Mock<IDependencyInjection>();
            injection.Setup(i => i.GetLazy<ITaskManagerClient>()).Returns(new Lazy<ITaskManagerClient>(() => taskManager.Object));
            // Lazy lookups for the task manager client and the property map manager are answered
            // here; the service itself is constructed with no arguments below.
            injection.Setup(i => i.GetLazy<IPropertyMapManager>()).Returns(new Lazy<IPropertyMapManager>(() => new PropertyMapManager()));
            IoC.CreateIoC(injection.Object);

            service = new DeviceSettingsService();
        }

        [Test]
        public async Task SetDeviceSettingsTask_GoesToTaskManagerAsConverted()
        {
            var request = new ScheduleTaskDeviceSettingsRequest
            {
                DeviceIds = new[] { "device-1", "device-2" },
                Params = new SetDeviceSettingsInformation { Values = new DeviceSettingsValues { [5454] = "On" }, IsRestartAutomatic = false }
            };
            // IsValid checks the test's own input, so a later failure points at the service rather
            // than at an invalid request.
            Assert.That(request.IsValid());

            // The ScheduleTaskRequest is built from the request, with one target per device id.
            var taskRequest = RequestConverting.Convert(request, request.DeviceIds);
            var taskId = await service.CreateSetDeviceSettingsTask(taskRequest);

            Assert.That(taskId, Is.EqualTo(42));
            Assert.That(scheduled, Has.Count.EqualTo(1));
            // SameAs proves the service passed on the very object it was given, not a rebuilt
            // copy.
            Assert.That(scheduled[0], Is.SameAs(taskRequest));
            Assert.That(scheduled[0].Targets.Select(t => t.Target), Is.EqualTo(request.DeviceIds));
            // Parameters is a JSON string; deserializing it gives back "On" under setting 5454.
            var parameters = JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(scheduled[0].Operations.Single().Parameters);
            Assert.That(parameters.Values[5454], Is.EqualTo("On"));
        }

        [Test]
        public async Task GetDeviceSettingsTask_CarriesTheCategoriesTheWorkerReads()
        {
            var categories = new[] { DeviceSettingsUICategory.AdvancedSettings };

            // The categories are serialized into the operation's parameters, and "admin" becomes
            // CreatedBy.
            var taskId = await service.CreateGetDeviceSettingsTask("device-1", categories, "admin");

            Assert.That(taskId, Is.EqualTo(42));
            var request = scheduled.Single();
            Assert.That(request.CreatedBy, Is.EqualTo("admin"));
            Assert.That(request.Targets.Single().Target, Is.EqualTo("device-1"));
            var operation = request.Operations.Single();
            Assert.That(operation.Type, Is.EqualTo(OperationType.GetDeviceSettings));
            // The worker deserializes the parameters of GetDeviceSettings this way.
            Assert.That(JsonConvert.DeserializeObject<DeviceSettingsUICategory[]>(operation.Parameters), Is.EqualTo(categories));
        }

        [Test]
        public async Task TaskDetails_HavePasswordsHidden()
        {
            var passwordId = PasswordId;
            var values = new DeviceSettingsValues { [passwordId] = "protected-secret", [5454] = "On" };
            var definition = new ScheduleTaskRequest
            {
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        Type = OperationType.SetDeviceSettings,
                        Parameters = JsonConvert.SerializeObject(new SetDeviceSettingsInformation { Values = values })
                    }
                }
            };
            // JsonDefinitions holds the whole request as JSON, with the settings JSON-encoded
            // again inside Parameters, so the secret sits two encodings deep.
            taskManager.Setup(t => t.GetTaskDetails(7)).Returns(Task.FromResult(new TaskDetailsResult
            {
                TaskDetails = new TaskListResult { JsonDefinitions = JsonConvert.SerializeObject(definition) }
            }));

            var details = await service.HideDeviceSettingsPasswords(7);

            // Searching the raw string shows the secret is gone at every level, not just after
            // parsing.
            Assert.That(details.TaskDetails.JsonDefinitions, Does.Not.Contain("protected-secret"));
            var request = JsonConvert.DeserializeObject<ScheduleTaskRequest>(details.TaskDetails.JsonDefinitions);
            var hidden = JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(request.Operations.Single().Parameters).Values;
            // The password's entry is kept but its value is null, while non-password values are
            // left unchanged.
            Assert.That(hidden[passwordId], Is.Null);
            Assert.That(hidden[5454], Is.EqualTo("On"));
        }

        [Test]
        public void PropertyMap_LoadsTheProgramsFileWithItsPasswordSetting()
        {
            // Loaded as the device settings service and worker do: from Conf/ beside the program.
            var infos = new PropertyMapManager().GetBasicPropertiesInfos();

            // The cast to CommonPropertyInfo is needed to reach the password and category details.
            var info = (CommonPropertyInfo)infos[PasswordId];
            Assert.That(info.PasswordPropertyInfo.IsPassword, Is.True);
            Assert.That(info.ApiCategory, Is.EqualTo(DeviceSettingsCategory.NETWORK));
            Assert.That(info.UICategory, Is.EqualTo(DeviceSettingsUICategory.NETWORK));
            Assert.That(info.UISection, Is.EqualTo(DeviceSettingsUISection.NETWORK_SNMPV3));
        }

        [Test]
        public void DataCollector_ReadsTheSameMap()
        {
            var collector = new DataCollector();

            // NETWORK lists the password id among others, so Contain is used rather than equality.
            Assert.That(collector.GetSettingProperties(DeviceSettingsType.NETWORK), Does.Contain(PasswordId));
            // The device's location (5002) and name (5050), the system settings the map lists.
            Assert.That(collector.GetSettingProperties(DeviceSettingsType.SYSTEM), Is.EqualTo(new[] { 5002, 5050 }));
            // ADVANCED yields an empty list for this map.
            Assert.That(collector.GetSettingProperties(DeviceSettingsType.ADVANCED), Is.Empty);
        }
    }
}
