/*
 * Tests for the reporting helper that cut long alert intervals into per-day pieces. Two tests feed
 * one alert spanning several local days into the worktime splitter, using an 08:00 to 18:00 window
 * and a weekday mask. They check how many pieces come back and where each starts and ends. The
 * third test feeds two alerts into the plain day splitter and checks the first three pieces
 * against local midnight boundaries. Inputs are built in local time and converted to UTC, so the
 * expectations hold in whatever time zone the machine uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Analytics.Reporting.Helpers;
using VELRITIX.Utility.DomainModel.Analytics;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.Analytics.Reporting.Helpers
{
    [TestFixture]
    public class ReportingHelperTests
    {
        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void SplitFilterAndRoundByWorktime_SplitsAndFiltersLongAlert()
        {
            // Arrange
            DateTime resolved = new DateTime(2017, 5, 13, 22, 15, 45, DateTimeKind.Local).ToUniversalTime();
            // The alert runs from Wednesday the 10th at 10:00:30 to Saturday the 13th at 22:15:45
            // local time. That lies inside the report window, so only worktime and weekday
            // selection trim it.
            var entry = new ProcessedAlertModel()
            {
                Alert = DecodedAlert.StandByTime,
                Detected = new DateTime(2017, 5, 10, 10, 0, 30, DateTimeKind.Local).ToUniversalTime(),
                Resolved = resolved,
                DeviceId = "ID1",
                DeviceStatusWhenDetected = DeviceStatus.NormalOperation,
                DeviceStatusWhenResolved = DeviceStatus.Fatal,
                PollingEntriesCount = 300
            };

            // Every weekday is selected, so no day is filtered out and only the daily window
            // applies.
            SelectedDayOfWeek selectedDays = SelectedDayOfWeek.Friday | SelectedDayOfWeek.Monday | SelectedDayOfWeek.Saturday
                                             | SelectedDayOfWeek.Sunday | SelectedDayOfWeek.Thursday | SelectedDayOfWeek.Tuesday | SelectedDayOfWeek.Wednesday;

            // Worktime runs from 08:00 to 18:00 on each selected day, and pieces are clipped to
            // this window.
            var startTime = new TimeSpan(8, 0, 0);
            var endTime = new TimeSpan(18, 0, 0);

            // The report window starts and ends at 10:00:30, one week apart from Monday the 8th to
            // Monday the 15th, so it covers the whole alert.
            DateTime from = new DateTime(2017, 5, 8, 10, 0, 30, DateTimeKind.Local).ToUniversalTime();
            DateTime to = new DateTime(2017, 5, 15, 10, 0, 30, DateTimeKind.Local).ToUniversalTime();

            //2017.05.10 Wednesday--
            // Act
            List<ProcessedAlertModel> result = ReportingHelper.SplitFilterAndRoundByWorktime(new List<ProcessedAlertModel> { entry }, selectedDays, from, to, startTime, endTime).ToList();

            // Assert
            ClassicAssert.AreEqual(4, result.Count);
            ProcessedAlertModel singleDay1 = result[0];
            ProcessedAlertModel singleDay2 = result[1];
            ProcessedAlertModel singleDay3 = result[2];
            ProcessedAlertModel singleDay4 = result[3];

            // Worked trace: Wednesday keeps its real start of 10:00:30 because that falls inside
            // 08:00 to 18:00, and it is cut at 18:00. Thursday and Friday become full 08:00 to
            // 18:00 pieces. Saturday ends at 22:15:45, past 18:00, so it is rounded back to 18:00,
            // giving four pieces.
            ClassicAssert.AreEqual(new DateTime(2017, 5, 10, 10, 0, 30, DateTimeKind.Local).ToUniversalTime(), singleDay1.Detected);
            ClassicAssert.AreEqual(new DateTime(2017, 5, 10, 18, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay1.Resolved);
            ClassicAssert.AreEqual(new DateTime(2017, 5, 11, 8, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay2.Detected);
            ClassicAssert.AreEqual(new DateTime(2017, 5, 11, 18, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay2.Resolved);
            ClassicAssert.AreEqual(new DateTime(2017, 5, 12, 8, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay3.Detected);
            ClassicAssert.AreEqual(new DateTime(2017, 5, 12, 18, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay3.Resolved);
            ClassicAssert.AreEqual(new DateTime(2017, 5, 13, 8, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay4.Detected);
            ClassicAssert.AreEqual(new DateTime(2017, 5, 13, 18, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay4.Resolved);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void SplitFilterAndRoundByWorktime_FiltersByDay()
        {
            // Arrange
            DateTime resolved = new DateTime(2017, 5, 13, 22, 15, 45, DateTimeKind.Local).ToUniversalTime();
            var entry = new ProcessedAlertModel()
            {
                Alert = DecodedAlert.StandByTime,
                Detected = new DateTime(2017, 5, 10, 10, 0, 30, DateTimeKind.Local).ToUniversalTime(),
                Resolved = new DateTime(2017, 5, 13, 22, 15, 45, DateTimeKind.Local).ToUniversalTime(),
                DeviceId = "ID1",
                DeviceStatusWhenDetected = DeviceStatus.NormalOperation,
                DeviceStatusWhenResolved = DeviceStatus.Fatal,
                PollingEntriesCount = 300
            };
            bool nonNegativeUtcOffset = true;
            // Monday, Wednesday, Saturday and Sunday are selected. Of the alert's days, Wednesday
            // to Saturday, only Wednesday and Saturday should survive.
            SelectedDayOfWeek selectedDays = SelectedDayOfWeek.Monday | SelectedDayOfWeek.Wednesday | SelectedDayOfWeek.Saturday
                                             | SelectedDayOfWeek.Sunday;
            // The offset is read for the current moment. TimeSpan.Hours of a partial negative
            // offset such as minus thirty minutes is zero, so such zones take the non-negative
            // branch.
            TimeSpan utcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            if (utcOffset.Hours < 0)
            {
                nonNegativeUtcOffset = false;
                // West of UTC the test also selects Friday and expects three pieces, the second
                // being Friday the 12th; the third piece is not checked.
                selectedDays = SelectedDayOfWeek.Monday | SelectedDayOfWeek.Wednesday | SelectedDayOfWeek.Friday | SelectedDayOfWeek.Saturday
                               | SelectedDayOfWeek.Sunday;
            }

            var startTime = new TimeSpan(8, 0, 0);
            var endTime = new TimeSpan(18, 0, 0);

            DateTime from = new DateTime(2017, 5, 8, 10, 0, 30, DateTimeKind.Local).ToUniversalTime();
            DateTime to = new DateTime(2017, 5, 15, 10, 0, 30, DateTimeKind.Local).ToUniversalTime();

            //2017.05.10 Wednesday--
            // Act
            List<ProcessedAlertModel> result = ReportingHelper.SplitFilterAndRoundByWorktime(new List<ProcessedAlertModel> { entry }, selectedDays, from, to, startTime, endTime).ToList();

            // Assert
            ProcessedAlertModel singleDay1 = result[0];
            // Both indexes are read before any count is asserted, so fewer than two pieces raise
            // an out-of-range exception rather than an assertion failure.
            ProcessedAlertModel singleDay2 = result[1];

            if (nonNegativeUtcOffset)
            {
                // At zero or positive offset the expected pieces are Wednesday 10:00:30 to 18:00
                // and Saturday 08:00 to 18:00.
                ClassicAssert.AreEqual(2, result.Count);
                ClassicAssert.AreEqual(new DateTime(2017, 5, 10, 10, 0, 30, DateTimeKind.Local).ToUniversalTime(), singleDay1.Detected);
                ClassicAssert.AreEqual(new DateTime(2017, 5, 10, 18, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay1.Resolved);
                ClassicAssert.AreEqual(new DateTime(2017, 5, 13, 8, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay2.Detected);
                ClassicAssert.AreEqual(new DateTime(2017, 5, 13, 18, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay2.Resolved);
            }
            else
            {
                ClassicAssert.AreEqual(3, result.Count);
                ClassicAssert.AreEqual(new DateTime(2017, 5, 10, 10, 0, 30, DateTimeKind.Local).ToUniversalTime(), singleDay1.Detected);
                ClassicAssert.AreEqual(new DateTime(2017, 5, 10, 18, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay1.Resolved);
                ClassicAssert.AreEqual(new DateTime(2017, 5, 12, 8, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay2.Detected);
                ClassicAssert.AreEqual(new DateTime(2017, 5, 12, 18, 0, 0, DateTimeKind.Local).ToUniversalTime(), singleDay2.Resolved);
            }
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void SplitAllByDays_SplitsLongAlert()
        {
            // Arrange
            DateTime resolved = new DateTime(2017, 5, 13, 22, 15, 45, DateTimeKind.Utc);
            // Both alerts are built directly in UTC and end at the same moment; entry2 starts one
            // hour after entry1.
            var entry1 = new ProcessedAlertModel()
            {
                Alert = DecodedAlert.StandByTime,
                Detected = new DateTime(2017, 5, 10, 10, 0, 30, DateTimeKind.Utc),
                Resolved = resolved,
                DeviceId = "ID1",
                DeviceStatusWhenDetected = DeviceStatus.NormalOperation,
                DeviceStatusWhenResolved = DeviceStatus.Fatal,
                PollingEntriesCount = 300
            };
            var entry2 = new ProcessedAlertModel()
            {
                Alert = DecodedAlert.HardwareError1,
                Detected = new DateTime(2017, 5, 10, 11, 0, 30, DateTimeKind.Utc),
                Resolved = resolved,
                DeviceId = "ID1",
                DeviceStatusWhenDetected = DeviceStatus.NormalOperation,
                DeviceStatusWhenResolved = DeviceStatus.Fatal,
                PollingEntriesCount = 300
            };

            // Act
            List<ProcessedAlertModel> result = ReportingHelper.SplitAllByDays(new List<ProcessedAlertModel> { entry1, entry2 }).ToList();

            // Assert
            ProcessedAlertModel day1 = result[0];
            ProcessedAlertModel day2 = result[1];
            ProcessedAlertModel day3 = result[2];

            // Only the first three pieces are checked. The first keeps its original UTC start
            // unchanged. Every split boundary is compared in local time: a piece ends at 23:59:59
            // and the next begins at 00:00:00 of the following local day.
            ClassicAssert.AreEqual(new DateTime(2017, 5, 10, 10, 0, 30, DateTimeKind.Utc), day1.Detected);
            // Resolved is nullable, so Value is read here; it throws if the piece has no end.
            ClassicAssert.AreEqual(new DateTime(2017, 5, 10, 23, 59, 59, DateTimeKind.Local), day1.Resolved.Value.ToLocalTime());
            ClassicAssert.AreEqual(new DateTime(2017, 5, 11, 0, 0, 0, DateTimeKind.Local), day2.Detected.ToLocalTime());
            ClassicAssert.AreEqual(new DateTime(2017, 5, 11, 23, 59, 59, DateTimeKind.Local), day2.Resolved.Value.ToLocalTime());
            ClassicAssert.AreEqual(new DateTime(2017, 5, 12, 0, 0, 0, DateTimeKind.Local), day3.Detected.ToLocalTime());
            ClassicAssert.AreEqual(new DateTime(2017, 5, 12, 23, 59, 59, DateTimeKind.Local), day3.Resolved.Value.ToLocalTime());
        }
    }
}
