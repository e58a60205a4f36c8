using System;
using System.Reflection;

using OBROVIK.UnitTests.Core.Parser;
using OBROVIK.UnitTests.Core.Parser.Abstract;
using OBROVIK.UnitTests.Core.Template;

using NUnitLite;

using NUnit.Common;

namespace VELRITIX.UnitTests
{
    public class Program
    {
        public static int Main(string[] args)
        {
            // results file makes an xml copy of the results, but not the full results that NUnit console pops up
            ExtendedTextWriter writer = new ExtendedTextWrapper(Console.Out);
            // NUnit LITE entry point, will load all UnitTest(s) from ExecutingAssembly
            int returnCode = new AutoRun(typeof(Program).GetTypeInfo().Assembly).Execute(args, writer, Console.In);

            // Reads the XML file AutoRun writes and turns it into an HTML report; this relies on
            // AutoRun having written TestResult.xml by default.
            IParser<NUnitOrangeTemplate> nunitParser = new NUnitOrangeParser("TestResult.xml", "VELRITIX Backend BDD.html");

            nunitParser.Parse(new NUnitOrangeTemplate());

            // Returns NUnitLite's code, so report generation does not change the exit status.
            return returnCode;
        }
    }
}
