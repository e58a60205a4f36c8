/*
 * Declares two queries that return BDDTestCase and UserStory coverage records as enumerable
 * sequences.
 */
using OBROVIK.UnitTests.Core.Models;
using System.Collections.Generic;

namespace OBROVIK.UnitTests.Core.Coverage.Abstract
{
    public interface ICoverageCalc
    {

        IEnumerable<BDDTestCase> GetBDDTestCases();

        IEnumerable<UserStory> GetUserStories();
    }
}
