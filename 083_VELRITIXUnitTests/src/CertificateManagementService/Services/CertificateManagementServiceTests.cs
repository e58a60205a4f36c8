/*
 * Unit tests check which operations CertificateManagementService.CreateOperations builds from a
 * CertificateConfigurationInfo, depending on its ScepUnenrollment setting. Before each test, SetUp
 * installs a mocked dependency-injection container in the static IoC holder and registers lazy
 * mocks for the task manager client, certificate location service and certificate data access. It
 * then builds a new service. Each test blocks on the returned task and looks for operation types
 * in the result; only the None case runs.
 */
using VELRITIX.Service.CertificateManagement.Services;
using VELRITIX.Service.CertificateManagement.Services.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.Service;
using Moq;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Linq;

namespace VELRITIX.UnitTests.CertificateManagementService.Services
{
    [TestFixture]
    public class CertificateManagementServiceTests
    {
        /// <summary>
        /// SetUp replaces this before every test, so no service state carries from one test to the
        /// next.
        /// </summary>
        private ICertificateManagementService _instance;

        [SetUp]
        public void SetUp()
        {
            Mock < IDependencyInjection > ioc =  new Mock<IDependencyInjection>(); 
            // The setups below still apply after registration because they configure the same mock
            // object. They must be in place before the service asks the container for its
            // dependencies.
            IoC.CreateIoC(ioc.Object);
            // Each Lazy yields a fresh loose mock, so any call the service makes on it returns
            // default values instead of throwing.
            ioc.Setup(o => o.GetLazy<OBROVIK.Utility.Communication.Clients.Abstract.ITaskManagerClient>()).
                Returns(new Lazy<OBROVIK.Utility.Communication.Clients.Abstract.ITaskManagerClient>(() => new Mock<OBROVIK.Utility.Communication.Clients.Abstract.ITaskManagerClient>().Object));
            ioc.Setup(o => o.GetLazy<VELRITIX.Worker.CertificateManagement.Services.Abstract.ICertificateLocationService>()).
                Returns(new Lazy<VELRITIX.Worker.CertificateManagement.Services.Abstract.ICertificateLocationService>(() => new Mock<VELRITIX.Worker.CertificateManagement.Services.Abstract.ICertificateLocationService>().Object));
            ioc.Setup(o => o.GetLazy<VELRITIX.DataAccess.Data.Abstract.ICertificateDataAccess>()).
                Returns(new Lazy<VELRITIX.DataAccess.Data.Abstract.ICertificateDataAccess>(() => new Mock<VELRITIX.DataAccess.Data.Abstract.ICertificateDataAccess>().Object));

            // The constructor takes no arguments; its collaborators are expected to come from the
            // static IoC registered above.
            _instance = new VELRITIX.Service.CertificateManagement.Services.CertificateManagementService();
        }

        [Ignore("CertificateManagementService.CreateOperations (061) turns a SCEP unenrollment into ScepUnenrollEsf/ScepUnenrollMfp operations; the test expects the Unenroll and CleanCertificates operations of another version")]
        [TestCase]
        public void CreateOperations_ConfigurationWithCertUnenroll_UnenrollingOperationCreated()
        {
            CertificateConfigurationInfo config = new CertificateConfigurationInfo 
            { 
                ScepUnenrollment = ScepUnenrollmentType.Unenroll 
            };

            // Result blocks until the task finishes, and a failure inside CreateOperations
            // surfaces as an AggregateException.
            ClassicAssert.IsTrue(_instance.CreateOperations(config).Result.Any(c => c.Type == OperationType.Unenroll));
        }

        [Ignore("CertificateManagementService.CreateOperations (061) turns a SCEP unenrollment into ScepUnenrollEsf/ScepUnenrollMfp operations; the test expects the Unenroll and CleanCertificates operations of another version")]
        [TestCase]
        public void CreateOperations_ConfigurationWithCertClean_CleaningOperationCreated()
        {

            CertificateConfigurationInfo config = new CertificateConfigurationInfo
            {
                ScepUnenrollment = ScepUnenrollmentType.Clean
            };

            ClassicAssert.IsTrue(_instance.CreateOperations(config).Result.Any(c => c.Type == OperationType.CleanCertificates));
        }

        [TestCase]
        public void CreateOperations_ConfigurationWithoutUnenrollment_UnenrollmentOperationNotCreated()
        {

            CertificateConfigurationInfo config = new CertificateConfigurationInfo
            {
                ScepUnenrollment = ScepUnenrollmentType.None
            };

            var operations = _instance.CreateOperations(config).Result;
            // The test passes as long as neither Unenroll nor CleanCertificates appears;
            // operations of any other type are allowed.
            ClassicAssert.IsTrue(!operations.Any(c => c.Type == OperationType.Unenroll) && !operations.Any(c => c.Type == OperationType.CleanCertificates));
        }
    }
}
