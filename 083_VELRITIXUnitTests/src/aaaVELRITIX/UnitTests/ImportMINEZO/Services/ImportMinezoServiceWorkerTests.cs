/*
 * Checks how a SQL backup script is turned into import users. SetUp replaces the IoC container
 * with a mocked one whose GetLazy calls wrap per-test mocks, then builds the worker. The test
 * itself sends a three-statement script through SqlScanner, SqlParser and ImportModelBuilder and
 * checks one user's name and role. TearDown drops every reference so the next SetUp starts fresh.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

using Microsoft.Extensions.Logging;

using Moq;

using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Worker.ImportMinezo.Service;
using VELRITIX.Worker.ImportMinezo.Service.Mapper;
using VELRITIX.Worker.ImportMinezo.Service.SqlScanner;

using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;

using NUnit.Framework;

namespace aaaVELRITIX.UnitTests.ImportMINEZO.Services
{
    [TestFixture()]
    public class ImportMinezoServiceWorkerTests
    {
        private Mock<ILogger<ImportMinezoWorkerService>> _mockLogger;
        private Mock<ILogger<DeviceToModelMapper>> _mockMapper;
        private Mock<IFileStorage> _mockFileStorage;
        private Mock<ISystemSecurityService> _mockSystemSecurityService;
        private Mock<IImportMinezoDataAccess> _mockImportMinezoDataAccess;
        private Mock<IZipService> _mockZipService;

        private ImportMinezoWorkerService _importMinezoWorkerService;

        [SetUp]
        public void SetUp()
        {
            _mockFileStorage = new Mock<IFileStorage>();
            _mockSystemSecurityService = new Mock<ISystemSecurityService>();
            _mockImportMinezoDataAccess = new Mock<IImportMinezoDataAccess>();
            _mockZipService = new Mock<IZipService>();
            _mockLogger = new Mock<ILogger<ImportMinezoWorkerService>>();
            // Target-typed new makes a Mock<ILogger<DeviceToModelMapper>>, which the container
            // returns below.
            _mockMapper = new();

            Mock<IDependencyInjection> mockDependencyInjection = new Mock<IDependencyInjection>();
            IoC.CreateIoC(mockDependencyInjection.Object);
            // Each Lazy reads its field only on first Value access, so it yields whatever mock the
            // field holds then; after TearDown nulls the fields, an unevaluated Lazy would give
            // null.
            mockDependencyInjection.Setup(o => o.GetLazy<IFileStorage>()).Returns(new Lazy<IFileStorage>(() => _mockFileStorage.Object));
            mockDependencyInjection.Setup(o => o.GetLazy<ISystemSecurityService>()).Returns(new Lazy<ISystemSecurityService>(() => _mockSystemSecurityService.Object));
            mockDependencyInjection.Setup(o => o.GetLazy<IImportMinezoDataAccess>()).Returns(new Lazy<IImportMinezoDataAccess>(() => _mockImportMinezoDataAccess.Object));
            mockDependencyInjection.Setup(o => o.GetLazy<IZipService>()).Returns(new Lazy<IZipService>(() => _mockZipService.Object));
            mockDependencyInjection.Setup(o => o.GetLazy<ILogger<ImportMinezoWorkerService>>()).Returns(new Lazy<ILogger<ImportMinezoWorkerService>>(() => _mockLogger.Object));
            mockDependencyInjection.Setup(o => o.GetLazy<ILogger<DeviceToModelMapper>>()).Returns(new Lazy<ILogger<DeviceToModelMapper>>(() => _mockMapper.Object));
            // The worker is built after the container is installed, though the test below drives
            // the parser classes directly.
            _importMinezoWorkerService = new ImportMinezoWorkerService();
        }

        /// <summary>
        /// A user of the backup script as the worker scans and maps it: the name written with a
        /// doubled quote keeps one quote, and the administrator role row followed by another role
        /// row leaves the user an administrator.
        /// </summary>
        [Test]
        public void AUserOfTheScriptKeepsTheQuoteInItsNameAndItsAdministratorRole()
        {
            // In SQL a doubled quote inside a literal stands for one quote, so 'O''Brien' should
            // become O'Brien. User 7 has two role rows, administrator first and then user.
            const string script = "INSERT INTO fwk_user (user_id, login_name, name) VALUES ('7', 'obrien', 'O''Brien');\n" +
                "INSERT INTO fwk_user_role (user_id, role_id) VALUES ('7', 'administrator');\n" +
                "INSERT INTO fwk_user_role (user_id, role_id) VALUES ('7', 'user');\n";
            // The script is wrapped as a UTF-8 stream; the using declaration disposes the reader,
            // and with it the stream, at method end.
            using var reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(script)));
            // The scanner logs through the worker's logger mock.
            var statements = new SqlImport.SqlParser(new SqlScanner(reader, _mockLogger.Object)).ParseStatements();

            // Single() throws unless exactly one user is built, so both role rows must merge into
            // user 7.
            var user = new SqlImport.ImportModelBuilder().Build(statements).Users.Single();

            // Comparing a tuple checks the unescaped name column and the administrator role in one
            // assertion.
            Assert.That((user.FirstName, user.Role), Is.EqualTo(("O'Brien", UserRoles.Administrator)));
        }

        [TearDown]
        public void TearDown()
        {
            // NUnit reuses one fixture instance across tests, so SetUp rebuilds every field before
            // each test.
            _mockLogger = null;
            _importMinezoWorkerService = null;
            _mockFileStorage = null;
            _mockSystemSecurityService = null;
            _mockZipService = null;
            _mockMapper = null;
            _mockImportMinezoDataAccess = null;
        }
    }
}
