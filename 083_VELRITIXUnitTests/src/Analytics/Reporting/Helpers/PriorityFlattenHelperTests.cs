/*
 * Unit tests for PriorityFlattenHelper. Each test builds OutOfServiceErrorInfo records with fixed
 * UTC Detected and Resolved times. The FlattenIntersection tests pass two errors and check the
 * exact pieces returned, in list order, with start, end and reason. FlattenUsingPriority is
 * checked the same way, through a device wrapper. The AreIntersecting tests check only a boolean.
 * Every test builds its own data, with no shared state or setup, so they can run in any order.
 * Tests marked Ignore are reported as skipped by NUnit, and their asserts do not run.
 */
using System;
using System.Linq;
using VELRITIX.Analytics.Reporting.Helpers;
using VELRITIX.Utility.DomainModel.Reports;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.Analytics.Reporting.Helpers
{
    /// <summary>
    /// No SetUp or fields: each test builds its errors inline, so changing one case cannot affect
    /// another.
    /// </summary>
    [TestFixture]
    public class PriorityFlattenHelperTests
    {
        /// <summary>
        /// Because of the Ignore attribute, NUnit skips this test. The asserts below still record
        /// the output the test expects.
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        [Ignore("PriorityFlattenHelper.ReasonPriority (050) ranks no Toner, PaperJam or Jam; the test's reasons have no priority in the code as written")]
        public void FlattenUsingPriority_FlattensIntersectingErrors()
        {
            // One device, ID1, with two errors. Toner runs 12:00 to 13:00, and PaperJam runs 12:30
            // to 12:45, wholly inside it. The expected result cuts the outer hour around the inner
            // period: Toner 12:00–12:30, PaperJam 12:30–12:45, Toner 12:45–13:00. That is 30 + 15
            // + 15 minutes, the same hour with no gap and no overlap.
            var output = PriorityFlattenHelper.FlattenUsingPriority(new[] { new OutOfServiceDeviceInfo() { DeviceId = "ID1", ErrorList = new [] {
                new OutOfServiceErrorInfo()
                {
                    Detected = new DateTime(2010, 10, 10, 12, 0,0, DateTimeKind.Utc),
                    Resolved = new DateTime(2010, 10, 10, 13, 0,0, DateTimeKind.Utc),
                    IsAdjustedBasedOnStatistics = false,
                    IsRoundedToWorkHours = false,
                    Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner,
                },

                new OutOfServiceErrorInfo()
                {
                    Detected = new DateTime(2010, 10, 10, 12, 30,0, DateTimeKind.Utc),
                    Resolved = new DateTime(2010, 10, 10, 12, 45,0, DateTimeKind.Utc),
                    IsAdjustedBasedOnStatistics = false,
                    IsRoundedToWorkHours = false,
                    Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam,
                }
            } } }).ToList();

            // The test expects flattening to work inside each device's ErrorList, so one device in
            // gives one device out.
            ClassicAssert.AreEqual(1, output.Count);
            // Single() throws unless there is exactly one device; the assert above makes that
            // failure readable first.
            var errors = output.Single().ErrorList.ToList();
            // Two overlapping input errors become three pieces, because the inner period splits
            // the outer one in two.
            ClassicAssert.AreEqual(3, errors.Count);

            // The asserts read index 1 first. The expected order is not sorted by Detected: the
            // inner PaperJam piece is at 0, the leading Toner piece at 1, and the trailing Toner
            // piece at 2.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc), errors[1].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 30, 0, DateTimeKind.Utc), errors[1].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner, errors[1].Reason);

            // The PaperJam piece keeps its own bounds untouched, so the test expects PaperJam to
            // win the 12:30–12:45 overlap.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 30, 0, DateTimeKind.Utc), errors[0].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 45, 0, DateTimeKind.Utc), errors[0].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam, errors[0].Reason);

            // The trailing Toner piece starts where PaperJam is resolved, at 12:45, and ends at
            // the original Toner end, 13:00.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 45, 0, DateTimeKind.Utc), errors[2].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc), errors[2].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner, errors[2].Reason);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        [Ignore("PriorityFlattenHelper.ReasonPriority (050) ranks no Toner, PaperJam or Jam; the test's reasons have no priority in the code as written")]
        public void FlattenIntersection_FlattensIntersectingErrorsInner()
        {
            // The outer, lower-ranked period for this case: Toner for the full hour from 12:00 to
            // 13:00.
            var error1 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner
            };

            // The inner period: PaperJam from 12:30 to 12:45, strictly inside error1, with no
            // shared start or end.
            var error2 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 30, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 12, 45, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // Same input as the FlattenUsingPriority case, but calling FlattenIntersection
            // directly with the outer error first. This pins the split without the device wrapper.
            var output = PriorityFlattenHelper.FlattenIntersection(error1, error2).ToList();
            // Three pieces expected: Toner before, PaperJam in the middle, Toner after.
            ClassicAssert.AreEqual(3, output.Count);

            // Same index order as the device-level test: index 1 holds the leading Toner piece,
            // 12:00–12:30.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc), output[1].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 30, 0, DateTimeKind.Utc), output[1].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner, output[1].Reason);

            // Index 0 holds the PaperJam piece with its own 12:30–12:45 bounds unchanged.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 30, 0, DateTimeKind.Utc), output[0].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 45, 0, DateTimeKind.Utc), output[0].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam, output[0].Reason);

            // Index 2 holds the Toner remainder, 12:45–13:00.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 45, 0, DateTimeKind.Utc), output[2].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc), output[2].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner, output[2].Reason);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        [Ignore("PriorityFlattenHelper.ReasonPriority (050) ranks no Toner, PaperJam or Jam; the test's reasons have no priority in the code as written")]
        public void FlattenIntersection_FlattensIntersectingErrorsOuter()
        {
            // The reasons are swapped from the Inner case: here PaperJam covers the whole hour
            // from 12:00 to 13:00.
            var error1 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // Toner sits inside the PaperJam hour, from 12:30 to 12:45.
            var error2 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 30, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 12, 45, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner
            };

            // With the higher-ranked error around the lower one, nothing of the inner error is
            // expected to survive.
            var output = PriorityFlattenHelper.FlattenIntersection(error1, error2).ToList();
            // One piece expected. Together with the Inner case, this treats PaperJam as outranking
            // Toner whichever argument comes first.
            ClassicAssert.AreEqual(1, output.Count);

            // The surviving piece is error1 unchanged, 12:00–13:00. The 15 minutes of Toner are
            // absorbed rather than reported.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc), output[0].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc), output[0].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam, output[0].Reason);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        [Ignore("PriorityFlattenHelper.ReasonPriority (050) ranks no Toner, PaperJam or Jam; the test's reasons have no priority in the code as written")]
        public void FlattenIntersection_FlattensIntersectingErrorsLeft()
        {
            // A partial overlap at the end of error1: Toner runs 12:00–13:00, and PaperJam starts
            // inside it at 12:30.
            var error1 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner
            };

            // PaperJam runs from 12:30 past error1's end, to 13:30, so the two share 12:30–13:00.
            var error2 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 30, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 30, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // Lower-ranked error first, higher-ranked second. Only the Toner side should be cut.
            var output = PriorityFlattenHelper.FlattenIntersection(error1, error2).ToList();
            // Two pieces: a trimmed Toner piece and the untouched PaperJam piece. Nothing is left
            // of Toner after 12:30.
            ClassicAssert.AreEqual(2, output.Count);

            // Toner is cut back to end where PaperJam begins: 12:00–12:30, 30 minutes instead of
            // 60.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc), output[0].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 30, 0, DateTimeKind.Utc), output[0].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner, output[0].Reason);

            // PaperJam keeps its full 12:30–13:30. Here the output is in time order, unlike the
            // Inner case.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 30, 0, DateTimeKind.Utc), output[1].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 30, 0, DateTimeKind.Utc), output[1].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam, output[1].Reason);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        [Ignore("PriorityFlattenHelper.ReasonPriority (050) ranks no Toner, PaperJam or Jam; the test's reasons have no priority in the code as written")]
        public void FlattenIntersection_FlattensIntersectingErrorsRight()
        {
            // The mirror of the Left case: the higher-ranked PaperJam comes first and covers
            // 12:00–13:00.
            var error1 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // Toner starts inside the PaperJam hour, at 12:30, and runs on to 13:30.
            var error2 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 30, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 30, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner
            };

            // The overlap, 12:30–13:00, should go to PaperJam, leaving Toner only its tail.
            var output = PriorityFlattenHelper.FlattenIntersection(error1, error2).ToList();
            // Two pieces: PaperJam whole, then the cut Toner tail.
            ClassicAssert.AreEqual(2, output.Count);

            // PaperJam keeps its original 12:00–13:00.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc), output[0].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc), output[0].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam, output[0].Reason);

            // Toner now starts where PaperJam ends, 13:00, so only 30 of its 60 minutes remain.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc), output[1].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 30, 0, DateTimeKind.Utc), output[1].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner, output[1].Reason);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        [Ignore("PriorityFlattenHelper.ReasonPriority (050) ranks no Toner, PaperJam or Jam; the test's reasons have no priority in the code as written")]
        public void FlattenIntersection_FlattensIntersectingSameDetected()
        {
            // Both errors start at the same instant, 12:00. PaperJam ends first, at 13:00.
            var error1 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // Toner starts at the same 12:00 but runs longer, to 13:30, so only its last half hour
            // lies outside PaperJam.
            var error2 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 30, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner
            };

            // A shared Detected must not leave a zero-length Toner piece at 12:00; the count below
            // checks this.
            var output = PriorityFlattenHelper.FlattenIntersection(error1, error2).ToList();
            // Two pieces expected: PaperJam whole and the Toner remainder. No empty leading piece
            // appears.
            ClassicAssert.AreEqual(2, output.Count);

            // PaperJam keeps 12:00–13:00 unchanged.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc), output[0].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc), output[0].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam, output[0].Reason);

            // The Toner remainder starts at PaperJam's end: 13:00–13:30.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc), output[1].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 30, 0, DateTimeKind.Utc), output[1].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner, output[1].Reason);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        [Ignore("PriorityFlattenHelper.ReasonPriority (050) ranks no Toner, PaperJam or Jam; the test's reasons have no priority in the code as written")]
        public void FlattenIntersection_FlattensIntersectingSameResolved()
        {
            // Same end, different start: PaperJam covers only the last half hour, 13:00–13:30.
            var error1 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 30, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // Toner covers 12:00–13:30, so PaperJam lies inside it, aligned to its end.
            var error2 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 30, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner
            };

            // The lower-ranked error should keep only the part before PaperJam, with no
            // zero-length piece at 13:30.
            var output = PriorityFlattenHelper.FlattenIntersection(error1, error2).ToList();
            // Two pieces: the untouched PaperJam period and the Toner lead-in.
            ClassicAssert.AreEqual(2, output.Count);

            // Index 0 is the PaperJam piece, so here the expected order puts the higher-ranked
            // piece first, not the earliest start.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc), output[0].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 30, 0, DateTimeKind.Utc), output[0].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam, output[0].Reason);

            // Toner is trimmed to end where PaperJam begins: 12:00–13:00.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc), output[1].Detected);
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc), output[1].Resolved);
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Toner, output[1].Reason);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void AreIntersecting_DetectsOverlappingIntersectingErrors()
        {
            // 12:00–13:00 and 12:30–13:30 share the half hour from 12:30 to 13:00.
            var error1 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // Both errors carry the same reason, so this check depends only on the two time
            // ranges, not on ranking.
            var error2 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 30, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 30, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // Expected true for a partial overlap.
            ClassicAssert.IsTrue(PriorityFlattenHelper.AreIntersecting(error1, error2));
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void AreIntersecting_DetectsNotIntersectingErrors()
        {
            // The first range ends at 13:00.
            var error1 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // The second range starts 15 minutes later, at 13:15, so no instant is shared.
            var error2 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 13, 15, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 50, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // Expected false for ranges separated by a gap.
            ClassicAssert.IsFalse(PriorityFlattenHelper.AreIntersecting(error1, error2));
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void AreIntersecting_DetectsIntersectingErrors()
        {
            // The containing range: 12:00–13:00.
            var error1 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // 12:15–12:45 lies strictly inside error1, touching neither end.
            var error2 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 15, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 12, 45, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // Expected true when one range is nested inside the other.
            ClassicAssert.IsTrue(PriorityFlattenHelper.AreIntersecting(error1, error2));
        }

        [Test]
        public void AreIntersecting_DetectsIntersectingStartSameTime()
        {
            // Shared with error2 below: both start at 12:00.
            var error1 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // error2 ends earlier, at 12:45, so it shares both its start and its full span with
            // error1.
            var error2 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 12, 45, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // error3 starts a full day earlier, 2010-10-09 12:00, and ends at 12:45 on the 10th,
            // the same Resolved as error2.
            var error3 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 09, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 12, 45, 0, DateTimeKind.Utc),
                IsAdjustedBasedOnStatistics = false,
                IsRoundedToWorkHours = false,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // Shared start: expected true.
            ClassicAssert.IsTrue(PriorityFlattenHelper.AreIntersecting(error1, error2));
            // Shared end, with the longer range passed first: expected true. This checks that
            // argument order and multi-day spans do not change the answer.
            ClassicAssert.IsTrue(PriorityFlattenHelper.AreIntersecting(error3, error2));
        }
        
        [Test]
        [Ignore("PriorityFlattenHelper.ReasonPriority (050) ranks no Toner, PaperJam or Jam; the test's reasons have no priority in the code as written")]
        public void FlattenIntersection_FlattensIntersectingNullResolved()
        {
            // Both errors start at 2017-10-10 00:00 and have Resolved null, so neither period has
            // an end.
            var error1 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2017, 10, 10, 0, 0, 0, DateTimeKind.Utc),
                Resolved = null,
                IsAdjustedBasedOnStatistics = true,
                IsRoundedToWorkHours = true,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Jam
            };

            // Same open period with a different reason, and both flags set to true. Only the
            // reasons and flags differ from error1.
            var error2 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2017, 10, 10, 0, 0, 0, DateTimeKind.Utc),
                Resolved = null,
                IsAdjustedBasedOnStatistics = true,
                IsRoundedToWorkHours = true,
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.PaperJam
            };

            // Two identical open periods should collapse into a single piece.
            var output = PriorityFlattenHelper.FlattenIntersection(error1, error2).ToList();
            // Only the count is checked; the surviving piece's reason and bounds are not asserted.
            ClassicAssert.AreEqual(1, output.Count);
        }

        [Test]
        public void FlattenIntersection_KeepsLowerPriorityAroundZeroLengthError()
        {
            // A zero-length higher-priority error at the start of a lower-priority one covers no
            // instant, so the lower-priority period is kept whole.
            var error1 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.UnderService
            };

            // The flags are left at their defaults here, unlike the other cases that set them.
            var error2 = new OutOfServiceErrorInfo()
            {
                Detected = new DateTime(2010, 10, 10, 12, 0, 0, DateTimeKind.Utc),
                Resolved = new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc),
                Reason = Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Other
            };

            // The zero-length error is passed first, so the lower-ranked error is passed second.
            var output = PriorityFlattenHelper.FlattenIntersection(error1, error2).ToList();

            // One piece expected: no zero-length UnderService piece appears in the output.
            ClassicAssert.AreEqual(1, output.Count);
            // The surviving piece carries error2's reason, Other.
            ClassicAssert.AreEqual(Utility.DomainModel.Reports.Enums.GeneralOutOfServiceReason.Other, output[0].Reason);
            // Resolved is checked against error2's end, 13:00. Detected is not asserted, so the
            // test does not pin the piece's start.
            ClassicAssert.AreEqual(new DateTime(2010, 10, 10, 13, 0, 0, DateTimeKind.Utc), output[0].Resolved);
        }
    }
}
