/*
 * Unit-tests RuleService by building it over a mocked data access layer, logger and registry
 * client. SetUp runs before each test, so every test gets fresh mocks and a new service instance.
 * The IoC container is set up with a mocked dependency-injection object before the service is
 * constructed. The test stubs the data access to return one trigger setting for task id 1 and
 * checks that the service's result is not null.
 */
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.Manager.Rule.Service;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Rule.Model;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Ioc;
using NUnit.Framework;
using System.Collections.Generic;
using NUnit.Framework.Legacy;

namespace OBROVIK.UnitTests.RuleManager.Service
{
    [TestFixture]
    public class RuleManagerServiceTest
    {
        private Mock<IRuleDataAccess> _RuleDataAccess = null;
        private IRuleService _RuleService = null;
        private Mock<ILogger<IRuleService>> _Logger = null;
        private Mock<IRegistryClient> _RegistryClient = null;

        [SetUp]
        public void SetUp()
        {
            _RuleDataAccess = new Mock<IRuleDataAccess>();
            _Logger = new Mock<ILogger<IRuleService>>();
            _RegistryClient = new Mock<IRegistryClient>();
            IoC.CreateIoC(new Mock<IDependencyInjection>().Object);

            _RuleService = new RuleService(_Logger.Object, _RuleDataAccess.Object, _RegistryClient.Object);
        }

        [Test]
        [TestCase()]
        public void GetTriggerSettingForApplicationEvent()
        {
            var tId = 1;
            List<TriggerSettingData> data = new List<TriggerSettingData>()
            {
                new TriggerSettingData()
                {
                    taskId = 1,
                    triggerEventValue = null,
                    triggerSettingId = 1,
                    triggerType = 1,
                    uiOccurence = null,
                    unresolvedTime = null
                }
            };

            // The stub matches only the argument 1, the same tId passed to the service below.
            _RuleDataAccess.Setup(x => x.GetTriggerSettingForApplicationEvent(tId))
                .Returns(data);
            // Only non-null is asserted, so the returned list's contents are not compared with the
            // stubbed data.
            ClassicAssert.IsNotNull(_RuleService.GetTriggerSettingForApplicationEvent(tId));
        }
    }
}
