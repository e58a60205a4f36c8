/*
 * Exercises LicensedFeatureSupport with Moq doubles for its two constructor dependencies and for
 * the static IoC container, which supplies notification and audit-log services. Each test arranges
 * the feature list returned by the feature-state provider and, in some tests, license data-access
 * results. It then calls one public method and only checks that a non-null result comes back.
 * SetUp runs before every test, so each test gets fresh mocks and a fresh instance with no setups
 * carried over from earlier tests.
 */
using VELRITIX.UnitTests;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common;
using VELRITIX.Utility.DomainModel.LicenseActivation;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.LicensedFeatureSupport;
using Moq;
using OBROVIK.UnitTests.Core;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;



namespace OBROVIK.UnitTests.SystemConfiguration.Service
{
    /// <summary>
    /// Defines the <see cref="LicenseFeatureSupportTest" />
    /// </summary>
    [TestFixture]
    public class LicenseFeatureSupportTest
    {
        #region Private Data Members

        /// <summary>
        /// Defines the mockLicenseFeatureDataAccess
        /// </summary>
        private Mock<ILicenseFeatureDataAccess> mockLicenseFeatureDataAccess;

        /// <summary>
        /// Defines the mockFeatureState
        /// </summary>
        private Mock<IFeatureStateProvider> mockFeatureState;

        /// <summary>
        /// Defines the licensedFeatureSupport
        /// </summary>
        private LicensedFeatureSupport licensedFeatureSupport;

        /// <summary>
        /// Defines the systemHelperManagerMock
        /// </summary>
        private Mock<INotificationDataAccess> systemHelperManagerMock;

        /// <summary>
        /// Defines the auditLog
        /// </summary>
        private Mock<IAuditLogManager> auditLog;

        #endregion

        #region Tests

        /// <summary>
        /// Set Up unit test 
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            // These are loose Moq mocks, so any member that is not set up returns a default value
            // instead of throwing.
            mockLicenseFeatureDataAccess = new Mock<ILicenseFeatureDataAccess>();
            mockFeatureState = new Mock<IFeatureStateProvider>();
            systemHelperManagerMock = new Mock<INotificationDataAccess>();
            auditLog = new Mock<IAuditLogManager>();
            // Mock IoC and set it
            var systemIocMock = new Mock<IDependencyInjection>();
            // This container mock answers only Get<INotificationDataAccess>, returning the
            // notification mock; other Get calls on it yield Moq defaults.
            systemIocMock
                .Setup(x => x.Get<INotificationDataAccess>())
                .Returns(systemHelperManagerMock.Object);

            IoC.CreateIoC(systemIocMock.Object);
            // Mock IoC and set it
            var systemIocAuditMock = new Mock<IDependencyInjection>();
            // A second container mock answers only Get<IAuditLogManager>. It is passed to
            // CreateIoC right after the notification one.
            systemIocAuditMock
                .Setup(x => x.Get<IAuditLogManager>())
                .Returns(auditLog.Object);

            IoC.CreateIoC(systemIocAuditMock.Object);
            // Built after both CreateIoC calls, so any container lookups made during construction
            // see the registered mocks.
            licensedFeatureSupport = new LicensedFeatureSupport(mockLicenseFeatureDataAccess.Object, mockFeatureState.Object);

        }

        /// <summary>
        /// The GetSpecificFeatureInfo_Default
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-3454_1")]
        public void GetSpecificFeatureInfo_Default()
        {
            var featureSet = Feature.ScepManager;
            var list = new List<Feature> { Feature.ScepManager };
            // Must equal the argument in the data-access setup below. Moq matches arguments by
            // equality, so a lookup with any other name returns null.
            string featureName = "SCEP Manager";
            var returnObj = new LicenseFeatureActivation
            {
                CompanyName = "Example Holdings",
                ActivationKey = "ACTIVATION_KEY_PLACEHOLDER",
                PIN = "123456",
                FeatureName = "SCEP Manager"
            };

            // The provider reports ScepManager as the only license feature, which matches the
            // feature being queried.
            mockFeatureState.Setup(f => f.GetAllLicenseFeatures()).Returns(list);
            mockLicenseFeatureDataAccess.Setup(data => data.GetSpecificLicensedFeatureInfo(featureName)).Returns(returnObj);
            // Only checks that the call returns something non-null; the activation fields set
            // above are not compared.
            ClassicAssert.NotNull(licensedFeatureSupport.isFeatureActivated(featureSet));

        }

        /// <summary>
        /// The GetAllFeatureInfo_OnDefault
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-3450_4")]
        public void GetAllFeatureInfo_OnDefault()
        {

            // The same single-feature list as in the other tests, so the provider reports one
            // license feature here too.
            var list = new List<Feature> { Feature.ScepManager };
            var featureSet = new List<LicenseFeatureActivation>
            {
                new LicenseFeatureActivation
                {
                    CompanyName = "Example Holdings",
                ActivationKey = "ACTIVATION_KEY_PLACEHOLDER",
                PIN = "123456",
                    FeatureName = "SCEP Manager"
                }
            };
            mockFeatureState.Setup(f => f.GetAllLicenseFeatures()).Returns(list);
            // Data access returns a one-entry list whose feature name matches the ScepManager
            // entry reported by the provider.
            mockLicenseFeatureDataAccess.Setup(data => data.GetAllLicensedFeaturesInfo()).Returns(featureSet);
            ClassicAssert.NotNull(licensedFeatureSupport.GetFeatureActivationInformation());

        }

        /// <summary>
        /// The ValidateActivationKey_OnDefault
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-3452_3")]
        public void ValidateActivationKey_OnDefault()
        {

            var list = new List<Feature> { Feature.ScepManager };

            // A validation request carries company, key and PIN but no feature name, unlike the
            // activation records above.
            var featureObj = new LicenseFeatureValidationRequest
            {
                CompanyName = "Example Holdings",
                ActivationKey = "ACTIVATION_KEY_PLACEHOLDER",
                PIN = "123456"

            };
            // No data-access setup is made here, so any data-access call during validation gets a
            // Moq default value.
            mockFeatureState.Setup(f => f.GetAllLicenseFeatures()).Returns(list);
            ClassicAssert.NotNull(licensedFeatureSupport.ValidateLicense(featureObj));

        }

        #endregion
    }
}
