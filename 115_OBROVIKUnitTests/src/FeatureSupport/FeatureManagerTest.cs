/*
 * Tests FeatureManager's lookup of a capability's state, and CapabilityConfiguration's parsing of
 * name/state string pairs into SysCapability entries. Each GetCapabilityState case builds a new
 * manager from a two-entry capability list and returns the lookup result, which NUnit compares
 * with ExpectedResult.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Main.Bootstrapper.Types;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace OBROVIK.UnitTests.FeatureSupport
{
    public class FeatureManagerTest
    {
        private FeatureManager _manager;

        [SetUp]
        public void SetUp()
        {
        }

        [Test]
        [TestCase(Capability.HttpConnection, ExpectedResult = CapabilityState.Enabled)]
        [TestCase(Capability.AnalyticsReporting, ExpectedResult = CapabilityState.Disabled)]
        public CapabilityState GetCapabilityState(Capability cap)
        {
            var caps = new List<SysCapability>
            {
                new SysCapability { Name = Capability.HttpConnection, State = CapabilityState.Enabled },
                new SysCapability { Name = Capability.AnalyticsReporting, State = CapabilityState.Disabled }
            };

            _manager = new FeatureManager("OBROVIK", FeatureSet.Standard, Brand.Jalrovik, caps);

            return _manager.GetCapabilityState(cap);
        }

        [Test]
        public void CapabilityConfiguration_Parse()
        {
            var caps = new CapabilityConfiguration();
            caps.Add("httpConnection", "enabled");
            caps.Add("test", "enable");
            caps.Add("httpConnection1", "test");
            caps.Add("analyticsReporting", "disabled");

            // Of the four added pairs, only httpConnection/enabled and analyticsReporting/disabled
            // are expected to survive parsing. "test" is not a known capability, "enable" is not a
            // valid state, and "httpConnection1" with "test" matches neither, so Count is 2.
            var actual = caps.Parse();

            ClassicAssert.AreEqual(2, actual.Count());
            ClassicAssert.AreEqual(actual.First(b => b.Name == Capability.HttpConnection).State, CapabilityState.Enabled);
            ClassicAssert.AreEqual(actual.First(b => b.Name == Capability.AnalyticsReporting).State, CapabilityState.Disabled);
        }
    }
}
