/*
 * Checks that TimeGapsCalculator reports the total time covered by the intervals added to it. One
 * case uses intervals that meet and the other uses intervals separated by uncovered time.
 */
using System;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.DomainModel.Common;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.ExportReports.Services.Utilities;

[TestFixture]
public class TimeGapTests
{
    #region SetUp/TearDown

    [SetUp]
    public void SetUp()
    {
        TimeGapsCalculator = new TimeGapsCalculator();
    }

    [TearDown]
    public void TearDown()
    {
        TimeGapsCalculator = null;
    }

    #endregion

    #region Test methods

    [Test]
    public void CalculateGapWithIntersection()
    {
        var now = DateTime.UtcNow;
        const int offset = 1;
        // Integer division makes 1 / 2 equal 0, so gap2 runs from now to now + 1 day. It meets
        // gap1 (now − 1 day to now) exactly at now, and the expected total is 2 days.
        const int halfOfOffset = offset / 2;
        var gap1 = new TimeGap(now.AddDays(-offset), now);
        var gap2 = new TimeGap(now.AddDays(-halfOfOffset), now.AddDays(offset));

        TimeGapsCalculator.AddTimeGap(gap1);
        TimeGapsCalculator.AddTimeGap(gap2);

        var res = TimeGapsCalculator.GetTimespan();
        ClassicAssert.AreEqual(TimeSpan.FromDays(offset * 2), res);
    }

    [Test]
    public void CalculateGapWithoutIntersection()
    {
        var now = DateTime.UtcNow;
        const int offset = 1;
        var gap1 = new TimeGap(now.AddDays(-offset), now);
        // gap2 starts one day after gap1 ends. The expected 2 days equals the two one-day
        // intervals, so the empty day between them must not be counted.
        var gap2 = new TimeGap(now.AddDays(offset), now.AddDays(2 * offset));
        
        TimeGapsCalculator.AddTimeGap(gap1);
        TimeGapsCalculator.AddTimeGap(gap2);
        
        var res = TimeGapsCalculator.GetTimespan();
        ClassicAssert.AreEqual(TimeSpan.FromDays(offset * 2), res);
    }

    #endregion

    private TimeGapsCalculator TimeGapsCalculator { get; set; }
}
