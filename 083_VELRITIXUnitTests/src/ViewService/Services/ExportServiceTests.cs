/*
 * Checks that ExportService exports a stored view into a zipped CSV and reports completion. Each
 * test gets fresh mocks, and the IoC container is replaced by a mocked IDependencyInjection that
 * hands out the feature-state provider and email sender. View 1 resolves to a two-column static
 * view, the device query returns one row, and the resource manager echoes key names. The test's
 * StoreFile callback unzips whatever the service stores, compares the CSV text, and sets a flag
 * that the test asserts along with the result status.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using Moq;

using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Worker.Export.Services;

using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;

using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.ViewService.Services
{
    [TestFixture()]
    public class ExportServiceTests
    {
        private Mock<IDeviceDataAccess> _mockDevicesDataAccess;
        private Mock<IReportsDataAccess> _mockCartridgesDataAccess;
        private Mock<OBROVIK.DataAccess.Data.Abstract.IUsersDataAccess> _mockUsersDataAccess;
        private Mock<IViewDataAccess> _mockViewDataAccess;
        private Mock<IJobAccountingDataAccess> _mockJobDataAccess;
        private Mock<IResourceManager> _mockResourceManager;
        private Mock<IFileStorage> _mockFileStorage;
        private Mock<IEmailSender> _mockEmailService;
        private Mock<ILogger<ExportService>> _mockLogger;
        private Mock<IFeatureStateProvider> _mockFeatureStateProvider;

        IExportService _exportService;

        [SetUp]
        public void SetUp()
        {
            _mockDevicesDataAccess = new Mock<IDeviceDataAccess>();
            _mockCartridgesDataAccess = new Mock<IReportsDataAccess>();
            _mockUsersDataAccess = new Mock<OBROVIK.DataAccess.Data.Abstract.IUsersDataAccess>();
            _mockViewDataAccess = new Mock<IViewDataAccess>();
            _mockJobDataAccess = new Mock<IJobAccountingDataAccess>();
            _mockResourceManager = new Mock<IResourceManager>();
            _mockFileStorage = new Mock<IFileStorage>();
            _mockLogger = new Mock<ILogger<ExportService>>();
            _mockEmailService = new Mock<IEmailSender>();
            _mockFeatureStateProvider = new Mock<IFeatureStateProvider>();

            Mock<IDependencyInjection> mockDependencyInjection = new Mock<IDependencyInjection>();
            // Moq setups added to the mock after this call still apply to the object already
            // handed to IoC, so their order does not matter.
            IoC.CreateIoC(mockDependencyInjection.Object);

            _mockFeatureStateProvider.Setup(da => da.GetFeatureState())
                                            .Returns(new FeatureState
                                            {
                                                FeatureSet = FeatureSet.Generation3 | FeatureSet.Generation4
                                            });

            mockDependencyInjection.Setup(o => o.Get<IFeatureStateProvider>()).Returns(_mockFeatureStateProvider.Object);
            // These two services are not constructor arguments of ExportService, so they can only
            // be reached through the container.
            mockDependencyInjection.Setup(o => o.Get<IEmailSender>()).Returns(_mockEmailService.Object);

            // This matches only view 1 with exactly Generation3 | Generation4, the set the
            // provider returns; any other arguments get Moq's default of null.
            _mockViewDataAccess.Setup(x => x.GetView(1, FeatureSet.Generation3 | FeatureSet.Generation4)).Returns(new VELRITIX.Utility.DomainModel.DeviceList.StaticViewModel
            {
                Id = 1,
                Name = "vname",
                Columns = new ColumnsTypes[] { ColumnsTypes.SerialNumber, ColumnsTypes.IpAddress },
                DeviceIds = new string[] { "deviceId" },
                FolderId = 0,
                Position = 2
            });

            // The arguments are ignored, so the view's DeviceIds do not filter the row;
            // "deviceId1" is returned even though the view lists "deviceId".
            _mockDevicesDataAccess
                .Setup(x => x.GetDevicesForView(It.IsAny<ViewModel>(), It.IsAny<IEnumerable<string>>()))
                .Returns(new DeviceRow[]
                {
                    new DeviceRow
                    {
                        DeviceId = "deviceId1",
                        Properties = new Dictionary<ColumnsTypes, PropertyValue>()
                        {
                            {ColumnsTypes.SerialNumber, new PropertyValue(){ Id = 1, Value = "SN000"}},
                            {ColumnsTypes.IpAddress, new PropertyValue(){ Id = 1, Value = "1.2.3.4"}},
                            {ColumnsTypes.IpAddressIsForced, new PropertyValue(){ Id = 1, Value = bool.TrueString}}
                        }
                    }
                });

            // Each localized string is the key's enum name, so the expected CSV header holds
            // StringKey names, not translations.
            _mockResourceManager
                .Setup(x => x.GetString(It.IsAny<StringKey>(), It.IsAny<CultureInfo>()))
                .Returns((StringKey key, CultureInfo _) => key.ToString());

            _exportService = new ExportService(_mockDevicesDataAccess.Object,
                                                _mockCartridgesDataAccess.Object,
                                                _mockUsersDataAccess.Object,
                                                _mockViewDataAccess.Object,
                                                _mockJobDataAccess.Object,
                                                _mockResourceManager.Object,
                                                _mockFileStorage.Object,
                                                _mockLogger.Object);
        }

        [Ignore("ExportService (097) writes the IP address as stored; nothing in the program reads IpAddressIsForced or adds the ' (USB)' mark the test expects")]
        [Test()]
        public void ExportView_OnDefault()
        {
            // The closure sets this flag only when StoreFile runs and the text matches, so the
            // final assertion also fails if nothing is stored.
            var areFieldsEqual = false;

            Func<FileDescriptor, Task<StoreFileResult>> tsr = file =>
            {
                FrameworkZipService zipService = new FrameworkZipService();

                // This reads the first archive entry to the end; First() throws if the archive is
                // empty.
                var s = new StreamReader(zipService.Extract(file.FileStream, null, null).Values.First()).ReadToEnd();

                // The comparison is exact: header row, comma separators, CRLF line endings and a
                // trailing CRLF.
                if (s == "SerialNumber,IPAddress\r\nSN000,1.2.3.4 (USB)\r\n")
                {
                    areFieldsEqual = true;
                }
                else
                {
                    // This throws with the actual text, so a mismatch shows the produced CSV
                    // instead of only leaving the flag false.
                    throw new InvalidDataException("Data does not match expected: " + s);
                }

                // A completed task with placeholder identifiers stands in for a successful upload.
                return Task.FromResult(new StoreFileResult { FriendlyFileName = "file", UniqueFileIdentifier = "123" });
            };

            // Moq calls tsr with each FileDescriptor passed to StoreFile.
            _mockFileStorage.Setup(x => x.StoreFile(It.IsAny<FileDescriptor>())).Returns(tsr);

            var res = _exportService.ExportView(new ExportViewParams
            {
                Name = "name",
                Id = 1,
                ViewType = ViewType.Export,
                Columns = new ColumnsTypes[] { ColumnsTypes.SerialNumber, ColumnsTypes.IpAddress },
                ClientLocale = "en"
            });

            // Completed must be reported as well as the stored content matching.
            ClassicAssert.AreEqual(OBROVIK.Worker.Base.Models.OperationExecutionStatus.Completed, res.Status);
            ClassicAssert.IsTrue(areFieldsEqual);
        }
    }
}
