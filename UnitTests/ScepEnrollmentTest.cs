using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Scep;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using VELRITIX.Worker.SCEP.Controllers;
using VELRITIX.Worker.SCEP.Services;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The certificate request the SCEP worker (109) builds for a device; only the data access (the
    /// database) is a stand-in. What its worker controller reports when the enrollment server is
    /// out of reach. And what 052's SCEP data access cleans and exports, in a database of the
    /// test's own.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ScepEnrollmentTest
    {
        [Test]
        public void TheRequestOfACommonNameTypeFromTheSettingsCarriesTheDevicesValue()
        {
            var scep = new Mock<IScepDataAccess>();
            scep.Setup(s => s.GetDeviceCsrInfo("D1")).Returns(new DeviceCsrInfo { IpAddress = "127.0.0.1", HostName = "printer1", MacAddress = "00:17:C8:00:00:01" });
            var devices = new Mock<IDeviceDataAccess>();
            devices.Setup(d => d.GetDeviceAdaptorParams("D1")).Returns(new DeviceAdaptorParams { IpAddress = "127.0.0.1", DomainName = "printer1" });
            var services = new ServiceCollection()
                .AddSingleton(scep.Object)
                .AddSingleton(devices.Object)
                .AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

            // The common name type as the settings send it: its number, 1 (MAC).
            var request = new CertificateEnrollmentRequest { CommonName = (CommonNameType)1, SubjectAlternativeNames = new string[0][] };
            var csr = new SCEPWorkerService(null, null, null, null).CreateCsrConfig("D1", request, "challenge");

            Assert.That(csr.CommonName, Is.EqualTo("00:17:C8:00:00:01"));
        }

        [Test]
        public void CleaningADevicesExpiredCertificatesKeepsItsValidOne()
        {
            var scep = Certificates("ndmdb_sc1");

            Assert.That(scep.CleanCertificatesUsedOnDevice("D1"), Is.EqualTo(0));
            Assert.That(scep.SelectDeviceEnrolledCertificates("D1").Select(c => c.Thumbprint), Is.EqualTo(new[] { "VALID" }));
        }

        [Test]
        public void TheCertificateExportLeavesOutAnExpiredCertificate()
        {
            var scep = Certificates("ndmdb_sc2");

            Assert.That(scep.GetSCEPCertificatesForExport().Select(c => c.Thumbprint), Is.EqualTo(new[] { "VALID" }));
        }

        /// <summary>
        /// 109's worker controller whose rollover finds the enrollment server out of reach: the
        /// connection error notification is sent.
        /// </summary>
        [Test]
        public void ARolloverThatCannotReachTheEnrollmentServerSendsTheConnectionNotification()
        {
            var service = new Mock<ISCEPWorkerService>();
            service.Setup(s => s.Rollover("D1", It.IsAny<List<string>>())).Returns(Task.FromException<OperationStatusInfo>(new HttpRequestException("Connection refused")));

            new ScepWorker(service.Object).Run(new OperationDetails { OperationType = OperationType.RolloverCertificates, Target = "D1", Parameters = "{\"D1\":[\"AB12\"]}" });

            service.Verify(s => s.SendSystemNotification(NotificationSystemType.SCEPServerConnectionError, "str_lbl_scep-connection", "str_lbl_scep-connection-fail", null), Times.Once);
        }

        /// <summary>
        /// A database of its own holding a valid certificate assigned to D1 and an expired one
        /// assigned to D2, its data access in the container.
        /// </summary>
        private static ScepDataAccess Certificates(string database)
        {
            var connectionString = TestDatabase.Create(database);
            var services = new ServiceCollection()
                .AddSingleton(typeof(ILogger<>), typeof(NullLogger<>))
                .Configure<AppSettings>(settings =>
                {
                    settings.DatabaseSettings = TestDatabase.Settings;
                    settings.ConnectionString = connectionString;
                });
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            var scep = new ScepDataAccess();
            scep.InsertCertificate(new SCEPCertificate { Thumbprint = "VALID", ExpirationDate = DateTime.UtcNow.AddYears(1), Content = "" });
            scep.InsertCertificate(new SCEPCertificate { Thumbprint = "EXPIRED", ExpirationDate = DateTime.UtcNow.AddDays(-1), Content = "" });
            using var connection = new FbConnection(connectionString);
            connection.Open();
            using var command = new FbCommand("INSERT INTO \"SCEPCertificatesDevice\" (\"device_id\", \"cert_id\") SELECT 'D1', 'VALID' FROM RDB$DATABASE UNION ALL SELECT 'D2', 'EXPIRED' FROM RDB$DATABASE", connection);
            command.ExecuteNonQuery();
            return scep;
        }

        /// <summary>109's worker controller as the program serves it, run here directly.</summary>
        private sealed class ScepWorker(ISCEPWorkerService service)
            : SCEPWorkerController<ScepWorker>(new Mock<IRequestContainer>().Object, service, NullLogger<ScepWorker>.Instance, new Mock<IAuditLogManager>().Object)
        {
            public OperationExecutionResult Run(OperationDetails operation) => ExecuteRequestedOperation(operation, _ => { });
        }
    }
}
