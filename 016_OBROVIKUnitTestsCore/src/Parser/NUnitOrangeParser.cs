/*
 * Turns one NUnit XML result file into an HTML report by string-replacing <!--%NAME%--> markers in
 * the template text. Parse runs four passes over one buffer: summary counts, coverage tables,
 * fixture and test blocks, then run and environment info. It then writes the buffer to the output
 * path. Repeated rows use insertion markers: each is replaced by a fragment ending with the same
 * marker, so every iteration appends one row and leaves a slot for the next. The result document
 * is loaded once in the constructor and read by every pass.
 */
using OBROVIK.UnitTests.Core.Coverage;
using OBROVIK.UnitTests.Core.Coverage.Abstract;
using OBROVIK.UnitTests.Core.Models;
using OBROVIK.UnitTests.Core.Parser.Abstract;
using OBROVIK.UnitTests.Core.Template;
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;

namespace OBROVIK.UnitTests.Core.Parser;

public class NUnitOrangeParser : IParser<NUnitOrangeTemplate>
{
    private string _outFilePath;

    private XmlDocument _xmldoc;

    public NUnitOrangeParser(string inFile, string outFile)
    {
        _outFilePath = outFile;

        // A missing file only prints a warning. The load below then fails, its exception is logged
        // and swallowed, and construction still succeeds with an empty XmlDocument.
        if (!File.Exists(inFile) || Path.GetExtension(inFile) == "xml")
        {
            Console.WriteLine("Input file does not exist or is invalid");
            Console.WriteLine("Input file: " + inFile);
        }

        _xmldoc = new System.Xml.XmlDocument();
        try
        {
            _xmldoc.LoadXml(File.ReadAllText(inFile));
        }
        catch (Exception e)
        {
            Console.WriteLine("Cannot load TestResult file: " + inFile);
            Console.WriteLine("Exception stacks: " + e.StackTrace);
        }
    }

    public void Parse(NUnitOrangeTemplate template)
    {
        // Base is only copied; strings are immutable, so the template's Base stays unchanged.
        var buffer = template.Base;
        buffer = parseSummary(buffer, template);
        buffer = parseCoverage(buffer);
        buffer = parseDetail(buffer, template);
        buffer = parseRunInfo(buffer, template);

        // The file is written only after every pass succeeds, so an exception in any pass means
        // nothing is written.
        File.WriteAllText(_outFilePath, buffer);
    }

    private string parseCoverage(string buffer)
    {

        Console.WriteLine("[INFO] Building coverage blocks...");

        // The constructor rethrows if TestCases.xml cannot be loaded, which ends Parse.
        ICoverageCalc calc = new CoverageCalc(_xmldoc);

        var bddCases = calc.GetBDDTestCases();
        foreach (BDDTestCase bdd in bddCases)
        {
            // Each case replaces the single INSERTBDDCOVERAGE slot with a fresh row, then fills
            // that row's markers. Earlier rows have no markers left, so they stay untouched.
            buffer = buffer.Replace(formatTags("INSERTBDDCOVERAGE"),NUnitOrangeTemplate.BDDCOVERAGE)
                           .Replace(formatTags("BDD"), WebUtility.HtmlEncode(bdd.Id))
                           .Replace(formatTags("NUMOFUTS"), bdd.Count.ToString())
                           .Replace(formatTags("BDDCOVERAGE"), bdd.Coverage.ToString());
        }

        var userStories = calc.GetUserStories();
        foreach (UserStory userStory in userStories)
        {
            // The row shows ActualTestCaseCount, the matched count, not the expected
            // QATestCaseCount.
            buffer = buffer.Replace(formatTags("INSERTUSERSTORYCOVERAGE"),NUnitOrangeTemplate.USERSTORYCOVERAGE)
                           .Replace(formatTags("USERSTORY"), WebUtility.HtmlEncode(userStory.Name))
                           .Replace(formatTags("NUMOFUSERSTORY"), userStory.ActualTestCaseCount.ToString())
                           .Replace(formatTags("USERSTORYCOVERAGE"), userStory.Coverage.ToString());
        }

        return buffer;
    }

    /// <summary>
    /// FIXTURES
    /// </summary>
    private string parseDetail(string buffer, NUnitOrangeTemplate template)
    {
        Console.WriteLine("[INFO] Building fixture blocks...");

        // Holds the result strings of the current fixture's tests, which GetFixtureStatus
        // summarises.
        ArrayList status = new ArrayList();

        XmlNodeList fixtures = _xmldoc.SelectNodes("//test-suite[@type='TestFixture']");

        int count = 0;

        foreach (XmlNode fixture in fixtures)
        {
            // The order matters. First the previous fixture's FIXTURERESULT markers receive its
            // status; on the first pass the empty list gives 'unknown'. Next, its open INSERTTEST
            // slot is removed so later tests cannot land there. Only then is the new fixture
            // fragment inserted with fresh markers.
            buffer = buffer.Replace(formatTags("fixtureresult"), GetFixtureStatus(status)).Replace(formatTags("inserttest"), "").Replace(formatTags("insertfixture"), NUnitOrangeTemplate.FIXTURE).Replace(formatTags("fixturename"), WebUtility.HtmlEncode(fixture.Attributes["name"].InnerText));

            if (fixture.Attributes["start-time"] != null && fixture.Attributes["end-time"] != null )
            {
                // Both timestamps are shown with the trailing UTC Z stripped.
                buffer = buffer.Replace(formatTags("fixtureStartedAt"), WebUtility.HtmlEncode(fixture.Attributes["start-time"].InnerText.Replace("Z", ""))).Replace(formatTags("fixtureEndedAt"), WebUtility.HtmlEncode(fixture.Attributes["end-time"].InnerText.Replace("Z", ""))).Replace(formatTags("footerDisplay"), "").Replace(formatTags("fixtureStartedAtDisplay"), "").Replace(formatTags("fixtureEndedAtDisplay"), "");
            }
            else if (fixture.Attributes["time"] != null)
            {
                // With only a time attribute, its value fills the started-at slot and the ended-at
                // span is hidden.
                buffer = buffer.Replace(formatTags("fixtureStartedAt"), WebUtility.HtmlEncode(fixture.Attributes["time"].InnerText)).Replace(formatTags("footerDisplay"), "").Replace(formatTags("fixtureStartedAtDisplay"), "").Replace(formatTags("fixtureEndedAtDisplay"), "style='display:none;'");
            }
            else
            {
                // With no time data, the whole footer and both spans are hidden.
                buffer = buffer.Replace(formatTags("footerDisplay"), "style='display:none;'").Replace(formatTags("fixtureStartedAtDisplay"), "style='display:none;'").Replace(formatTags("fixtureEndedAtDisplay"), "style='display:none;'");
            }

            // Cleared only after the replacement above has used the previous fixture's statuses.
            status.Clear();

            //TEST
            foreach (XmlNode test in fixture.SelectNodes(".//test-case"))
            {
                // The .// query also picks up test cases nested deeper under the fixture.
                status.Add(test.Attributes["result"].InnerText);
                string additionalMessage;
                string description = additionalMessage = "";

                //exception
                if (test.SelectNodes(".//message").Count == 1)
                {
                    // Built only when exactly one message node exists. The stack trace is appended
                    // on one line with CR and LF removed, and a bare <pre></pre> collapses to
                    // empty.
                    additionalMessage = (test.SelectNodes(".//message").Count == 1) ? "<pre>" + WebUtility.HtmlEncode(test.SelectNodes(".//message")[0].InnerText) : "";
                    additionalMessage += (test.SelectNodes(".//stack-trace").Count == 1) ? WebUtility.HtmlEncode(" -> " + test.SelectNodes(".//stack-trace")[0].InnerText.Replace("\r", "").Replace("\n", "")) : "";
                    additionalMessage += "</pre>";
                    additionalMessage = (additionalMessage == "<pre></pre>") ? "" : additionalMessage;
                }

                //Description
                if (test.SelectNodes(".//property[@name='Description']").Count == 1)
                {
                    // Same pattern for a single Description property: an empty value drops the
                    // whole paragraph.
                    description += (test.SelectNodes(".//property[@name='Description']").Count == 1) ? "<p class='description'>Description: " + WebUtility.HtmlEncode(test.SelectNodes(".//property[@name='Description']")[0].Attributes["value"].InnerText) : "";
                    description += "</p>";
                    description = (description == "<p class='description'>Description: </p>") ? "" : description;
                }

                // Angle brackets in the name become square brackets before encoding. The
                // lower-cased result serves as both the CSS class and the text in the TEST
                // fragment.
                buffer = buffer.Replace(formatTags("inserttest"), NUnitOrangeTemplate.TEST).Replace(formatTags("testname"), WebUtility.HtmlEncode(test.Attributes["name"].InnerText.Replace("<", "[").Replace(">", "]"))).Replace(formatTags("teststatus"), WebUtility.HtmlEncode(test.Attributes["result"].InnerText.ToLower())).Replace(formatTags("teststatusmsg"), description + additionalMessage);
                // The carriage return rewrites one console line as a running counter across all
                // fixtures.
                Console.Write("\r{0} tests processed...", (++count));
            }
        }

        // After the loop, the last fixture still has unfilled FIXTURERESULT markers; this fills
        // them from its statuses.
        buffer = buffer.Replace(formatTags("fixtureresult"), GetFixtureStatus(status));

        return buffer;
    }

    private string parseRunInfo(string buffer, NUnitOrangeTemplate template)
    {
        Console.WriteLine("[INFO] Building Detailed Info...");

        // An older-format file has no test-run; its root (test-results) stands for the run.
        XmlNode testRun = _xmldoc.GetElementsByTagName("test-run")[0] ?? _xmldoc.DocumentElement;
        XmlNode testEnv = _xmldoc.GetElementsByTagName("environment")[0];
        // A missing attribute gives null, HtmlEncode passes null through, and String.Replace with
        // a null value removes the marker, so the slot ends up empty.
        return buffer.Replace(formatTags("result"), WebUtility.HtmlEncode(testRun.Attributes["result"]?.InnerText))
            .Replace(formatTags("duration"), WebUtility.HtmlEncode(testRun.Attributes["duration"]?.InnerText))
            .Replace(formatTags("name"), WebUtility.HtmlEncode(testRun.Attributes["name"]?.InnerText))
            .Replace(formatTags("user"), WebUtility.HtmlEncode(testEnv.Attributes["user"]?.InnerText))
            .Replace(formatTags("machinename"), WebUtility.HtmlEncode(testEnv.Attributes["machine-name"]?.InnerText))
            .Replace(formatTags("platform"), WebUtility.HtmlEncode(testEnv.Attributes["platform"]?.InnerText))
            .Replace(formatTags("osversion"), WebUtility.HtmlEncode(testEnv.Attributes["os-version"]?.InnerText))
            .Replace(formatTags("clrversion"), WebUtility.HtmlEncode(testEnv.Attributes["clr-version"]?.InnerText))
            .Replace(formatTags("nunitversion"), WebUtility.HtmlEncode(testEnv.Attributes["nunit-version"]?.InnerText));
    }

    private string parseSummary(string buffer, NUnitOrangeTemplate template)
    {
        Console.WriteLine("[INFO] Building Test Summary...");
        XmlNode testRun = _xmldoc.GetElementsByTagName("test-run")[0];
        // This counts every test-case element, so results outside the categories below, such as
        // NotRun, make the categories sum to less than the total.
        int totalTestCases = _xmldoc.GetElementsByTagName("test-case").Count;
        // Most counts accept two result names, grouped as in GetFixtureStatus.
        int totalPassed = _xmldoc.SelectNodes(".//test-case[@result='Success' or @result='Passed']").Count;
        int totalFailed = _xmldoc.SelectNodes(".//test-case[@result='Failed' or @result='Failure']").Count;
        int totalInconclusive = _xmldoc.SelectNodes(".//test-case[@result='Inconclusive' or @result='NotRunnable']").Count;
        int totalSkipped = _xmldoc.SelectNodes(".//test-case[@result='Skipped' or @result='Ignored']").Count;
        int totalErrors = _xmldoc.SelectNodes(".//test-case[@result='Error']").Count;

        return buffer.Replace(formatTags("totaltests"), totalTestCases.ToString())
            .Replace(formatTags("passed"), totalPassed.ToString())
            .Replace(formatTags("failed"), totalFailed.ToString())
            .Replace(formatTags("inconclusive"), totalInconclusive.ToString())
            .Replace(formatTags("skipped"), totalSkipped.ToString())
            .Replace(formatTags("errors"), totalErrors.ToString());
    }

    private string formatTags(string str)
    {
        // Upper-casing lets callers pass any case; for example, 'fixtureresult' becomes
        // <!--%FIXTURERESULT%-->, which matches the fragment markers.
        return "<!--%" + str.ToUpper() + "%-->";
    }

    /// <summary>
    /// Priority runs failed, error, inconclusive, passed, skipped. For example, Passed plus Failed
    /// gives 'failed', while an empty list or only unlisted results give 'unknown'.
    /// </summary>
    public static string GetFixtureStatus(ArrayList list)
    {
        if (list.Contains("Failed") || list.Contains("Failure"))
        {
            return "failed";
        }
        else if (list.Contains("Error"))
        {
            return "error";
        }
        else if (list.Contains("Inconclusive") || list.Contains("NotRunnable"))
        {
            return "inconclusive";
        }
        else if (list.Contains("Passed") || list.Contains("Success"))
        {
            return "passed";
        }
        else if (list.Contains("Skipped") || list.Contains("Ignored") || list.Contains("NotRun") || list.Contains("Not-Run"))
        {
            return "skipped";
        }

        return "unknown";
    }
}
