/*
 * Plain holder for one story from TestCases.xml: its name and expected count, plus the matched
 * case count and coverage that CoverageCalc.GetUserStories fills in.
 */
namespace OBROVIK.UnitTests.Core.Models {
    public class UserStory {

        private string _name;

        private int _qatestCaseCount;

        private double _coverage;

        private int _actualTestCaseCount;

        public string Name {
            set { _name = value; }

            get { return _name; }
        }

        public int QATestCaseCount {
            set { _qatestCaseCount = value; }

            get { return _qatestCaseCount; }
        }

        /// <summary>
        /// Holds a running sum of case percentages until GetUserStories divides it by
        /// QATestCaseCount.
        /// </summary>
        public double Coverage {
            set { _coverage = value; }

            get { return _coverage; }
        }

        public int ActualTestCaseCount {
            set { _actualTestCaseCount = value; }

            get { return _actualTestCaseCount; }
        }

    }
}
