/*
 * Starts one printer process for the whole fixture and runs box jobs against it through
 * DocumentBoxController, the submit handler and the submit worker. SNMP is sent to a loopback UDP
 * port picked at start. Mocks stand in where a failing or recording controller is needed. Tests
 * also cover the BoxType to BoxKind mapping, a generic model's login through LoginController, and
 * reading an MTOM reply from an HttpListener. The printer keeps its boxes across tests, so each
 * test that creates a box removes it again and expects the printer's list to end as just "Scans".
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Moq;
using NUnit.Framework;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.Exceptions;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using VELRITIX.Worker.DocumentBox.Handlers;
using LoginController = VELRITIX.AccessDevice.DeviceController.LoginController.LoginController;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// Document boxes on the stand-in printer (stubs/Printer: SNMP v2c on a free loopback port, SOAP
    /// on 9090, its command center on 80) through 039's controller as 096's worker makes it: the
    /// generic models' generation (WC3) takes the SOAP box service. And the login the restart,
    /// address book and device user jobs make first, which for a WC3 device without users' login
    /// parameters goes to the device's command center.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DocumentBoxPrinterTest
    {
        /// <summary>
        /// The same model name goes to GetController, setServer and the adaptor parameters.
        /// </summary>
        private const string Model = "Stand-in Printer 4000";
        private Process _printer;
        /// <summary>
        /// The UDP port the printer listens on for SNMP; AdaptorParams copies it into every
        /// controller's SNMP settings.
        /// </summary>
        private int _port;

        [OneTimeSetUp]
        public void StartPrinter()
        {
            var services = new ServiceCollection();
            services.AddLogging();
            // Registered before any controller is made, since the controllers are built from
            // whatever this container holds.
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>()));
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            // Binding port 0 lets the system choose a free port. The port is read and the socket
            // is disposed so the printer process can bind to that port instead.
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                _port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }

            // The port is passed as the process's only argument after the DLL path. Standard
            // output is redirected so the next line can wait on it.
            _printer = Process.Start(new ProcessStartInfo("dotnet", $"\"{DeviceControllerTest.PrinterDll()}\" {_port}")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            });
            // ReadLine blocks until the printer writes its first line, so no test starts before
            // the process reports it is running.
            Assert.That(_printer.StandardOutput.ReadLine(), Does.StartWith("Stand-in printer"));
        }

        [OneTimeTearDown]
        public void StopPrinter()
        {
            // Kill is called only on a running process, but Dispose runs either way to release the
            // handle.
            if (_printer is { HasExited: false })
            {
                _printer.Kill();
            }
            _printer?.Dispose();
        }

        /// <summary>
        /// A shared user box with capacity 100 is created, read back, and removed. The printer
        /// numbers it 2, and being shared makes its permission public.
        /// </summary>
        [Test]
        public void AUserBoxAddedIsListedWithItsSettingsAndDeleted()
        {
            var controller = DocumentBoxController.GetController(Model, AdaptorParams());
            // Admin with an empty password; the last argument is passed as false.
            Assert.That(controller.login("Admin", string.Empty, false), Is.True);
            controller.setServer(Model, "127.0.0.1");
            // The box as 096's submit worker hands it on: of the user box type DocumentBoxHelper offers.
            var box = ModelConverter.DocumentBoxToBoxValue(new Utility.DomainModel.DocumentBox.DocumentBox
            {
                Name = "Invoices", Type = BoxType.UserBox, Owner = "Admin", IsShared = true, Capacity = 100
            });

            // The name is passed twice and the number as a string, in the parameter order
            // createBox takes.
            controller.createBox(box.BoxType, box.BoxName, box.BoxName, box.BoxNumber.ToString(), box.BoxOwner, box.BoxPermission, box.BoxPassword,
                box.BoxFileDeletion, box.BoxCapacity, box.OverWrite, box.BoxOwnerType, box.SubAddress, box.BoxDeleteAfterPrint, box.BoxDeleteAfterPrintSpecified, box.NWDomain);

            var listed = controller.getBoxList().Boxes.Single(b => b.BoxName == "Invoices");
            // The number is the one the printer assigned, since the box was created without one.
            Assert.That((listed.BoxType, listed.BoxNumber, listed.BoxPermission), Is.EqualTo((BoxKind.user_box, 2, BoxSecurity.@public)));
            Assert.That(controller.getBoxAttribute(listed.BoxType, listed.BoxNumber.ToString(), null).BoxCapacity, Is.EqualTo(100));
            // A null RemoveInfo means the device reported no box it failed to remove.
            Assert.That(controller.removeBox(new BoxListValue(new List<BoxValue> { listed })).RemoveInfo, Is.Null);
            // Only "Scans" remains, which is the one box no test creates or removes.
            Assert.That(controller.getBoxList().Boxes.Select(b => b.BoxName), Is.EqualTo(new[] { "Scans" }));
        }

        [Test]
        public void ABoxDeletionIsDoneWhenTheDeviceRemovesTheBoxAndFailsWhenItsCallFails()
        {
            // 096's submit job deletes a box the stand-in holds (the device reports only the boxes
            // it does not remove), then the same box through a controller whose call fails.
            var controller = DocumentBoxController.GetController(Model, AdaptorParams());
            // The real box is created first so the handler has something to delete on the printer.
            Assert.That(controller.login("Admin", string.Empty, false), Is.True);
            controller.setServer(Model, "127.0.0.1");
            var box = new Utility.DomainModel.DocumentBox.DocumentBox { Name = "Receipts", Type = BoxType.UserBox, Owner = "Admin", IsShared = true };
            var value = ModelConverter.DocumentBoxToBoxValue(box);
            controller.createBox(value.BoxType, value.BoxName, value.BoxName, value.BoxNumber.ToString(), value.BoxOwner, value.BoxPermission, value.BoxPassword,
                value.BoxFileDeletion, value.BoxCapacity, value.OverWrite, value.BoxOwnerType, value.SubAddress, value.BoxDeleteAfterPrint, value.BoxDeleteAfterPrintSpecified, value.NWDomain);
            // The handler deletes by number, so the box takes the number the printer gave it.
            box.Number = controller.getBoxList().Boxes.Single(b => b.BoxName == "Receipts").BoxNumber;
            var parameters = JsonHelpers.Serialize(new SubmittingData { DeletedItems = new[] { box } });
            var deviceController = new Mock<IDeviceController>();
            // Each GetProperty call gets an empty result, so the handler has nothing of the
            // device's to act on.
            deviceController.Setup(d => d.GetProperty(It.IsAny<int>())).Returns(new RequestResult());
            var failing = new Mock<IDocumentBoxController>();
            // This removeBox throws a backend error, so the second handler's deletion fails.
            failing.Setup(c => c.removeBox(It.IsAny<BoxListValue>())).Throws(new DocBoxControllerException(OperationStatusInfo.BackendError));

            // Both handlers get the same parameters and differ only in the box controller they
            // use.
            var removed = new SubmitDocumentBoxTaskHandler("dev-1", null, controller, deviceController.Object, null, _ => { }).Handle(parameters);
            var failed = new SubmitDocumentBoxTaskHandler("dev-1", null, failing.Object, deviceController.Object, null, _ => { }).Handle(parameters);

            // The controller's error code must come through as the operation's StatusInfo, not
            // only as a failed status.
            Assert.That((removed.Status, failed.Status, failed.StatusInfo), Is.EqualTo((OperationExecutionStatus.Completed, OperationExecutionStatus.Failed, OperationStatusInfo.BackendError)));
            // The first handler's deletion really removed the box from the printer.
            Assert.That(controller.getBoxList().Boxes.Select(b => b.BoxName), Is.EqualTo(new[] { "Scans" }));
        }

        [Test]
        public void AnEditedBoxChangesItsPasswordOnlyWhenANewOneIsGiven()
        {
            // What 096's save job hands 039's controller for two edited boxes: one with a new
            // password, one keeping its own.
            var encryption = EncryptWithRijndaelAlgorithm.Instance;
            // A loose mock accepts every call and records it, so the modifyBox arguments can be
            // read afterwards.
            var controller = new Mock<IDocumentBoxController>();
            // Box 2 has a new password and IsNewPassword set. Box 3 carries only its old password.
            var edited = new[]
            {
                new Utility.DomainModel.DocumentBox.DocumentBox { Number = 2, OldNumber = "2", Name = "Invoices", Type = BoxType.UserBox, Owner = "Admin",
                    Password = encryption.Encrypt("5678"), OldPassword = encryption.Encrypt("1234"), IsNewPassword = true },
                new Utility.DomainModel.DocumentBox.DocumentBox { Number = 3, OldNumber = "3", Name = "Orders", Type = BoxType.UserBox, Owner = "Admin",
                    OldPassword = encryption.Encrypt("1234") },
            };

            var result = new DocumentBoxOperations.DocumentBoxSubmitWorker("dev-1", null, controller.Object, null, new Mock<IDeviceController>().Object, null, _ => { })
                .Execute(JsonHelpers.Serialize(new SubmittingData { EditedItems = edited }));

            Assert.That(result.Status, Is.EqualTo(OperationExecutionStatus.Successful));
            // Argument 1 of modifyBox is the box number as a string, and argument 9 is the
            // password flag. Box 2 must be sent Change and box 3 NoChange, in that order.
            Assert.That(controller.Invocations.Where(i => i.Method.Name == nameof(IDocumentBoxController.modifyBox)).Select(i => ((string)i.Arguments[1], (ChangePasswordFlg)i.Arguments[9])),
                Is.EqualTo(new[] { ("2", ChangePasswordFlg.Change), ("3", ChangePasswordFlg.NoChange) }));
        }

        /// <summary>
        /// Several BoxType names that the jobs offer for one box kind must be the same value.
        /// </summary>
        [Test]
        public void EachBoxTypeTheBoxJobsOfferIsTheTypeReadFromTheDevicesBoxKind()
        {
            // The types DocumentBoxHelper (the save) and 096's box operations (load, add items,
            // refresh) offer and compare, against the type ModelConverter reads from each box kind.
            var offered = new[]
            {
                (BoxKind.user_box, false, new[] { BoxType.UserBox, BoxType.PublicBox }),
                (BoxKind.fax_box, false, new[] { BoxType.FaxRxBox, BoxType.PublicMonoFaxRx }),
                (BoxKind.fax_box, true, new[] { BoxType.SubAddressBox, BoxType.PublicColorFaxRx }),
                (BoxKind.fax_polling_box, false, new[] { BoxType.PollingBox, BoxType.PollingTxBox, BoxType.Polling }),
                (BoxKind.fax_confirmation_box, false, new[] { BoxType.FaxRxMemoryBox, BoxType.FaxRxMemory })
            };

            // The flag says whether the device supports sub-addresses. For a fax_box, true gives
            // SubAddressBox and false gives FaxRxBox.
            foreach (var (kind, isSubAddressSupported, types) in offered)
            {
                // Every name in a group must equal what ModelConverter reads, which makes the
                // names in a group one value.
                Assert.That(types, Has.All.EqualTo(ModelConverter.GetBoxType(kind, isSubAddressSupported)), kind.ToString());
                // GetBoxKind on each type must lead back to the kind it came from, so the mapping
                // works in both directions.
                Assert.That(types.Select(type => type.GetBoxKind()), Has.All.EqualTo(kind));
            }
        }

        [Test]
        public void TheLoginOfAGenericModelIsTakenByTheCommandCenter()
        {
            // The model is generic and no users' login parameters are set, so the login goes to
            // the printer's command center rather than SOAP.
            var login = LoginController.GetLoginController(AdaptorParams(), Model, string.Empty);

            Assert.That(login.Login(LoginController.LoginLevel.Level1), Is.True);
        }

        [Test]
        public void AnExportAfterAThumbnailReadGivesTheExportedFile()
        {
            // A device that sends each binary as an MTOM part of its own: a thumbnail, then the exported file.
            var port = DeviceControllerTest.FreeTcpPort();
            // A local listener takes the place of the device, on a free TCP port.
            using var device = new HttpListener();
            device.Prefixes.Add($"http://127.0.0.1:{port}/");
            device.Start();
            // Serves exactly two requests, in order. The first gets a thumbnail reply and the
            // second an export reply, whatever each request asks for. Each reply is a two-part
            // MIME body: the SOAP envelope refers to its binary with an xop:Include pointing at
            // cid:part1, and the second part holds the text "<name> data".
            new Thread(() =>
            {
                foreach (var (name, ns, body) in new[]
                {
                    ("get_document_thumbnail", "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", "<ns1:thumbnail_data><ns1:binary_data>{0}</ns1:binary_data></ns1:thumbnail_data>"),
                    ("get_export_file", DeviceControlService.@namespace, "<ns1:binary_data><ns1:file_name>box.dat</ns1:file_name><ns1:data>{0}</ns1:data></ns1:binary_data>")
                })
                {
                    // GetContext blocks until the client's next request, which keeps the replies
                    // in step with the two calls below.
                    var context = device.GetContext();
                    var xop = "<xop:Include xmlns:xop=\"http://www.w3.org/2004/08/xop/include\" href=\"cid:part1\"/>";
                    context.Response.OutputStream.Write(Encoding.ASCII.GetBytes($"--b\nContent-Type: application/soap+xml\nContent-ID: <soap>\n\n<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\"><s:Body><ns1:{name}Response xmlns:ns1=\"{ns}\">" +
                        $"<ns1:result>SUCCESS</ns1:result>{string.Format(body, xop)}</ns1:{name}Response></s:Body></s:Envelope>\n--b\nContent-ID: <part1>\n\n{name} data\n--b--\n"));
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            // The URL path must match what the listener serves under its prefix.
            var client = new DocumentBoxControllerWC3();
            client.SetServer($"http://127.0.0.1:{port}/ws/km-wsdl/setting/box_information");
            // Any token will do, since the listener does not check it.
            client.UserToken = new USERTOKEN_ENTRY { token = "t" };

            // The thumbnail call consumes the first reply and its attachment before the export is
            // asked for.
            client.get_document_thumbnail(new get_document_thumbnailRequest { identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY() });
            var exported = client.get_export_file(new get_export_fileRequest { category = IMPORT_EXPORT_DATA_CATEGORY_TYPE.DOCUMENT_BOX });

            // The export must resolve its cid:part1 to its own reply's attachment, not to the
            // thumbnail's part of the same ID.
            Assert.That(Encoding.ASCII.GetString(exported.binary_data[0].data.Value), Does.Contain("get_export_file data"));
        }

        /// <summary>
        /// Builds SNMP v1/v2c parameters with community "public", a 2 second timeout and 1 retry,
        /// aimed at the printer's port.
        /// </summary>
        private AdaptorParams AdaptorParams()
        {
            var device = new DeviceAdaptorParams
            {
                IpAddress = "127.0.0.1", ModelName = Model, BrandName = DeviceController.GeneralController,
                IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 2, SnmpRetries = 1
            };
            var adaptorParams = new AdaptorParams(device);
            // The port is set here because the device parameters do not include one.
            adaptorParams.AdaptorSnmpParams.Port = _port;
            return adaptorParams;
        }
    }
}
