/*
 * Exercises the static DateTimeHelper on alert records whose Detected and Resolved times are set,
 * and asserts how working-hour windows clamp, classify and match them. Each test builds a fresh
 * ProcessedAlertModel, picks a working-hour window as TimeSpan clock times, calls one helper and
 * checks the returned instant, nullable instant, bool or day flag. A window whose begin is later
 * than its end, such as 20:00 to 4:00, covers the night across midnight; the tests named Complex
 * or TimeZone use such windows. Most inputs and expected values are written as local clock times
 * and passed through ToUniversalTime, so both sides of each comparison are converted the same way.
 * The class holds no fields, so tests share no state.
 */
using NUnit.Framework;
using NUnit.Framework.Legacy;
using VELRITIX.Analytics.Reporting.Helpers;
using VELRITIX.Utility.DomainModel.Analytics;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using System;

namespace VELRITIX.UnitTests.Analytics.Reporting.Helpers
{
    [TestFixture]
    public class DateTimeHelperTests
    {
        #region RoundDetectionTime Tests

        /// <summary>
        /// The four RoundDetectionTime tests carry the same tag set. Each places the detection time
        /// either before or inside a window, once for a same-day window and once for an overnight
        /// one.
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_19")]
        [OBROVIKTestCaseId("OBROVIK-975_20")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        public void RoundDetectionTime_RoundsUpIfBeforeWorkingHours()
        {
            // A detection earlier than the window start is moved forward: 6:30 with a window of
            // 8:00 to 18:00 becomes 8:00 on the same day.
            var alert = new ProcessedAlertModel();
            // The time is written as local clock time and converted to UTC. The expected value in
            // the assertion goes through the same conversion, so the comparison is between
            // instants in the same form.
            alert.Detected = new DateTime(2010, 1, 21, 6, 30, 0, DateTimeKind.Local).ToUniversalTime();

            // These bounds go to RoundDetectionTime as plain clock times, without
            // DateTimeHelper.ToUtc, unlike the WithinWorkingHours tests further down.
            TimeSpan workingHoursBegin = new TimeSpan(8, 0, 0);
            TimeSpan workingHoursEnd = new TimeSpan(18, 0, 0);

            DateTime result = DateTimeHelper.RoundDetectionTime(alert, workingHoursBegin, workingHoursEnd);
            // Only the time of day changes and the date stays the same, so the expected result is
            // the window start on the detection day.
            ClassicAssert.AreEqual(new DateTime(2010, 1, 21, 8, 0, 0, DateTimeKind.Local).ToUniversalTime(), result);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_19")]
        [OBROVIKTestCaseId("OBROVIK-975_20")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        public void RoundDetectionTime_KeepsSameIfAfterWorkingHours()
        {
            // Here 8:30 lies inside a window of 6:00 to 18:00, so the expected result is the input
            // unchanged.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 8, 30, 0, DateTimeKind.Local).ToUniversalTime();

            // A begin of 6:00 puts the detection 2.5 hours after the start, away from either edge
            // of the window.
            TimeSpan workingHoursBegin = new TimeSpan(6, 0, 0);
            TimeSpan workingHoursEnd = new TimeSpan(18, 0, 0);

            DateTime result = DateTimeHelper.RoundDetectionTime(alert, workingHoursBegin, workingHoursEnd);
            ClassicAssert.AreEqual(new DateTime(2010, 1, 21, 8, 30, 0, DateTimeKind.Local).ToUniversalTime(), result);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_19")]
        [OBROVIKTestCaseId("OBROVIK-975_20")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        public void RoundDetectionTime_RoundsIncludingTimeZoneDiff()
        {
            // The window 20:00 to 4:00 wraps past midnight. A detection at 19:30 sits just before
            // it and is expected to move forward to 20:00 the same evening.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 19, 30, 0, DateTimeKind.Local).ToUniversalTime();

            TimeSpan workingHoursBegin = new TimeSpan(20, 0, 0);
            // An end earlier than the begin is how a window running through midnight is expressed;
            // the expected values require 4:00 to be read as the following morning.
            TimeSpan workingHoursEnd = new TimeSpan(4, 0, 0);

            DateTime result = DateTimeHelper.RoundDetectionTime(alert, workingHoursBegin, workingHoursEnd);
            ClassicAssert.AreEqual(new DateTime(2010, 1, 21, 20, 0, 0, DateTimeKind.Local).ToUniversalTime(), result);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_19")]
        [OBROVIKTestCaseId("OBROVIK-975_20")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        public void RoundDetectionTime_KeepsSameIncludingTimeZoneDiff()
        {
            // 21:30 falls inside the overnight window 20:00 to 4:00, so the assertion expects no
            // change.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 21, 30, 0, DateTimeKind.Local).ToUniversalTime();

            TimeSpan workingHoursBegin = new TimeSpan(20, 0, 0);
            TimeSpan workingHoursEnd = new TimeSpan(4, 0, 0);

            DateTime result = DateTimeHelper.RoundDetectionTime(alert, workingHoursBegin, workingHoursEnd);
            ClassicAssert.AreEqual(new DateTime(2010, 1, 21, 21, 30, 0, DateTimeKind.Local).ToUniversalTime(), result);
        }

        #endregion

        #region RoundResolutionTime Tests

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void RoundResolutionTime_RoundsDownIfAfterWorkingHours()
        {
            // RoundResolutionTime clamps the end of an alert: a resolution at 18:30 with a window
            // ending at 18:00 is pulled back to 18:00 the same day. Detected is also set, inside
            // the window at 8:30.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 8, 30, 0, DateTimeKind.Local).ToUniversalTime();
            alert.Resolved = new DateTime(2010, 1, 21, 18, 30, 0, DateTimeKind.Local).ToUniversalTime();

            TimeSpan workingHoursBegin = new TimeSpan(8, 0, 0);
            TimeSpan workingHoursEnd = new TimeSpan(18, 0, 0);

            // The result is a DateTime? because Resolved itself may be null; the null case is
            // covered further down.
            DateTime? result = DateTimeHelper.RoundResolutionTime(alert, workingHoursBegin, workingHoursEnd);
            ClassicAssert.AreEqual(new DateTime(2010, 1, 21, 18, 0, 0, DateTimeKind.Local).ToUniversalTime(), result);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void RoundResolutionTime_KeepsSameIfBeforeWorkingHours()
        {
            // A resolution at 16:45, before the 18:00 end, is expected to come back as it is.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 8, 30, 0, DateTimeKind.Local).ToUniversalTime();
            alert.Resolved = new DateTime(2010, 1, 21, 16, 45, 0, DateTimeKind.Local).ToUniversalTime();

            TimeSpan workingHoursBegin = new TimeSpan(8, 0, 0);
            TimeSpan workingHoursEnd = new TimeSpan(18, 0, 0);

            DateTime? result = DateTimeHelper.RoundResolutionTime(alert, workingHoursBegin, workingHoursEnd);
            ClassicAssert.AreEqual(new DateTime(2010, 1, 21, 16, 45, 0, DateTimeKind.Local).ToUniversalTime(), result);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void RoundResolutionTime_KeepsSameIncludingTimeZone()
        {
            // Detected at 21:30 and resolved at 3:45 the next morning, the alert spans midnight.
            // With the window 20:00 to 4:00 the resolution is still inside, so it is unchanged.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 21, 30, 0, DateTimeKind.Local).ToUniversalTime();
            // The date moves to the next day here, and the 4:00 end has to be read against that
            // next day for 3:45 to count as inside.
            alert.Resolved = new DateTime(2010, 1, 22, 3, 45, 0, DateTimeKind.Local).ToUniversalTime();

            TimeSpan workingHoursBegin = new TimeSpan(20, 0, 0);
            TimeSpan workingHoursEnd = new TimeSpan(4, 0, 0);

            DateTime? result = DateTimeHelper.RoundResolutionTime(alert, workingHoursBegin, workingHoursEnd);
            ClassicAssert.AreEqual(new DateTime(2010, 1, 22, 3, 45, 0, DateTimeKind.Local).ToUniversalTime(), result);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void RoundResolutionTime_RoundsIncludingTimeZone()
        {
            // This is the same overnight alert resolved at 5:45 instead, past the 4:00 end. The
            // expected result is 4:00 on the next-day date, not 4:00 on the detection day.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 21, 30, 0, DateTimeKind.Local).ToUniversalTime();
            alert.Resolved = new DateTime(2010, 1, 22, 5, 45, 0, DateTimeKind.Local).ToUniversalTime();

            TimeSpan workingHoursBegin = new TimeSpan(20, 0, 0);
            TimeSpan workingHoursEnd = new TimeSpan(4, 0, 0);

            DateTime? result = DateTimeHelper.RoundResolutionTime(alert, workingHoursBegin, workingHoursEnd);
            ClassicAssert.AreEqual(new DateTime(2010, 1, 22, 4, 0, 0, DateTimeKind.Local).ToUniversalTime(), result);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void RoundResolutionTime_ReturnsNullableIfNull()
        {
            // An unresolved alert has Resolved set to null, and the helper is expected to return
            // null rather than a rounded instant.
            var alert = new ProcessedAlertModel();
            // Detected is built directly with UTC kind because only the null Resolved matters to
            // this assertion.
            alert.Detected = new DateTime(2010, 1, 21, 8, 30, 0, DateTimeKind.Utc);
            alert.Resolved = null;

            TimeSpan workingHoursBegin = new TimeSpan(8, 0, 0);
            TimeSpan workingHoursEnd = new TimeSpan(18, 0, 0);

            ClassicAssert.IsNull(DateTimeHelper.RoundResolutionTime(alert, workingHoursBegin, workingHoursEnd));
        }

        #endregion

        #region WithinWorkingHours Tests

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void WithinWorkingHours_DetectsWhenCompletelyWithinSimple()
        {
            // WithinWorkingHours returns true for 8:30 to 14:45 against 8:00 to 18:00, because the
            // whole interval lies inside the window.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 8, 30, 0, DateTimeKind.Local).ToUniversalTime();
            alert.Resolved = new DateTime(2010, 1, 21, 14, 45, 0, DateTimeKind.Local).ToUniversalTime();

            // The first bound pair is the ToUtc form of the clock times. The last two arguments
            // repeat the same clock times unconverted, so the helper receives both pairs.
            TimeSpan workingHoursBegin = DateTimeHelper.ToUtc(new TimeSpan(8, 0, 0));
            TimeSpan workingHoursEnd = DateTimeHelper.ToUtc(new TimeSpan(18, 0, 0));

            ClassicAssert.IsTrue(DateTimeHelper.WithinWorkingHours(alert, workingHoursBegin, workingHoursEnd, new TimeSpan(8, 0, 0), new TimeSpan(18, 0, 0)));
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void WithinWorkingHours_DetectsWhenStartsWithinSimple()
        {
            // Starting at 8:30 inside the window and ending at 19:45, after 18:00, still counts as
            // true, so an interval that starts inside is enough.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 8, 30, 0, DateTimeKind.Local).ToUniversalTime();
            alert.Resolved = new DateTime(2010, 1, 21, 19, 45, 0, DateTimeKind.Local).ToUniversalTime();

            TimeSpan workingHoursBegin = DateTimeHelper.ToUtc(new TimeSpan(8, 0, 0));
            TimeSpan workingHoursEnd = DateTimeHelper.ToUtc(new TimeSpan(18, 0, 0));

            ClassicAssert.IsTrue(DateTimeHelper.WithinWorkingHours(alert, workingHoursBegin, workingHoursEnd, new TimeSpan(8, 0, 0), new TimeSpan(18, 0, 0)));
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void WithinWorkingHours_DetectsWhenEndsWithinSimple()
        {
            // Starting at 6:30, before the window, and ending at 14:45, inside it, also counts as
            // true.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 6, 30, 0, DateTimeKind.Local).ToUniversalTime();
            alert.Resolved = new DateTime(2010, 1, 21, 14, 45, 0, DateTimeKind.Local).ToUniversalTime();

            TimeSpan workingHoursBegin = DateTimeHelper.ToUtc(new TimeSpan(8, 0, 0));
            TimeSpan workingHoursEnd = DateTimeHelper.ToUtc(new TimeSpan(18, 0, 0));

            ClassicAssert.IsTrue(DateTimeHelper.WithinWorkingHours(alert, workingHoursBegin, workingHoursEnd, new TimeSpan(8, 0, 0), new TimeSpan(18, 0, 0)));
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void WithinWorkingHours_DetectsWhenEndsBeforeStartSimple()
        {
            // The interval 6:30 to 7:45 ends before 8:00 and before 10:00, so it misses the window
            // under either pair of bounds and the result is false.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 6, 30, 0, DateTimeKind.Local).ToUniversalTime();
            alert.Resolved = new DateTime(2010, 1, 21, 7, 45, 0, DateTimeKind.Local).ToUniversalTime();

            // The universal bounds come from 10:00 while the local arguments give 8:00. The
            // assertion holds for both because 7:45 is earlier than each.
            TimeSpan workingHoursBegin = DateTimeHelper.ToUtc(new TimeSpan(10, 0, 0));
            TimeSpan workingHoursEnd = DateTimeHelper.ToUtc(new TimeSpan(18, 0, 0));

            ClassicAssert.IsFalse(DateTimeHelper.WithinWorkingHours(alert, workingHoursBegin, workingHoursEnd, new TimeSpan(8, 0, 0), new TimeSpan(18, 0, 0)));
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void WithinWorkingHours_DetectsWhenStartAfterEndSimple()
        {
            // Starting at 18:30, after the 18:00 end, and ending at 19:45 leaves no overlap, so
            // the result is false.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 18, 30, 0, DateTimeKind.Local).ToUniversalTime();
            alert.Resolved = new DateTime(2010, 1, 21, 19, 45, 0, DateTimeKind.Local).ToUniversalTime();

            TimeSpan workingHoursBegin = DateTimeHelper.ToUtc(new TimeSpan(8, 0, 0));
            TimeSpan workingHoursEnd = DateTimeHelper.ToUtc(new TimeSpan(18, 0, 0));

            ClassicAssert.IsFalse(DateTimeHelper.WithinWorkingHours(alert, workingHoursBegin, workingHoursEnd, new TimeSpan(8, 0, 0), new TimeSpan(18, 0, 0)));
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void WithinWorkingHours_DetectsWhenCompletelyWithinComplex()
        {
            // The window 20:00 to 7:00 wraps midnight, and 22:30 to 4:45 the next morning lies
            // wholly inside it.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 22, 30, 0, DateTimeKind.Local).ToUniversalTime();
            alert.Resolved = new DateTime(2010, 1, 22, 4, 45, 0, DateTimeKind.Local).ToUniversalTime();

            // These local values feed ToUtc for the first pair and are also passed directly as the
            // local pair, so both pairs describe the same window.
            var workingHoursBegin = new TimeSpan(20, 0, 0);
            var workingHoursEnd = new TimeSpan(7, 0, 0);

            ClassicAssert.IsTrue(DateTimeHelper.WithinWorkingHours(alert, DateTimeHelper.ToUtc(workingHoursBegin), DateTimeHelper.ToUtc(workingHoursEnd), workingHoursBegin, workingHoursEnd));
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void WithinWorkingHours_DetectsWhenStartsWithinComplex()
        {
            // With the end at 5:00, the interval 22:30 to 7:45 the next morning starts inside and
            // runs past the end, and the result is still true.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 22, 30, 0, DateTimeKind.Local).ToUniversalTime();
            alert.Resolved = new DateTime(2010, 1, 22, 7, 45, 0, DateTimeKind.Local).ToUniversalTime();

            var workingHoursBegin = new TimeSpan(20, 0, 0);
            var workingHoursEnd = new TimeSpan(5, 0, 0);

            ClassicAssert.IsTrue(DateTimeHelper.WithinWorkingHours(alert, DateTimeHelper.ToUtc(workingHoursBegin), DateTimeHelper.ToUtc(workingHoursEnd), workingHoursBegin, workingHoursEnd));
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void WithinWorkingHours_DetectsWhenEndsWithinComplex()
        {
            // 19:30 is before the 20:00 start, but 4:45 the next morning is before the 5:00 end.
            // The interval therefore ends inside, and the result is true.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 21, 19, 30, 0, DateTimeKind.Local).ToUniversalTime();
            alert.Resolved = new DateTime(2010, 1, 22, 4, 45, 0, DateTimeKind.Local).ToUniversalTime();

            var workingHoursBegin = new TimeSpan(20, 0, 0);
            var workingHoursEnd = new TimeSpan(5, 0, 0);

            ClassicAssert.IsTrue(DateTimeHelper.WithinWorkingHours(alert, DateTimeHelper.ToUtc(workingHoursBegin), DateTimeHelper.ToUtc(workingHoursEnd), workingHoursBegin, workingHoursEnd));
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void WithinWorkingHours_DetectsWhenStartAfterEndComplex()
        {
            // Both ends, 5:30 and 7:45 on the next day, fall in the gap between the 5:00 end and
            // the 20:00 start. There is no overlap, so the result is false.
            var alert = new ProcessedAlertModel();
            alert.Detected = new DateTime(2010, 1, 22, 5, 30, 0, DateTimeKind.Local).ToUniversalTime();
            alert.Resolved = new DateTime(2010, 1, 22, 7, 45, 0, DateTimeKind.Local).ToUniversalTime();

            var workingHoursBegin = new TimeSpan(20, 0, 0);
            var workingHoursEnd = new TimeSpan(5, 0, 0);

            ClassicAssert.IsFalse(DateTimeHelper.WithinWorkingHours(alert, DateTimeHelper.ToUtc(workingHoursBegin), DateTimeHelper.ToUtc(workingHoursEnd), workingHoursBegin, workingHoursEnd));
        }

        [Test]
        public void WithinWorkingHours_UsesUtcWindowWithoutLocalWindow()
        {
            // The local window arguments are optional; without them the universal-time window applies.
            var alert = new ProcessedAlertModel();
            // The times are created with UTC kind directly, matching bounds given only as
            // universal clock times; 8:30 to 14:45 sits inside 8:00 to 18:00.
            alert.Detected = new DateTime(2010, 1, 21, 8, 30, 0, DateTimeKind.Utc);
            alert.Resolved = new DateTime(2010, 1, 21, 14, 45, 0, DateTimeKind.Utc);

            ClassicAssert.IsTrue(DateTimeHelper.WithinWorkingHours(alert, new TimeSpan(8, 0, 0), new TimeSpan(18, 0, 0)));
        }

        #endregion

        #region DuringWorkDay Tests

        /// <summary>
        /// SelectedDayOfWeek values are combined with bitwise OR, so one argument can carry several
        /// days. Each TestCase supplies the set, and ExpectedResult supplies the bool the method
        /// must return.
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_23")]
        [TestCase(SelectedDayOfWeek.Sunday, ExpectedResult = false)]
        [TestCase(SelectedDayOfWeek.Monday, ExpectedResult = true)]
        [TestCase(SelectedDayOfWeek.Tuesday, ExpectedResult = false)]
        [TestCase(SelectedDayOfWeek.Wednesday, ExpectedResult = false)]
        [TestCase(SelectedDayOfWeek.Thursday, ExpectedResult = false)]
        [TestCase(SelectedDayOfWeek.Friday, ExpectedResult = false)]
        [TestCase(SelectedDayOfWeek.Saturday, ExpectedResult = false)]
        [TestCase(SelectedDayOfWeek.Monday | SelectedDayOfWeek.Tuesday, ExpectedResult = true)]
        [TestCase(SelectedDayOfWeek.Monday | SelectedDayOfWeek.Wednesday, ExpectedResult = true)]
        [TestCase(SelectedDayOfWeek.Monday | SelectedDayOfWeek.Friday, ExpectedResult = true)]
        [TestCase(SelectedDayOfWeek.Monday | SelectedDayOfWeek.Sunday, ExpectedResult = true)]
        [TestCase(SelectedDayOfWeek.Monday | SelectedDayOfWeek.Saturday, ExpectedResult = true)]
        [TestCase(SelectedDayOfWeek.Tuesday | SelectedDayOfWeek.Thursday, ExpectedResult = false)]
        [TestCase(SelectedDayOfWeek.Thursday | SelectedDayOfWeek.Friday, ExpectedResult = false)]
        [TestCase(SelectedDayOfWeek.Thursday | SelectedDayOfWeek.Saturday, ExpectedResult = false)]
        [TestCase(SelectedDayOfWeek.Thursday | SelectedDayOfWeek.Sunday, ExpectedResult = false)]
        [TestCase(SelectedDayOfWeek.Wednesday | SelectedDayOfWeek.Thursday, ExpectedResult = false)]
        [TestCase(SelectedDayOfWeek.Tuesday | SelectedDayOfWeek.Friday, ExpectedResult = false)]
        public bool DuringWorkDay_DetectsWorkingDay(SelectedDayOfWeek workDay)
        {
            // The detection time is local noon on a Monday. Each expected result is true exactly
            // when the selected set includes Monday, so a combined value matches when any of its
            // days is the detection day.
            var alert = new ProcessedAlertModel() { Detected = new DateTime(2015, 10, 5, 12, 0, 0, DateTimeKind.Local).ToUniversalTime() };
            return DateTimeHelper.DuringWorkDay(alert, workDay);
        }

        /// <summary>
        /// Each DayOfWeek is expected to map one for one to the SelectedDayOfWeek value of the same
        /// name, across all seven days.
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_19")]
        [TestCase(DayOfWeek.Sunday, ExpectedResult = SelectedDayOfWeek.Sunday)]
        [TestCase(DayOfWeek.Monday, ExpectedResult = SelectedDayOfWeek.Monday)]
        [TestCase(DayOfWeek.Tuesday, ExpectedResult = SelectedDayOfWeek.Tuesday)]
        [TestCase(DayOfWeek.Wednesday, ExpectedResult = SelectedDayOfWeek.Wednesday)]
        [TestCase(DayOfWeek.Thursday, ExpectedResult = SelectedDayOfWeek.Thursday)]
        [TestCase(DayOfWeek.Friday, ExpectedResult = SelectedDayOfWeek.Friday)]
        [TestCase(DayOfWeek.Saturday, ExpectedResult = SelectedDayOfWeek.Saturday)]
        public SelectedDayOfWeek ToSelectedDayOfWeek_ConvertsCorrectly(DayOfWeek dayOfWeek)
        {
            // NUnit compares the return value with ExpectedResult, so the test body only forwards
            // the call.
            return DateTimeHelper.ToSelectedDayOfWeek(dayOfWeek);
        }

        #endregion
    }
}
