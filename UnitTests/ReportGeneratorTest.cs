using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using NUnit.Framework;
using OBROVIK.Utility.Ioc;
using VELRITIX.Utility.DomainModel.Reports.Templates;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.Generator;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// 097's export worker picks the report generator by the template's type, which templates store
    /// by the numbers 086's enum documents (1 device counters ... 8 custom template).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ReportGeneratorTest
    {
        [Test]
        public void EachStoredTemplateTypeHasItsGenerator()
        {
            var services = new ServiceCollection();
            services.AddLogging();
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            var deviceIds = new[] { "device-1" };

            var generators = Enumerable.Range(1, 7).Select(type => ReportGeneratorFactory.CreateReportGenerator(
                new ReportTemplate { ReportTemplateType = (ReportTemplateType)type }, deviceIds).GetType().Name);

            Assert.That(generators, Is.EqualTo(new[] { "Counters", "Properties", "TonersDataSource", "Errors", "OutOfOperation", "AccountCounterReportSource", "AccountsListReportSource" }));
        }
    }
}
