/*
 * Tests the device settings worker's pieces against real converters, validators and extractors,
 * with Moq standing in for the device controller and the property map where a test needs to steer
 * them. SetUp installs a global dependency container before every test, and the two worker tests
 * replace it through WorkerServices with a service provider of their own. Controller builds an
 * SNMP-only controller aimed at the loopback port that the base fixture exposes as _port, so the
 * first test's values go out to that printer and are read back from it. The fixture is
 * NonParallelizable because the container is global state that each test replaces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Newtonsoft.Json;
using NUnit.Framework;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services;
using VELRITIX.Worker.DeviceSettings.Services.Converters;
using VELRITIX.Worker.DeviceSettings.Services.Mste;
using VELRITIX.Worker.DeviceSettings.Services.PasswordsProtector.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors;
using VELRITIX.Worker.DeviceSettings.Services.Validation;
using VELRITIX.Worker.DeviceSettings.Services.Validation.Abstract;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The device settings of the program's property map (the location, 5002, and the name, 5050)
    /// as the device settings worker handles them: written to the stand-in printer (stubs/Printer,
    /// SNMP v2c on a free loopback port) through the device controller and reported by 068's set
    /// result converter, and written to a settings template and read back from it.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DeviceSettingsJobTest : StandInPrinterFixture
    {
        /// <summary>
        /// Name is also the property id of every CommonPropertyInfo that Property builds, and it is
        /// the only id the extractor test sets up on its controller.
        /// </summary>
        private const int Location = 5002;
        private const int Name = 5050;
        [SetUp]
        public void SetUp()
        {
            // The loose mock answers only these three GetLazy types; asking it for any other type
            // returns Moq's default, which is null for a Lazy.
            var injection = new Mock<IDependencyInjection>();
            injection.Setup(i => i.GetLazy<IPropertyMapManager>()).Returns(new Lazy<IPropertyMapManager>(() => new PropertyMapManager()));
            injection.Setup(i => i.GetLazy<IValuesValidator>()).Returns(new Lazy<IValuesValidator>(() => new ValuesValidator(NullLogger<IValuesValidator>.Instance)));
            injection.Setup(i => i.GetLazy<ILogger<DeviceAdvancedSettingsExtractor>>()).Returns(new Lazy<ILogger<DeviceAdvancedSettingsExtractor>>(() => NullLogger<DeviceAdvancedSettingsExtractor>.Instance));
            // SetUp runs before each test, so this also removes the provider that an earlier
            // worker test installed through WorkerServices.
            IoC.CreateIoC(injection.Object);
        }

        [Test]
        public void ASetSettingIsKeptByThePrinterAndReportedAsDone()
        {
            // The key order here is the order of values.Keys, which is passed to the result
            // converter as the list of requested ids.
            var values = new Dictionary<int, object> { [Location] = "Room 101", [Name] = "printer-101" };

            // The reads below go through separate Controller() calls, so they check what the
            // printer kept rather than anything held by this controller object.
            var results = Controller().SetProperties(values);

            // Convert pairs each requested id with the raw results of SetProperties; both ids must
            // map to NoError.
            Assert.That(new SetDeviceSettingResultConverter().Convert(values.Keys.ToList(), results),
                Is.EqualTo(new Dictionary<int, OperationStatusInfo> { [Location] = OperationStatusInfo.NoError, [Name] = OperationStatusInfo.NoError }));
            Assert.That(((RequestResult)Controller().GetProperty(Location)).StringValue, Is.EqualTo("Room 101"));
            Assert.That(((RequestResult)Controller().GetProperty(Name)).StringValue, Is.EqualTo("printer-101"));
        }

        [Test]
        public void ATemplateOfAMappedSettingComesBackAsSaved()
        {
            // Serialize produces the template file with its stream, type and file name, and
            // Deserialize reads that same stream back.
            var converter = new MsteValuesConverter();
            var file = converter.Serialize(new DeviceSettingsValues { [Location] = "Room 12" });

            // additional receives the values outside the mapped settings; with only one mapped
            // value it must come back empty.
            var values = converter.Deserialize(file.Stream, file.Type, out var additional);

            // values[Location] is typed object, so the expected string is cast to object for the
            // two tuples to compare equal.
            Assert.That((file.FileName, values[Location], additional.Count), Is.EqualTo(("DeviceSystemSettings.xml", (object)"Room 12", 0)));
        }

        [Test]
        public void AnEmailReportSentBackAsShownComesBackToTheDevice()
        {
            var converter = new EmailReportConverter();
            // The three scheduled numbers and the interval are set to different values so that a
            // swap between fields would fail the assertion.
            var report = new ReportEmailSetting { RecipientEmailAddress = "admin@example.com", EventReportInterval = 5, ScheduledDayOfMonth = 15, ScheduledTime = 7, ScheduledEveryHour = 3 };
            report.EventReportItems.AddPaper = true;
            report.ScheduledReportItems.CounterStatus = true;
            report.ScheduledMonths.March = true;

            // The UI sends the recipients back as it got them: lists as JSON arrays, numbers as numbers.
            var shown = JsonConvert.SerializeObject(converter.MsteToUi(new ArrayList { report, report, report }, 0));
            // Element 2 is checked so that the assertion covers a recipient other than the first
            // one.
            var back = ((ReportEmailSetting[])converter.UiToMste(shown))[2];

            // June is never set, so the expected false shows that an unset month comes back as
            // false rather than null.
            Assert.That((back.EventReportItems.AddPaper, back.ScheduledReportItems.CounterStatus, back.ScheduledMonths.March, back.ScheduledMonths.June,
                    back.EventReportInterval, back.ScheduledDayOfMonth, back.ScheduledEveryHour),
                Is.EqualTo(((bool?)true, (bool?)true, (bool?)true, (bool?)false, (uint?)5, (uint?)15, (uint?)3)));
        }

        [Test]
        public void EveryValueOfAListAndADecimalAboveItsMinimumAreValidated()
        {
            // A real validator is used here, with a null logger, rather than the always-true mock
            // from WorkerServices.
            var validator = new ValuesValidator(NullLogger<IValuesValidator>.Instance);
            // This setting accepts only the listed values A and B.
            var listed = new DeviceCommonSettingInfo(Property(7000), false, new[] { "A", "B" });
            // The constraints give the value type as decimals, with 1 and 10 as the numeric
            // bounds.
            var decimals = new DeviceAdvancedSettingInfo(Property(0), null, false, new DeviceAdvancedConstraints("decimals", 1, 10, null, null, null, false, null, null, null));

            // The list value is JSON, and one unlisted entry, X, is enough for the whole value to
            // fail with NotSupported.
            var listValid = validator.Validate("[\"A\",\"X\"]", listed, new DeviceSettingsValues(), out var listError);
            // 2.5 lies between 1 and 10 and is not a whole number, so the decimals type must
            // accept fractions.
            var decimalValid = validator.Validate("2.5", decimals, new DeviceSettingsValues(), out var decimalError);

            Assert.That((listValid, listError, decimalValid, decimalError),
                Is.EqualTo((false, DeviceSettingError.NotSupported, true, DeviceSettingError.NoError)));
        }

        [Test]
        public void ASettingWithAValueMatrixKeepsItsRequiredWhenAndInvalidCombinationOnTheScreen()
        {
            // requiredWhen is a matrix whose second row pairs the Location id with an empty
            // string.
            var requiredWhen = new object[] { new object[] { "A" }, new object[] { Location, "" } };
            var invalidCombination = new object[] { "A", "B" };
            var constraints = new DevicePropertyConstraints(null, "string", null, null, null, null, null, false, null, null, null, requiredWhen, invalidCombination, null);
            // The extra dictionary maps a Color key to the value A.
            var setting = new DeviceCommonSettingInfo(Property(7000), false, new[] { "A", "B" }, constraints, false, new Dictionary<string, string[]> { ["Color"] = new[] { "A" } });

            var ui = (UIPropertyInfo)setting.ConvertToUI();

            // Is.SameAs checks reference identity, so ConvertToUI must hand over the very arrays
            // given to the constraints; a copy of them would fail.
            Assert.That(ui.RequiredWhen, Is.SameAs(requiredWhen));
            Assert.That(ui.InvalidCombination, Is.SameAs(invalidCombination));
        }

        [Test]
        public void AnAdvancedSettingTheDeviceDoesNotAnswerIsReported()
        {
            var controller = new Mock<IDeviceController>();
            // Only Name is set up; an ErrorResult with the text No response stands for the
            // device's failed answer.
            controller.Setup(c => c.GetProperty(Name)).Returns(new ErrorResult(1) { ErrorString = "No response" });

            var result = new DeviceAdvancedSettingsExtractor().GetAdvancedSettings(controller.Object,
                new Dictionary<int, DeviceAdvancedSettingInfo> { [Name] = new DeviceAdvancedSettingInfo(Property(0), null, false) },
                new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo>());

            // The status becomes NoResponse while the setting stays in the result with a null
            // value, rather than being left out.
            Assert.That((result.Status, result.Settings[Name]), Is.EqualTo((OperationStatusInfo.NoResponse, (object)null)));
        }

        [Test]
        public void TheMultiSetFlowControllerReadsThePaperConfirmationOfFourTraysWithBothInserters()
        {
            // Each tray name is parsed into the SOAP enum, and cassette_typeSpecified is set to
            // true so that the value counts as present.
            var entries = new[] { "MP_TRAY", "CASSETTE_1", "INSERTER_UPPER_TRAY", "INSERTER_LOWER_TRAY" }.Select(tray => new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY
            {
                cassette_type = Enum.Parse<VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CASSETTE_TYPE>(tray), cassette_typeSpecified = true
            }).ToArray();

            // Vo2Ui returns object, so its result is cast to the array of UI rows.
            var rows = (InputPaperConfirmation[])new VELRITIX.AccessDevice.DeviceController.Convertors.PaperConfirmationConvertor().Vo2Ui(entries);

            // The rows must keep both the order of the entries and their tray names, including the
            // two inserters.
            Assert.That(rows.Select(row => row.Cassette), Is.EqualTo(new[] { "MP_TRAY", "CASSETTE_1", "INSERTER_UPPER_TRAY", "INSERTER_LOWER_TRAY" }));
        }

        [Test]
        public void AFunctionKeyTheDeviceHoldsAsAMappedValueIsShownAsItsUiValue()
        {
            // The map pairs the device value CUSTOM_BOX with the screen value Custom Box.
            var converter = new FunctionKeyMapConverter(new[] { new MapValue("CUSTOM_BOX", "Custom Box") });

            // Traced: both UI entries are Custom Box; the first becomes CUSTOM_BOX and the
            // repeated one becomes an empty string.
            var device = converter.UiToMste("[\"Custom Box\",\"Custom Box\"]");

            // Reading the device array back at index 0 yields the screen value Custom Box for the
            // first key.
            Assert.That((device, converter.MsteToUi(device, 0)), Is.EqualTo(((object)new[] { "CUSTOM_BOX", "" }, (object)"Custom Box")));
        }

        [Test]
        public void AnEmptyListOfProxyAccountsEqualsOnlyAnEmptyOne()
        {
            var account = new ProxyAccount("HTTP", "proxy-user", "secret");

            // Two empty lists compare equal, while a list holding one account compared with an
            // empty list does not.
            Assert.That((ProxyAccountComparison.Compare(new ArrayList(), new ArrayList()), ProxyAccountComparison.Compare(new ArrayList { account }, new ArrayList())),
                Is.EqualTo((true, false)));
        }

        [Test]
        public void AListHoldingAValueTheMapDoesNotNameGoesBackAsShown()
        {
            // Both converters share a one-entry map, so NFC has no screen value in either of them.
            var checkbox = new CheckboxConverter(new[] { new MapValue("WIRED", "Wired network") }, MsteValueType.Api);
            var multiSelect = new MultiSelectConverter(new[] { new MapValue("WIRED", "Wired network") }, MsteValueType.Api);

            // The screen shows the value the map does not name as null and sends the list back unchanged.
            var shown = checkbox.MsteToUi(new ArrayList { "WIRED", "NFC" }, 0);

            // Traced: WIRED maps both ways, and NFC, shown as null, stays null in the device array
            // at its original position.
            Assert.That(checkbox.UiToMste(shown), Is.EqualTo(new[] { "WIRED", null }));
            Assert.That(multiSelect.UiToMste(multiSelect.MsteToUi(new ArrayList { "WIRED", "NFC" }, 0)), Is.EqualTo(new[] { "WIRED", null }));
        }

        [Test]
        public void WithPdfEncryptionOnSetting6781GoesToTheDeviceBefore6771AlsoWhenItCameFirst()
        {
            var map = new Mock<IPropertyMapManager>();
            // The map mock returns each UI value unchanged, so what reaches the controller is
            // exactly the values given in the request.
            map.Setup(m => m.ConvertUiSettingValueToMsteValue(It.IsAny<KeyValuePair<int, object>>(), It.IsAny<string>(), It.IsAny<object>(), It.IsAny<bool?>()))
                .Returns((KeyValuePair<int, object> value, string _, object _, bool? _) => value.Value);
            // An empty list means no setting is treated as a sanitization date and time.
            map.Setup(m => m.GetSanitizationDateTimeProperties()).Returns(new List<int>());
            using var provider = WorkerServices(map.Object);
            var controller = new Mock<IDeviceController>();
            var sent = new List<int>();
            // The callback appends each call's keys, so sent records the order across every
            // SetProperties call the worker makes.
            controller.Setup(c => c.SetProperties(It.IsAny<Dictionary<int, object>>())).Callback((Dictionary<int, object> values) => sent.AddRange(values.Keys)).Returns(new List<object>());
            var device = new DeviceSettingsDeviceInfo(new DeviceInformation("dev-1", "Stand-in Printer 4000", null, null, null, null, false, false, false), null, null, false);

            // The input order is Location, 6781, Name, 6771.
            new DeviceSettingsWorkerService().SetDeviceSettings("dev-1", controller.Object, device,
                new SetDeviceSettingsInformation { Values = new DeviceSettingsValues { [Location] = "Room 101", [6781] = "On", [Name] = "printer-101", [6771] = "On" } });

            // The keys must arrive as Location, Name, 6781, 6771: 6781 moves behind Name and stays
            // ahead of 6771.
            Assert.That(sent, Is.EqualTo(new[] { Location, Name, 6781, 6771 }));
        }

        [Test]
        public void TheSecondExternalAddressBookGridGoesToTheDeviceWithTheRowsAsSent()
        {
            using var provider = WorkerServices(new Mock<IPropertyMapManager>().Object);
            var controller = new Mock<IDeviceController>();
            // The device's current grid holds one row whose attribute is cn.
            controller.Setup(c => c.GetProperty(10442)).Returns(new RequestResult(new List<SearchSetting> { new SearchSetting { DisplayName = "Name", SearchLdapAttribute = "cn" } }));
            var sent = new Dictionary<int, object>();
            // sent is replaced on each call, so it ends up holding only the last call's values.
            controller.Setup(c => c.SetProperties(It.IsAny<Dictionary<int, object>>())).Callback((Dictionary<int, object> values) => sent = values).Returns(new List<object>());
            var grid = new CommonPropertyGridInfo(DeviceSettingsGridId.GM_EXTERNALADDRESS2_BOOK, DeviceSettingsCategory.SYSTEM, DeviceSettingsUICategory.SYSTEM, DeviceSettingsUISection.SYSTEM_COMMON, null, null);
            var grids = new Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> { [grid.GridId] = new DeviceModelGridInfo(grid, null) };
            var device = new DeviceSettingsDeviceInfo(new DeviceInformation("dev-1", "Stand-in Printer 4000", null, null, null, null, false, false, false), null, grids, false);

            new DeviceSettingsWorkerService().SetDeviceSettings("dev-1", controller.Object, device,
                new SetDeviceSettingsInformation { Values = JsonConvert.DeserializeObject<DeviceSettingsValues>("{\"10000110\":[{\"10442\":\"Surname\"}]}") });

            // The as cast and the ?. below turn an entry of the wrong type into nulls, so the
            // assertion fails instead of throwing.
            var book = sent[(int)DeviceSettingsGridId.GM_EXTERNALADDRESS2_BOOK] as SearchSetting[];
            // Traced: the display name takes the sent Surname, and the LDAP attribute keeps the
            // device's cn.
            Assert.That((book?[0].DisplayName, book?[0].SearchLdapAttribute), Is.EqualTo(("Surname", "cn")));
        }

        /// <summary>
        /// The worker's services in the container: every value valid, the given property map, no
        /// per-setting results.
        /// </summary>
        private static ServiceProvider WorkerServices(IPropertyMapManager map)
        {
            // Moq hands this same empty list out through the out parameter on every matching
            // Validate call.
            var errors = new List<KeyValuePair<int, DeviceSettingError>>();
            var validator = new Mock<IValuesValidator>();
            validator.Setup(v => v.Validate(It.IsAny<DeviceSettingsValues>(), It.IsAny<DeviceSettingsDeviceInfo>(), out errors)).Returns(true);
            var results = new Mock<ISetDeviceSettingsResultConverter>();
            results.Setup(r => r.Convert(It.IsAny<DeviceSettingsValues>(), It.IsAny<DeviceSettingsDeviceInfo>(), It.IsAny<List<object>>())).Returns(new Dictionary<int, OperationStatusInfo>());
            // The open generic ILogger<> registration lets any ILogger<T> resolve to a null
            // logger.
            var provider = new ServiceCollection().AddSingleton(typeof(ILogger<>), typeof(NullLogger<>)).AddSingleton(validator.Object).AddSingleton(map)
                .AddSingleton(new Mock<IDeviceSettingsPasswordProtectorService>().Object).AddSingleton(results.Object).BuildServiceProvider();
            // Installing the provider replaces the container from SetUp for the rest of the test;
            // callers dispose the provider with using.
            IoC.CreateIoC(InversionOfControl.Instance(provider));
            return provider;
        }

        private static CommonPropertyInfo Property(int supportedParametersId)
        {
            // The property id is always Name; only the supported-parameters id varies with the
            // argument.
            return new CommonPropertyInfo(Name, supportedParametersId, DeviceSettingsGridId.Undefined, DeviceSettingsCategory.SYSTEM, 0,
                DeviceSettingsUICategory.SYSTEM, DeviceSettingsUISection.SYSTEM_COMMON, null, null);
        }

        private IDeviceController Controller()
        {
            // The short SNMP timeout and single retry bound how long a test waits when the printer
            // does not answer.
            var device = new DeviceAdaptorParams
            {
                IpAddress = "127.0.0.1", ModelName = "Stand-in Printer 4000", BrandName = DeviceController.GeneralController,
                IsUseSnmpv1v2 = true, ReadCommunity = "public", WriteCommunity = "public", SnmpTimeout = 2, SnmpRetries = 1
            };
            var adaptorParams = new AdaptorParams(device);
            adaptorParams.AdaptorSnmpParams.Port = _port;
            // With SOAP switched off, the controller reaches the printer only over SNMP.
            adaptorParams.AdaptorSoapParams.IsUseSoap = false;
            return DeviceController.GetController(device.GetModelName(), adaptorParams, device.BrandName);
        }
    }
}
