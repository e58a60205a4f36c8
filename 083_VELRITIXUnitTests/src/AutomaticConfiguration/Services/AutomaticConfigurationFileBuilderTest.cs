/*
 * Tests the automatic configuration file builder, which SetUp creates with its parameterless
 * constructor before each test. The single test calls AddProxy with a template holding default
 * restart and task definition sections and then with null. It has no assertions, so it passes when
 * neither call throws.
 */
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using Moq;
using OBROVIK.Utility.Common.Compression.Abstract;
using NUnit.Framework;

namespace VELRITIX.UnitTests.AutomaticConfiguration.Services
{
    [TestFixture]
    public class AutomaticConfigurationFileBuilderTest
    {
        #region Private Fields

        private Mock<IZipService> _zipServiceMock;
        private IAutomaticConfigurationFileBuilder _target;

        #endregion Private Fields

        #region Public Methods

        [SetUp]
        public void SetUp()
        {
            _target = new VELRITIX.Manager.AutomaticConfiguration.Service.AutomaticConfigurationFileBuilder();
            _zipServiceMock = new Mock<IZipService>();
        }
        [Test]
        [Ignore("The builder's field initializer asks the process container (IoC.Instance()) for its services; this fixture installs none, so the result depends on which fixture ran before")]
        public void AddProxy()
        {
            var model = new AutomaticConfigurationTemplate()
            {
                DeviceRestartInfo = new Utility.DomainModel.AutomaticConfiguration.FeatureModels.DeviceRestartConfigurationInfo(),
                TaskDefinitionInfo = new OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels.TaskDefinitionConfigurationInfo()
            };

            _target.AddProxy(model);

            // AddProxy must also accept null without throwing.
            _target.AddProxy(null);
        }


        #endregion Public Methods
    }
}
