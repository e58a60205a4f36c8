/*
 * Plain holder for one grouped test-case id, the number of result nodes that carry it, and a
 * coverage percentage that CoverageCalc rounds to two decimals and caps at 100.
 */
namespace OBROVIK.UnitTests.Core.Models
{
    public class BDDTestCase
    {
        private string _id;

        private int _count;

        private double _coverage;

        public string Id
        {
            set { _id = value; }

            get { return _id; }
        }

        public int Count
        {
            set { _count = value; }

            get { return _count; }
        }

        public double Coverage
        {
            set { _coverage = value; }

            get { return _coverage; }
        }
    }
}
