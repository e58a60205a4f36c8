using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using NUnit.Framework;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using VELRITIX.Worker.SCEP.Services;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The certificate request the SCEP worker (109) builds for a device; only the data access (the
    /// database) is a stand-in.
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
    }
}
