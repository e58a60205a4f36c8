/*
 * Drives MessageBoardWorkerService against a printer process reached over SNMP and SOAP on free
 * local ports, and checks one conversion of where a message is shown. The one-time setup picks the
 * ports and starts the printer with them and its printer.json. It then installs a container with a
 * null logger, the set-settings result converter and a feature state provider; teardown stops the
 * process and disposes that provider. Every call builds a new controller through Controller, so a
 * value read back must have been kept by the printer between calls.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NUnit.Framework;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using VELRITIX.Worker.DeviceSettings.Services.MessageBoard;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The message board as 093's worker service sets and reads it: through the device
    /// controller's web service controller (property 30601, the panel setting adapter's message
    /// board list) on the stand-in printer's SOAP side (digital notes).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class MessageBoardTest
    {
        /// <summary>
        /// Started once for the fixture and stopped in StopPrinter.
        /// </summary>
        private Process _printer;
        /// <summary>
        /// The ports are picked at setup, and every controller that Controller builds uses them.
        /// </summary>
        private int _snmpPort;
        private int _soapPort;
        private ServiceProvider _provider;

        [OneTimeSetUp]
        public void StartPrinter()
        {
            _snmpPort = DeviceControllerTest.FreeUdpPort();
            _soapPort = DeviceControllerTest.FreeTcpPort();
            var dll = DeviceControllerTest.PrinterDll();
            // The printer's arguments are the SNMP port, the quoted path of printer.json beside
            // the printer's assembly, and the SOAP port.
            _printer = DeviceControllerTest.StartStandInPrinter($"{_snmpPort} \"{Path.Combine(Path.GetDirectoryName(dll), "printer.json")}\" {_soapPort}");

            var services = new ServiceCollection();
            services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            services.AddSingleton<ISetDeviceSettingsResultConverter, SetDeviceSettingResultConverter>();
            // The feature manager is given an empty list of system capabilities.
            services.AddSingleton<IFeatureStateProvider>(new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.KYO, Enumerable.Empty<SysCapability>()));
            _provider = services.BuildServiceProvider();
            // The provider is kept in a field so that teardown can dispose it.
            IoC.CreateIoC(InversionOfControl.Instance(_provider));
        }

        [OneTimeTearDown]
        public void StopPrinter()
        {
            DeviceControllerTest.StopStandInPrinter(_printer);
            // _provider is still null if setup failed before building it, hence the
            // null-conditional call.
            _provider?.Dispose();
        }

        [Test]
        public void MessagesSetOnThePrinterAreReadBackInTheirOrder()
        {
            var service = new MessageBoardWorkerService();
            // Fails with its message before any setting is written if the device reports no
            // entries for this property.
            Assert.That(((RequestResult)Controller().GetProperty(2127752)).VectorValue, Is.Not.Empty, "the device has a message board (065's check)");

            // Two messages with distinct priorities and places; the second has an empty body,
            // which must come back as an empty string rather than null.
            var result = service.ModifyMessageBoardSettings(Controller(), new MessageBoardParams
            {
                ModifiedMessageBoardItems = new[] { Message("Toner order", "Arrives Monday", 1, PlaceToShow.Home), Message("Maintenance", "", 2, PlaceToShow.HomeAndLogin) }
            });
            // The read uses its own controller, so what it returns comes from the printer.
            var read = service.GetMessageBoardSettings(Controller(), out var status);

            // A successful read leaves status null, hence the comparison with a null
            // OperationStatusInfo?.
            Assert.That((result, status), Is.EqualTo((OperationStatusInfo.NoError, (OperationStatusInfo?)null)));
            // The tuples are compared in order, so the messages must come back in the order they
            // were set: priority 1, then 2.
            Assert.That(read.MessageBoardItems.Select(item => (item.Title, item.Body, item.Priority, item.PlaceToShow)),
                Is.EqualTo(new[] { ("Toner order", "Arrives Monday", 1, PlaceToShow.Home), ("Maintenance", "", 2, PlaceToShow.HomeAndLogin) }));
        }

        [Test]
        public void TheMessageBoardIsTurnedOnAndOffOnThePrinter()
        {
            var service = new MessageBoardWorkerService();

            // Only MessageBoardEnabled is set and no message items are passed, so this call
            // changes only the on/off state.
            var on = service.ModifyMessageBoardSettings(Controller(), new MessageBoardParams { MessageBoardEnabled = true });
            var readOn = service.GetMessageBoardSettings(Controller(), out _).MessageBoardEnabled;
            var off = service.ModifyMessageBoardSettings(Controller(), new MessageBoardParams { MessageBoardEnabled = false });

            // The read reports the state as bool?, so true after switching on and false after
            // switching off are compared as nullable values.
            Assert.That((on, readOn, off, service.GetMessageBoardSettings(Controller(), out _).MessageBoardEnabled),
                Is.EqualTo((OperationStatusInfo.NoError, (bool?)true, OperationStatusInfo.NoError, (bool?)false)));
        }

        [Test]
        public void AHomeScreenMessageTargetsTheDevicesMainMenu()
        {
            // The convertor must map the display text "Home screen" to the main-menu target array,
            // and that array back to the same text.
            var convertor = VELRITIX.AccessDevice.DeviceController.Convertors.MessageBoardPlaceToShowConvertor.Instance;
            var mainMenu = new[] { VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.DIGITAL_NOTE_PANEL_DISPLAY_TARGET_TYPE.MAIN_MENU };

            Assert.That((convertor.ToEnum("Home screen"), convertor.ToString(mainMenu)), Is.EqualTo((mainMenu, "Home screen")));
        }

        /// <summary>
        /// Every message goes to the panel as a normal message; only the title, body, priority and
        /// place vary between calls.
        /// </summary>
        private static MessageBoardModifiedItem Message(string title, string body, int priority, PlaceToShow place)
        {
            return new MessageBoardModifiedItem
            {
                Title = title, Body = body, Priority = priority, PlaceToShow = place, DeviceToShow = DeviceToShow.Panel, MessageType = MessageType.Normal
            };
        }

        private IDeviceController Controller()
        {
            // The device uses SNMP v1/v2 with "public" as both read and write community, a timeout
            // of 2 and 1 retry. Its brand is the general controller.
            var device = new DeviceAdaptorParams
            {
                IpAddress = "127.0.0.1", ModelName = "Stand-in Printer 4000", BrandName = DeviceController.GeneralController,
                IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 2, SnmpRetries = 1, LoginUserName = "Admin"
            };
            var adaptorParams = new AdaptorParams(device);
            // The ports are set on the adaptor params built from the device, pointing SNMP and
            // SOAP at the printer process; SOAP is also switched on here.
            adaptorParams.AdaptorSnmpParams.Port = _snmpPort;
            adaptorParams.AdaptorSoapParams.IsUseSoap = true;
            adaptorParams.AdaptorSoapParams.SoapPort = _soapPort;
            // The controller is chosen from the model name and the brand name given in the device
            // params.
            return DeviceController.GetController(device.GetModelName(), adaptorParams, device.BrandName);
        }
    }
}
