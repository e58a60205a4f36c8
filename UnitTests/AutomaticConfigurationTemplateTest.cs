/*
 * Tests the automatic configuration manager against an HTTP listener on a loopback port that
 * answers the device settings routes, and also checks the device status filter, task resubmission
 * and the TCP data upload action. The listener is started once per fixture, and SetUp registers a
 * mocked registry client in the global IoC container that resolves ServiceName.DeviceSettings to
 * the listener's address. The configuration code therefore reaches the background Serve loop,
 * which records every request in requests and answers by route. Tests then compare those records
 * and the parsed answers. The fixture is NonParallelizable because the IoC container is
 * process-wide and requests is shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using VELRITIX.Manager.AutomaticConfiguration.Controllers;
using VELRITIX.Manager.AutomaticConfiguration.FileParser;
using VELRITIX.Manager.AutomaticConfiguration.Service;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// 054's automatic configuration with the device settings service (067) it calls: the service
    /// is found under the name 067 registers, and a stand-in of 067's routes on a loopback port
    /// answers as 067 does (its template save and load, the device's values); and 054's TCP send
    /// data upload.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class AutomaticConfigurationTemplateTest
    {
        /// <summary>
        /// The XML the listener returns as the answer to the save route. It holds property 5002
        /// with the same value the saved settings carry.
        /// </summary>
        private const string Template = "<?xml version=\"1.0\" encoding=\"utf-8\"?><DeviceSystemSettings_v5_2><Property id=\"5002\" type=\"string\" value=\"Room 42\" /></DeviceSystemSettings_v5_2>";
        /// <summary>
        /// Each entry is "METHOD route", and routes ending in "save" also get a space and the
        /// request body. The list is cleared in SetUp, so each test sees only its own calls.
        /// </summary>
        private readonly List<string> requests = new List<string>();
        private HttpListener deviceSettings;
        /// <summary>
        /// The listener prefix, which ends in "/" as HttpListener prefixes must. It is also the
        /// ServiceEndpoint the mocked registry hands out.
        /// </summary>
        private string address;

        [OneTimeSetUp]
        public void StartDeviceSettingsService()
        {
            // A loopback port found free just before the listener binds it.
            address = $"http://127.0.0.1:{DeviceControllerTest.FreeTcpPort()}/device-settings/";
            deviceSettings = new HttpListener();
            deviceSettings.Prefixes.Add(address);
            deviceSettings.Start();
            // A background thread, so a Serve loop blocked in GetContext does not keep the test
            // process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        [OneTimeTearDown]
        public void StopDeviceSettingsService() => deviceSettings.Close();

        [SetUp]
        public void SetUp()
        {
            requests.Clear();
            var registry = new Mock<IRegistryClient>();
            // Only ServiceName.DeviceSettings is set up, so production code that looks up that
            // service gets the listener's address.
            registry.Setup(r => r.GetService(ServiceName.DeviceSettings)).ReturnsAsync(new ServiceDefinition { ServiceEndpoint = new Uri(address) });
            // ILogger<T> is registered as an open generic, so any logger resolves to
            // NullLogger<T>. The container is rebuilt for every test.
            IoC.CreateIoC(InversionOfControl.Instance(new ServiceCollection().AddSingleton(typeof(ILogger<>), typeof(NullLogger<>)).AddSingleton(registry.Object).BuildServiceProvider()));
        }

        [Test]
        public void AnEmptyTargetListAndAnEmptyCertificateDeviceIdAreRefusedWithABadRequest()
        {
            // 065's device filter as 054's submit and 061's certificate export declare it, on the
            // arguments "targets":[] and "?deviceId=" bind to.
            IActionResult Filter(Type controller, string action, Dictionary<string, object> arguments)
            {
                // A bare context holding only the action arguments, with no filters and no
                // controller instance, which is all OnActionExecuting reads here.
                var context = new Microsoft.AspNetCore.Mvc.Filters.ActionExecutingContext(
                    new ActionContext(new DefaultHttpContext(), new Microsoft.AspNetCore.Routing.RouteData(), new Microsoft.AspNetCore.Mvc.Abstractions.ActionDescriptor()),
                    new List<Microsoft.AspNetCore.Mvc.Filters.IFilterMetadata>(), arguments, null);
                // Reads DeviceStatusAttribute off the action method by reflection and runs it
                // directly. A refused call leaves its answer in context.Result, while a null
                // Result means the action would run.
                System.Reflection.CustomAttributeExtensions.GetCustomAttribute<VELRITIX.Service.Device.Filters.Attribute.DeviceStatusAttribute>(controller.GetMethod(action)).OnActionExecuting(context);
                return context.Result;
            }

            // A template whose target list is present but empty, as the JSON "targets":[] binds.
            var submit = Filter(typeof(AutomaticConfigurationController), nameof(AutomaticConfigurationController.ApplyConfigurationToDevices), new Dictionary<string, object>
            {
                ["automaticConfigurationTemplate"] = OBROVIK.Utility.Communication.Helpers.JsonHelpers.CreateFromJsonString<VELRITIX.Utility.DomainModel.AutomaticConfiguration.AutomaticConfigurationTemplate>("{\"taskDefinitionInfo\":{\"taskDefinition\":{\"targets\":[]}}}")
            });
            // A null deviceId, which is what an empty "?deviceId=" query value binds to.
            var export = Filter(typeof(VELRITIX.Service.CertificateManagement.Controllers.CertificateManagementController), "ExportCertificate",
                new Dictionary<string, object> { ["certificateNumber"] = "1", ["deviceId"] = null });

            // Both actions must be refused with a 400 carrying a body.
            Assert.That(new[] { submit, export }, Is.All.TypeOf<BadRequestObjectResult>());
        }

        [Test]
        public void ADeviceSettingsTemplateIsSavedAndLoadedThroughTheDeviceSettingsService()
        {
            // Saving posts the settings to the save route and turns the answer into a named file.
            // The two trailing null arguments are not used in this test.
            var saved = new DeviceSettingFileProxy().GetFile(new DeviceSettingsConfigurationInfo { DeviceSetting = new DeviceSettingsValues { [5002] = "Room 42" } }, null, null);

            // Exactly one file is produced, under the device system settings file name.
            Assert.That(saved.Select(f => f.Item1), Is.EqualTo(new[] { "DeviceSystemSettings.xml" }));
            // Loading posts to the load route for device dev-1. This happens after the save, which
            // gives the request order asserted below.
            var loaded = new DeviceSettingFileProxy().GetFeatureModel((MemoryStream)saved[0].Item2, new[] { "dev-1" });

            // 067's save route takes a POST of the settings; its load answers the sections, whose
            // screen descriptions are read as the supported settings are.
            Assert.That(requests, Is.EqualTo(new[] { "POST settings/template/save {\"5002\":\"Room 42\"}", "POST settings/template/load" }));
            // The value comes from the load answer's deviceSettings object.
            Assert.That(loaded.DeviceSetting[5002], Is.EqualTo("Room 42"));
            // The constrains entry for SYSTEM_COMMON property 5002 becomes a UIPropertyInfo.
            Assert.That(loaded.Constrains[DeviceSettingsUISection.SYSTEM_COMMON][5002], Is.InstanceOf<UIPropertyInfo>());
        }

        [Test]
        public void APasswordProtectedMediaCatalogTemplateWithNoFilesIsSavedAsAnOpenArchive()
        {
            // ICC export with a password, but neither media groups nor size lists: no file goes
            // into the password-protected archive.
            var builder = new AutomaticConfigurationFileBuilder();
            // ICC export is on and a password is set, but no media groups or size lists are given.
            builder.AddProxy(new VELRITIX.Utility.DomainModel.AutomaticConfiguration.AutomaticConfigurationTemplate { MediaCatalogInfo = new VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport.MediaCatalogInfo { ExportICC = true, Password = "secret" } });

            var archive = builder.Build(new[] { "dev-1" }, null, null);

            // The archive must still be a readable stream with at least one byte.
            Assert.That(archive.CanRead && archive.Length > 0, Is.True);
        }

        [Test]
        public void TheDevicesSettingsAreLoadedAsTheDeviceSettingsSection()
        {
            // The registry client comes from the IoC container, so the service resolves the
            // listener's address.
            var service = new AutomaticConfigurationService(NullLogger<AutomaticConfigurationService>.Instance, IoC.Instance().Get<IRegistryClient>(), Mock.Of<ITaskManagerClient>());

            // This request takes Serve's default branch, which answers {"5002":"Lab"} for deviceId
            // dev-1.
            var settings = service.LoadDeviceSettingsFromDevice("dev-1").GetAwaiter().GetResult();

            Assert.That(settings.DeviceSettings[5002], Is.EqualTo("Lab"));
        }

        [Test]
        public void AResubmittedTemplateRunsAFinishedTaskAgainAndEditsAScheduledOne()
        {
            // As 151's task manager: only a finished task is resubmitted (as a new task), any
            // other has its parameters edited.
            var tasks = new Mock<ITaskManagerClient>();
            // Task 7 reports Completed and task 8 reports Scheduled; the service chooses resubmit
            // or edit from this status.
            tasks.Setup(t => t.GetTaskDetails(7)).ReturnsAsync(new TaskDetailsResult { TaskDetails = new() { StatusId = (int)Status.Completed } });
            tasks.Setup(t => t.GetTaskDetails(8)).ReturnsAsync(new TaskDetailsResult { TaskDetails = new() { StatusId = (int)Status.Scheduled } });
            // Resubmitting task 7 yields a new id, 9, while editing task 8 keeps its id. A call
            // the setup does not cover returns the loose mock's default of 0, so a wrong branch
            // fails the asserts.
            tasks.Setup(t => t.ResubmitTask(7, It.IsAny<ScheduleTaskRequest>())).ReturnsAsync(9);
            tasks.Setup(t => t.EditTaskParameters(8, It.IsAny<ScheduleTaskRequest>())).ReturnsAsync(8);
            var service = new AutomaticConfigurationService(NullLogger<AutomaticConfigurationService>.Instance, IoC.Instance().Get<IRegistryClient>(), tasks.Object);
            // Builds a fresh template for each call, with a single target, dev-1.
            VELRITIX.Utility.DomainModel.AutomaticConfiguration.AutomaticConfigurationTemplate Template() => OBROVIK.Utility.Communication.Helpers.JsonHelpers.CreateFromJsonString<VELRITIX.Utility.DomainModel.AutomaticConfiguration.AutomaticConfigurationTemplate>("{\"taskDefinitionInfo\":{\"taskDefinition\":{\"targets\":[{\"target\":\"dev-1\"}]}}}");

            // Completed task 7 is resubmitted, so the result is the new id 9.
            Assert.That(service.ApplyConfigurationToDevices(7, Template(), "admin").GetAwaiter().GetResult(), Is.EqualTo(9));
            Assert.That(service.ApplyConfigurationToDevices(8, Template(), "admin").GetAwaiter().GetResult(), Is.EqualTo(8));
        }

        [Test]
        public void AnUploadOfTcpDataAnswersWhatTheServiceGives()
        {
            // UploadData on the mocked service answers 1 for any file.
            var service = new Mock<IAutomaticConfigurationService>();
            service.Setup(s => s.UploadData(It.IsAny<IFormFile>())).ReturnsAsync(1);
            // The trailing null constructor argument is not reached by UploadData in this test.
            var controller = new AutomaticConfigurationController(NullLogger<AutomaticConfigurationController>.Instance, service.Object, Mock.Of<IAuthService>(), null);

            var answer = controller.UploadData(Mock.Of<IFormFile>()).GetAwaiter().GetResult();

            // The controller wraps the service's result unchanged in a 200 answer.
            Assert.That(((OkObjectResult)answer).Value, Is.EqualTo(1));
        }

        private void Serve()
        {
            // Ends once the listener has been stopped.
            while (deviceSettings.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // Blocks until a request arrives.
                    context = deviceSettings.GetContext();
                }
                catch (HttpListenerException)
                {
                    // Raised when the listener is closed while waiting, which ends the thread.
                    return;
                }

                // Strips the path prefix, so "/device-settings/settings/template/save" becomes
                // "settings/template/save". AbsolutePath excludes the query string, so deviceId
                // never reaches route.
                var route = context.Request.Url.AbsolutePath.Substring("/device-settings/".Length);
                // Reads the whole body on every request, though only save routes record it.
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                requests.Add($"{context.Request.HttpMethod} {route}" + (route.EndsWith("save") ? " " + body : string.Empty));
                // Any route other than save and load is treated as the device's values request and
                // is answered by its deviceId query value: dev-1 gets {"5002":"Lab"}, and any
                // other value gets "null".
                string answer = route switch
                {
                    "settings/template/save" => Template,
                    "settings/template/load" => "{\"deviceSettings\":{\"5002\":\"Room 42\"},\"additionalSettings\":{},\"constrains\":{\"SYSTEM_COMMON\":{\"5002\":{\"enabled\":null,\"notEmpty\":false}}}}",
                    _ => context.Request.QueryString["deviceId"] == "dev-1" ? "{\"5002\":\"Lab\"}" : "null",
                };
                var bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing the response sends it, with the default 200 status.
                context.Response.Close();
            }
        }
    }
}
