/*
 * Drives HyPAS package installs, listings and activations against the fixture's printer, and
 * separately checks the device filter attribute. Each printer test gets its controller from
 * Controller(), which first rebuilds the static IoC container with mocked data access, and runs
 * the calls through a new HyPASManagementWorkerService. Package() builds the package bytes in
 * memory, and installs go to the service's IPP path. Tests that install throwaway IDs uninstall
 * them, so later listings stay predictable. The filter test replaces the container with one
 * holding only a mocked filter service.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Moq;
using NUnit.Framework;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.Utility.Common.License.Abstract;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.HyPASController;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.AccessDevice.HyPASController.Types;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Worker.HyPASManagement.Services;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// HyPAS applications on the stand-in printer (stubs/Printer: SNMP v2c on a free loopback port,
    /// IPP over HTTPS on 443) through 041's controller as 100's worker makes it for the stand-in's
    /// model (the legacy one) and 100's worker service: a package is installed and listed, two
    /// applications of a device are activated; and 065's device filter of an activation request.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class HyPASApplicationsTest : StandInPrinterFixture
    {
        private const string DeviceId = "PD_KYSN0000TEST01";
        [Test]
        public void AnInstalledPackageIsListedOnTheDevice()
        {
            var controller = Controller();

            var installed = controller.Install(Package("APP001", "Scan Helper", "1.0.0"), Service().IppPath);

            // Single throws when APP001 is missing from the list or appears twice, so the lookup
            // is part of the check and runs before the install result is asserted.
            var listed = Service().GetHyPASList(controller).Single(a => a.Id == "APP001");
            Assert.That(installed.Result, Is.EqualTo(Result.SUCCESS));
            // A package that was installed but never activated lists its license type as
            // Unsupported; the tuple compares all three fields in one assertion.
            Assert.That((listed.Name, listed.Version, listed.LicenseType), Is.EqualTo(("Scan Helper", "1.0.0", HyPASLicenseType.Unsupported)));
        }

        [Test]
        public void APackageWhoseNameHoldsBracesIsInstalled()
        {
            var controller = Controller();
            // The braced name is written into the package header by Package(); only the install's
            // result is asserted, not the listed name.
            var installed = controller.Install(Package("APP003", "Scan {Helper}", "1.0.0"), Service().IppPath);
            // Uninstalled before the assertion, so APP003 does not stay on the printer for later
            // tests even if the result check fails.
            controller.Uninstall("APP003", Service().IppPath);

            Assert.That(installed.Result, Is.EqualTo(Result.SUCCESS));
        }

        [Test]
        public void TwoApplicationsOfADeviceAreActivatedOfficialAndTrial()
        {
            var controller = Controller();
            var service = Service();
            controller.Install(Package("APP001", "Scan Helper", "1.0.0"), service.IppPath);
            controller.Install(Package("APP002", "Print Helper", "2.1.0"), service.IppPath);

            // The request's license types (041's converter knew only the device's names for them).
            var official = service.ActivateHyPAS(controller, DeviceId, "APP001", "Scan Helper", "1.0.0", "1234-5678", HyPASLicenseType.Official);
            // Each call names the device, the application's ID, name and version, a key and the
            // requested license type; the trial request sends string.Empty as its key.
            var trial = service.ActivateHyPAS(controller, DeviceId, "APP002", "Print Helper", "2.1.0", string.Empty, HyPASLicenseType.Trial);

            Assert.That((official.Status, trial.Status), Is.EqualTo((OperationExecutionStatus.Success, OperationExecutionStatus.Success)));
            // EquivalentTo ignores order but fails on any extra entry, so no other application may
            // be on the device here; each pair also checks that the listed type follows the
            // requested one.
            Assert.That(service.GetHyPASList(controller).Select(a => (a.Id, a.LicenseType)),
                Is.EquivalentTo(new[] { ("APP001", HyPASLicenseType.Official), ("APP002", HyPASLicenseType.Trial) }));
        }

        /// <summary>
        /// 100's install of two packages with activation while data usage is not permitted: the
        /// first package's product ID cannot be exchanged for a key, and the second package is
        /// installed all the same.
        /// </summary>
        [Test]
        public void AnInstallWithActivationGoesOnAfterAPackageWhoseProductIdCannotBeExchanged()
        {
            // ReturnsAsync with a factory builds a new FileEntry and MemoryStream on every call,
            // so a stream that has already been read to its end is never handed out again.
            var storage = new Mock<IFileStorage>();
            storage.Setup(s => s.RetrieveFile("pkg-4")).ReturnsAsync(() => new FileEntry { FileStream = new MemoryStream(Package("APP004", "Fax Helper", "1.0.0")) });
            storage.Setup(s => s.RetrieveFile("pkg-5")).ReturnsAsync(() => new FileEntry { FileStream = new MemoryStream(Package("APP005", "Copy Helper", "1.0.0")) });
            // The callback adds registrations after the defaults; in Microsoft's container the
            // last registration of a type wins when one instance is resolved, so this
            // ISystemDataAccess, with GdprAccepted false, replaces the empty default mock.
            var controller = Controller(services =>
            {
                services.AddSingleton(storage.Object);
                services.AddSingleton(Mock.Of<ISystemDataAccess>(d => d.GetSystemInformation() == new SystemInformation { GdprAccepted = false }));
            });
            var parameters = new InstallParameters(new[]
            {
                new HyPASApplicationInfo { PackageId = "pkg-4", ApplicationId = "APP004", ApplicationName = "Fax Helper", ApplicationVersion = "1.0.0" },
                new HyPASApplicationInfo { PackageId = "pkg-5", ApplicationId = "APP005", ApplicationName = "Copy Helper", ApplicationVersion = "1.0.0" },
            }, true, new[] { new ActivateApplicationInfo { DeviceId = DeviceId, LicenseKey = "ABCD1234EFGH5678", LicenseType = HyPASLicenseType.Official } });
            // The finally removes both applications whether the install throws or an assertion
            // fails.
            try
            {
                // The install is asynchronous and is blocked on here; the progress callback
                // ignores its argument.
                Service().InstallHyPAS(controller, DeviceId, parameters, _ => { }).GetAwaiter().GetResult();

                // SupersetOf tolerates applications left by earlier tests and requires only both
                // new IDs.
                Assert.That(Service().GetHyPASList(controller).Select(a => a.Id), Is.SupersetOf(new[] { "APP004", "APP005" }));
            }
            finally
            {
                controller.Uninstall("APP004", Service().IppPath);
                controller.Uninstall("APP005", Service().IppPath);
            }
        }

        [Test]
        public void AnActivationOfTwoApplicationsOfOneDeviceIsCheckedForTheDeviceOnce()
        {
            // The attribute is made with new, so the mocked filter service reaches it only through
            // the IoC container built here.
            var filter = new Mock<IDeviceFilterService>();
            var services = new ServiceCollection();
            services.AddSingleton(filter.Object);
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            var records = new[]
            {
                new ActivateApplicationInfo { DeviceId = DeviceId, ApplicationId = "APP001" },
                new ActivateApplicationInfo { DeviceId = DeviceId, ApplicationId = "APP002" },
            };
            // The action arguments hold the records under the same key that the attribute is given
            // below.
            var context = new ActionExecutingContext(new ActionContext(new DefaultHttpContext(), new RouteData(), new ActionDescriptor()),
                new List<IFilterMetadata>(), new Dictionary<string, object> { ["activateApplicationRecords"] = records }, null);

            new DeviceStatusAttribute("activateApplicationRecords", statusCodeMustBeOnline: true).OnActionExecuting(context);

            // The IDs passed must equal exactly a one-element sequence of DeviceId, so the two
            // records must come down to one ID; the three flags must match as written.
            filter.Verify(f => f.FilterDevices(It.Is<IEnumerable<string>>(ids => ids.SequenceEqual(new[] { DeviceId })), true, false, false));
        }

        /// <summary>The legacy controller, signed in as the stand-in's administrator; IoC as 100's worker service reads it.</summary>
        private IHyPASController Controller(System.Action<ServiceCollection> configure = null)
        {
            // Only DeviceId is set up, and it returns a single row that holds the serial number.
            var dataAccess = new Mock<IDeviceDataAccess>();
            dataAccess.Setup(d => d.GetDeviceBaseInfoLight(DeviceId)).Returns(new List<DeviceBaseInfoLight> { new DeviceBaseInfoLight { SerialNumber = "SN0000TEST01" } });
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddSingleton(dataAccess.Object);
            // Empty loose mocks let these services resolve; their members return defaults.
            services.AddSingleton(new Mock<IRemoteLicenseServer>().Object);
            services.AddSingleton(new Mock<ISystemDataAccess>().Object);
            configure?.Invoke(services);
            // IoC.Instance() is static, so this replaces the container for every later caller;
            // this is why the fixture is NonParallelizable.
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            var device = new DeviceAdaptorParams
            {
                IpAddress = "127.0.0.1", ModelName = "Stand-in Printer 4000", BrandName = DeviceController.GeneralController,
                IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 2, SnmpRetries = 1
            };
            var adaptorParams = new AdaptorParams(device);
            adaptorParams.AdaptorSnmpParams.Port = _port;
            adaptorParams.AdaptorSoapParams.IsUseSoap = false;
            // The controller is picked by model name and signed in as Admin; the logger comes from
            // the container just built, which AddLogging made able to resolve it.
            return HyPASBaseController.GetController(device.ModelName, new UserValue("Admin", string.Empty), adaptorParams, 1, 10,
                IoC.Instance().Get<Microsoft.Extensions.Logging.ILogger<HyPASApplicationsTest>>(), true);
        }

        /// <summary>
        /// Each call builds a new service, so no state carries over between calls within a test.
        /// </summary>
        private static HyPASManagementWorkerService Service() => new HyPASManagementWorkerService();

        /// <summary>A package in the header layout 041's PackageHelper reads (big-endian, one language).</summary>
        private static byte[] Package(string id, string name, string version)
        {
            var package = new MemoryStream();
            // Writes exactly length bytes by padding the data with zeros or cutting it off; for
            // example the three ASCII bytes written first become three bytes plus twenty-one zeros
            // in the 24-byte field.
            void Write(byte[] bytes, int length) => package.Write(bytes.Concat(new byte[length]).Take(length).ToArray());
            Write(Encoding.ASCII.GetBytes("KMC"), 24);
            Write(new byte[] { 0, 2 }, 8);
            Write(new byte[] { 0, 0, 0, 1 }, 4);
            Write(Encoding.UTF8.GetBytes(name), 256 + 128);
            Write(Encoding.ASCII.GetBytes(version), 16);
            // The ID field is 272 bytes; with the fields before it the header reaches 708 bytes,
            // and the last four bytes make 712.
            Write(Encoding.ASCII.GetBytes(id), 6 + 2 + 256 + 8);
            Write(new byte[] { 0, 0, 0, 1 }, 4);
            return package.ToArray();
        }
    }
}
