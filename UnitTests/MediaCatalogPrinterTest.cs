/*
 * Runs the media catalog and address book controllers against one printer process that the fixture
 * starts on loopback ports, with SNMP v2c on a UDP port and SOAP on a TCP port. The one-time setup
 * installs a container holding a feature state provider, finds two free ports, launches the
 * process with its printer.json and keeps one AdaptorParams. Every test then asks GetController
 * for a controller built from those parameters. All tests share the one printer process until the
 * fixture ends, so what one test writes can be seen by the next, and the fixture is not run in
 * parallel.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.DependencyInjection;
using NUnit.Framework;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.AddressBookController.BRAVALIA;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.AccessDevice.MediaCatalog.Abstract;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// 043's media catalog controller and 034's address book controller, made as the workers make
    /// them, against the stand-in printer of stubs/Printer on free loopback ports (SNMP v2c and its
    /// SOAP side): media groups and size lists written and read back, the ICC profile files
    /// exported, the fax encryption keys read.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MediaCatalogPrinterTest
    {
        /// <summary>
        /// The same name is put in the device parameters and passed to every GetController call, so
        /// the two always agree.
        /// </summary>
        private const string Model = "Stand-in Printer 4000";
        private Process _printer;
        private AdaptorParams _adaptorParams;

        [OneTimeSetUp]
        public void StartPrinter()
        {
            // A feature manager is registered because the controllers resolve
            // IFeatureStateProvider from the global container.
            IoC.CreateIoC(InversionOfControl.Instance(new ServiceCollection().AddLogging()
                .AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>())).BuildServiceProvider()));
            int snmpPort, soapPort;
            // Binding to port 0 lets the operating system pick a free port; both sockets close
            // when the using block ends, which leaves those ports free for the printer process to
            // bind.
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (var listener = new TcpListener(IPAddress.Loopback, 0))
            {
                // The listener only reports the real port in LocalEndpoint after Start.
                listener.Start();
                snmpPort = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
                soapPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            }
            var dll = DeviceControllerTest.PrinterDll();
            // The arguments are the SNMP port, the quoted path of printer.json beside the printer
            // DLL, and the SOAP port.
            _printer = DeviceControllerTest.StartStandInPrinter($"{snmpPort} \"{Path.Combine(Path.GetDirectoryName(dll), "printer.json")}\" {soapPort}");

            var device = new DeviceAdaptorParams
            {
                IpAddress = "127.0.0.1", ModelName = Model, BrandName = DeviceController.GeneralController,
                IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 2, SnmpRetries = 1, LoginUserName = "Admin"
            };
            // AdaptorParams is built from the device first, and its SNMP and SOAP ports are then
            // pointed at the chosen ones.
            _adaptorParams = new AdaptorParams(device);
            _adaptorParams.AdaptorSnmpParams.Port = snmpPort;
            _adaptorParams.AdaptorSoapParams.SoapPort = soapPort;
            _adaptorParams.AdaptorSoapParams.SoapTimeout = 10000;
        }

        [OneTimeTearDown]
        public void StopPrinter()
        {
            // Runs once after all tests, so the printer's state lasts for the whole fixture.
            DeviceControllerTest.StopStandInPrinter(_printer);
        }

        [Test]
        public void AMediaGroupAndASizeListSubmittedAreReadBack()
        {
            // Single throws unless exactly one group is listed; the copy is renumbered 2 and
            // renamed before it is imported.
            var group = Catalog().GetMediaGroupList().Single();
            group.MediaGroupId = "2";
            group.GroupInformation.Name = "Heavy 120";
            // Each step calls GetController again with the same parameters.
            Catalog().ImportMediaProfile(new List<MediaGroupObj> { group });
            Catalog().ImportSizeProfile(new List<SizeProfileObj>
            {
                new SizeProfileObj { SizeProfileId = "8001", SizeProfileAttribute = new SizeProfileAttribute { Size_list = "Card", Dimension_x = 85, Dimension_y = 54, Dimension_unit = MEDIA_PROFILE_DIMENSION_UNIT_TYPE.MILLI } }
            });

            // Does.Contain allows other groups, such as the original one, to be listed too.
            Assert.That(Catalog().GetMediaGroupList().Select(g => (g.MediaGroupId, g.GroupInformation.Name)), Does.Contain(("2", "Heavy 120")));
            // The value 85 set on Dimension_x is compared as the double 85.0.
            Assert.That(Catalog().GetSizeProfileList().Select(s => (s.SizeProfileId, s.SizeProfileAttribute.Size_list, s.SizeProfileAttribute.Dimension_x)), Does.Contain(("8001", "Card", 85.0)));
        }

        [Test]
        public void AMediaGroupsCieLabLightnessIsReadBack()
        {
            var group = Catalog().GetMediaGroupList().Single(g => g.MediaGroupId == "1");
            // The lightness is set together with its Supported flag, and the read-back expects
            // 92.0.
            group.GroupInformation.Cie_lab_color_l = 92;
            group.GroupInformation.Cie_lab_color_lSupported = true;
            Catalog().ImportMediaProfile(new List<MediaGroupObj> { group });

            Assert.That(Catalog().GetMediaGroupList().Single(g => g.MediaGroupId == "1").GroupInformation.Cie_lab_color_l, Is.EqualTo(92.0));
        }

        [Test]
        public void TheIccProfileFilesAreExported()
        {
            // The result is treated as paths on local disk: the test expects one file with a
            // length above zero.
            var files = Catalog().ExportICCprofileData();

            Assert.That(files, Has.Count.EqualTo(1));
            Assert.That(new FileInfo(files[0]).Length, Is.GreaterThan(0));
        }

        [Test]
        public void TheFaxEncryptionKeysAreRead()
        {
            // Uses the same SNMP parameters, model and credentials as the catalog: user Admin and
            // an empty second entry.
            var addressBook = DeviceAddressBookBRAVALIAController.GetController(_adaptorParams.AdaptorSnmpParams, Model, new[] { "Admin", "" }, _adaptorParams);

            // Expects encryption to be visible and keys 1 and 3, with the list compared element by
            // element in order.
            Assert.That((addressBook.IsFaxEncriptionVisible(), addressBook.GetAvailableEncryptionKeys()), Is.EqualTo((true, new List<int> { 1, 3 })));
        }

        private IMediaCatalogController Catalog()
        {
            // Builds a new controller from the fixture's shared parameters on every call.
            return MediaCatalogController.GetController(_adaptorParams.AdaptorSnmpParams, Model, new[] { "Admin", "" }, _adaptorParams);
        }
    }
}
