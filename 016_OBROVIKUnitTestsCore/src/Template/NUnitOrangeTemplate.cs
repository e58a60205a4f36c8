/*
 * Supplies the report file name for TemplateBase to load, plus four HTML fragments that
 * NUnitOrangeParser splices into the buffer. Each fragment ends with its own insertion marker, so
 * replacing that marker with the fragment again appends another block after the last one.
 */
namespace OBROVIK.UnitTests.Core.Template;

public class NUnitOrangeTemplate : TemplateBase
{
    /// <summary>
    /// input file name
    /// </summary>
    public override string FilePath => "NUnitOrangeTemplate.html";

    /// <summary>
    /// The base constructor loads the file into Base, so nothing more is needed here.
    /// </summary>
    public NUnitOrangeTemplate() : base()
    {

    }

    public static string FIXTURE
    {
        get
        {
            // INSERTTEST sits inside the table so this fixture's rows land there. FIXTURERESULT
            // appears twice, as a CSS class and as text. The three DISPLAY markers receive either
            // nothing or a display:none style.
            string temp = @"<div class='fixture-container'>
	                        <div class='fixture-head'>
		                        <span class='fixture-name'>
			                        <!--%FIXTURENAME%-->
                                </span>
                                <span class='fixture-result <!--%FIXTURERESULT%-->'>
                                    <!--%FIXTURERESULT%-->
                                </span>
                            </div>
                            <div class='fixture-content'>
                                <table class='simple-grey'>
                                    <tr>
				                        <th>TestName</th>
                                        <th>Status</th>
                                    </tr>
                                    <!--%INSERTTEST%-->
                                </table>
                            </div>
                            <div <!--%FOOTERDISPLAY%--> class='fixture-footer'>
		                        <span <!--%FIXTURESTARTEDATDISPLAY%--> class='startedAt'>
                                    <i class='fa fa-clock-o'></i><!--%FIXTURESTARTEDAT%-->
                                </span>
                                <span <!--%FIXTUREENDEDATDISPLAY%--> class='endedAt'>
			                        <i class='fa fa-clock-o'></i><!--%FIXTUREENDEDAT%-->
                                </span>
                            </div>
                        </div>
                        <!--%INSERTFIXTURE%-->";
            return temp;
        }
    }
    
    public static string TEST
    {
        get
        {
            // TESTSTATUS likewise serves as both class and text, and TESTSTATUSMSG receives the
            // description and message markup.
            string temp = @"<tr>
	                        <td class='test-name'><!--%TESTNAME%--></td>
	                        <td class='<!--%TESTSTATUS%-->'><!--%TESTSTATUS%--><!--%TESTSTATUSMSG%--></td>
                        </tr>
                        <!--%INSERTTEST%-->";
            return temp;
        }
    }

    public static string USERSTORYCOVERAGE
    {
        get
        {
            // The story name fills both the link target's final path segment and the link text.
            // The parser HTML-encodes it but does not URL-encode it.
            string temp = @"
                        <tr>
                                    <td><a href=""http://tracker.example/jira/browse/<!--%USERSTORY%-->""><!--%USERSTORY%--></a></td>
                                    <td><!--%NUMOFUSERSTORY%--></td>
                                    <td><!--%USERSTORYCOVERAGE%--></td>
                        </tr>
                        <!--%INSERTUSERSTORYCOVERAGE%-->
                        ";
            return temp;

        }
    }

    public static string BDDCOVERAGE
    {
        get
        {
            // One row per BDD case holds its id, its unit test count and its coverage.
            string temp = @"
                        <tr>
                                    <td><!--%BDD%--></td>
                                    <td><!--%NUMOFUTS%--></td>
                                    <td><!--%BDDCOVERAGE%--></td>
                        </tr>
                        <!--%INSERTBDDCOVERAGE%-->
                        ";
            return temp;

        }
    }


}
