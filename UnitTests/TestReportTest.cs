using System.IO;
using NUnit.Framework;
using OBROVIK.UnitTests.Core.Parser;
using OBROVIK.UnitTests.Core.Template;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// The HTML report that 083's runner makes with 016's parser from a results file, in a folder of
    /// this test's own that holds the report template and the test case list the parser reads.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class TestReportTest
    {
        [Test]
        public void AnOlderFormatResultFileIsReportedWithItsRunName()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            var previous = Directory.GetCurrentDirectory();
            try
            {
                Directory.SetCurrentDirectory(folder);
                Directory.CreateDirectory("Template/Statics");
                File.WriteAllText("Template/Statics/NUnitOrangeTemplate.html", "<!--%NAME%--> <!--%PASSED%-->");
                File.WriteAllText("Template/TestCases.xml", "<TestCases/>");
                File.WriteAllText("TestResult.xml", "<test-results name=\"Backend.dll\" total=\"1\"><environment user=\"ci\"/>"
                    + "<test-suite type=\"TestFixture\" name=\"Jobs\" time=\"0.1\"><results><test-case name=\"Jobs.Run\" result=\"Success\"/></results></test-suite></test-results>");

                new NUnitOrangeParser("TestResult.xml", "report.html").Parse(new NUnitOrangeTemplate());

                Assert.That(File.ReadAllText("report.html"), Is.EqualTo("Backend.dll 1"));
            }
            finally
            {
                Directory.SetCurrentDirectory(previous);
                Directory.Delete(folder, true);
            }
        }
    }
}
