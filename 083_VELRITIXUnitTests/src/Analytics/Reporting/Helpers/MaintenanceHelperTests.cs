/*
 * Unit tests that fix how MaintenanceHelper turns per-poll alert readings into alert periods.
 * Every test starts from GroupByDeviceAndTime, which buckets UnmergedAlertModel readings by device
 * and then by receive time. Its output list is what UpdateFinishedUsing, ShrinkGroupedAlerts and
 * PackUsing take as input. UpdateFinishedUsing extends periods that are already open in a
 * ProcessedAlertModel list, and the tests expect it to remove the matching codes from the grouped
 * polls it was given, so that grouped list is edited in place. ShrinkGroupedAlerts builds periods
 * from a grouping alone, and PackUsing combines a grouping with open periods and reports the
 * periods it starts as NewAlerts. Each fixture traces hourly polls with chosen page counts and
 * up-times, so detection and resolution values can be read back exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Analytics.Reporting.Helpers;
using VELRITIX.Analytics.Reporting.Models;
using VELRITIX.Utility.DomainModel.Analytics;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.Device.Enums;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.Analytics.Reporting.Helpers
{
    /// <summary>
    /// The class has no fields or setup, so each test builds its own readings and no test sees a
    /// grouping that another test has edited.
    /// </summary>
    [TestFixture]
    public class MaintenanceHelperTests
    {
        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        public void GroupByDeviceAndTime_CanHandleEmptyList()
        {
            // An empty input must give an empty sequence rather than null or an exception. ToList
            // materializes it so that any deferred work inside the helper has already run before
            // the checks.
            var result = MaintenanceHelper.GroupByDeviceAndTime(new List<UnmergedAlertModel>()).ToList();

            ClassicAssert.IsTrue(result != null);
            ClassicAssert.IsTrue(result.Count() == 0);
        }

        /// <summary>
        /// A null list is rejected with ArgumentNullException rather than treated as empty, so
        /// callers must pass at least an empty list.
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        public void GroupByDeviceAndTime_ThrowsOnNullList()
        {
            // ToList forces enumeration, so the exception is observed inside the delegate whether
            // the helper checks its argument at call time or only on first iteration.
            Assert.Throws<ArgumentNullException>(() => MaintenanceHelper.GroupByDeviceAndTime(null).ToList());
        }

        /// <summary>
        /// Four readings, three for ID1 and one for ID2, let device order, time order and
        /// same-timestamp bucketing all be checked with a single call.
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void GroupByDeviceAndTime_GroupsCorrectly()
        {
            // alertEarly and alertSecondSameDay share the device and the exact ReceiveTime of 7:50
            // on the 23rd, and differ only in code and status, so they must land in one time
            // bucket.
            UnmergedAlertModel alertEarly = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._03_ADF_Cover_Open,
                CodeDecoded = DecodedAlert.Change_Paper,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 7, 50, 0),
                TotalPages = 50,
                Status = DeviceStatus.Printing,
                SysUpTime = 715
            };

            // This is the second 7:50 reading for ID1 with a different code. The bucket keeps it
            // as a separate alert, which is why the bucket count checked below is 2.
            UnmergedAlertModel alertSecondSameDay = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x325_Printer_door_is_open,
                CodeDecoded = DecodedAlert.Low_Ambient_Humidity,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 7, 50, 0),
                TotalPages = 50,
                Status = DeviceStatus.Ready,
                SysUpTime = 715
            };

            // alertThird is ID1 two days later at 9:50, and it opens ID1's second time bucket.
            UnmergedAlertModel alertThird = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._020_Device_Out_Of_Memory,
                CodeDecoded = DecodedAlert.Remove_Job,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 25, 9, 50, 0),
                TotalPages = 50,
                Status = DeviceStatus.OffLine,
                SysUpTime = 715
            };

            // Despite its name this reading belongs to ID2. It has the same timestamp as
            // alertThird, which shows that equal times on different devices stay in separate
            // device groups.
            UnmergedAlertModel alertSecondDay = new UnmergedAlertModel
            {
                DeviceId = "ID2",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x44D_Output_bin_is_full,
                CodeDecoded = DecodedAlert.Remove_Job_Box_Required,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 25, 9, 50, 0),
                TotalPages = 50,
                Status = DeviceStatus.Processing,
                SysUpTime = 715
            };

            // The input is already in device and then time order, so this test confirms grouping
            // but not how out-of-order input is arranged.
            var input = new List<UnmergedAlertModel> { alertEarly, alertSecondSameDay, alertThird, alertSecondDay };
            
            var result = MaintenanceHelper.GroupByDeviceAndTime(input).ToList();

            ClassicAssert.AreEqual(result.Count, 2);

            // Device groups are read by position, so ID1 is expected first. For this input that
            // order matches both first appearance and ascending ID.
            var device1 = result[0];
            var device2 = result[1];

            ClassicAssert.AreEqual(device1.DeviceID, "ID1");
            ClassicAssert.AreEqual(device2.DeviceID, "ID2");

            ClassicAssert.AreEqual(device1.AlertGrouping.Count, 2); // Should be 2: 7:50 and 9:50 alerts
            ClassicAssert.AreEqual(device2.AlertGrouping.Count, 1); // Should be 1: 9:50 alert

            // Within ID1 the buckets are expected earliest first: the 23rd at 7:50, then the 25th
            // at 9:50.
            var first = device1.AlertGrouping[0];
            var second = device1.AlertGrouping[1];

            ClassicAssert.AreEqual(first.ReceiveTime, new DateTime(2010, 1, 23, 7, 50, 0));
            ClassicAssert.AreEqual(second.ReceiveTime, new DateTime(2010, 1, 25, 9, 50, 0));

            // The 7:50 bucket holds both same-timestamp readings, so a bucket collects all of a
            // device's alerts for that time rather than one per reading.
            ClassicAssert.AreEqual(first.Alerts.Count, 2);
        }

        /// <summary>
        /// An open Change_Paper period for ID1 is carried through three ID1 polls. The code is
        /// present at 7:00 and 8:00 and missing at 9:00, so the period must close at 9:00.
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void UpdateFinishedUsing_MergesFinishedAlertCorrectly()
        {
            // At 7:00, ID1 reports Change_Paper together with Dev00000007. The up-time of 715 and
            // the Powering_On status differ from the open period's detection values, and the
            // asserts below require those detection values to stay unchanged.
            UnmergedAlertModel alertEarly1 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._03_ADF_Cover_Open,
                CodeDecoded = DecodedAlert.Change_Paper,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 7, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 715
            };

            // Dev00000007 is a different code from the open period's, so it plays no part in the
            // Change_Paper period.
            UnmergedAlertModel alertEarly2 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x325_Printer_door_is_open,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 7, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 715
            };

            // 8:00 is the last ID1 poll that still holds Change_Paper.
            UnmergedAlertModel alertSecondToEnd = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._020_Device_Out_Of_Memory,
                CodeDecoded = DecodedAlert.Change_Paper,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 8, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 775
            };

            // This 8:00 reading is for ID2, not ID1, so it adds no ID1 poll and cannot keep the
            // ID1 period open or close it.
            UnmergedAlertModel alertSecondToEnd2 = new UnmergedAlertModel
            {
                DeviceId = "ID2",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x44D_Output_bin_is_full,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 8, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 775
            };

            // At 9:00 neither ID1 reading carries Change_Paper. Both report 55 pages, Paused and
            // an up-time of 775, and these become the resolution values.
            UnmergedAlertModel alertEnd = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._020_Device_Out_Of_Memory,
                CodeDecoded = DecodedAlert.Load_Tray_4_With_XXXX_In_Mailbox_is_required,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 9, 0, 0),
                TotalPages = 55,
                Status = DeviceStatus.Paused,
                SysUpTime = 775
            };

            // This is the second 9:00 ID1 reading. Together with alertEnd it forms the resolving
            // poll, in which no reading is Change_Paper.
            UnmergedAlertModel alertEnd2 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x44D_Output_bin_is_full,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 9, 0, 0),
                TotalPages = 55,
                Status = DeviceStatus.Paused,
                SysUpTime = 775
            };

            // ID2's reading sits between ID1's readings in list order, so the grouping has to
            // separate devices regardless of position.
            List<UnmergedAlertModel> input = new List<UnmergedAlertModel> {
                alertEarly1, alertEarly2, alertSecondToEnd, alertSecondToEnd2, alertEnd, alertEnd2 };

            // The open period has a null Resolved, and its detection fields (6:00, up-time 400, 50
            // pages, Printing) predate every poll. Any change to them in the result could only
            // come from the helper overwriting detection data.
            ProcessedAlertModel currentFinished = new ProcessedAlertModel
            {
                Alert = DecodedAlert.Change_Paper,
                DeviceId = "ID1",
                Detected = new DateTime(2010, 1, 23, 6, 0, 0),
                Resolved = null,
                SysUpTimeWhenDetected = 400,
                TotalPagesWhenDetected = 50,
                DeviceStatusWhenDetected = DeviceStatus.Printing,
                PollingEntriesCount = 4,
                IsAdjusted = false,
                QualityRating = 0,
                Weight = 0
            };

            // Only one open period exists, for ID1 and Change_Paper, so the result is expected to
            // hold exactly that entry, updated rather than duplicated.
            List<ProcessedAlertModel> alreadyFinishedForIDandAlert = new List<ProcessedAlertModel>();

            alreadyFinishedForIDandAlert.Add(currentFinished);

            // The grouping has to exist before UpdateFinishedUsing, because that method reads
            // these same GroupedDeviceAlerts objects and, as checked below, edits them.
            List <GroupedDeviceAlerts> grouped = MaintenanceHelper.GroupByDeviceAndTime(input).ToList();

            // ToList forces the update to run here, so the grouped list is already in its edited
            // state when the loops below inspect it.
            List<ProcessedAlertModel> result = MaintenanceHelper.UpdateFinishedUsing(alreadyFinishedForIDandAlert, grouped).ToList();

            ClassicAssert.AreEqual(result.Count, 1);
            ProcessedAlertModel processedAlert = result.First();

            ClassicAssert.AreEqual("ID1", processedAlert.DeviceId);
            ClassicAssert.AreEqual(DecodedAlert.Change_Paper, processedAlert.Alert);
            ClassicAssert.AreEqual(new DateTime(2010, 1, 23, 6, 0, 0), processedAlert.Detected);
            // Resolved is the ReceiveTime of the first ID1 poll that lacks Change_Paper, which is
            // 9:00, not the last poll that still had it at 8:00.
            ClassicAssert.AreEqual(new DateTime(2010, 1, 23, 9, 0, 0), processedAlert.Resolved);
            ClassicAssert.AreEqual(400, processedAlert.SysUpTimeWhenDetected);
            ClassicAssert.AreEqual(50, processedAlert.TotalPagesWhenDetected);
            ClassicAssert.AreEqual(DeviceStatus.Printing, processedAlert.DeviceStatusWhenDetected);
            // The resolution snapshot comes from the 9:00 poll (up-time 775, 55 pages, Paused),
            // while the detection values stay at 400, 50 and Printing.
            ClassicAssert.AreEqual(775, processedAlert.SysUpTimeWhenResolved);
            ClassicAssert.AreEqual(55, processedAlert.TotalPagesWhenResolved);
            ClassicAssert.AreEqual(DeviceStatus.Paused, processedAlert.DeviceStatusWhenResolved);
            // The polling count is 4 already counted plus one for each ID1 poll at 7:00, 8:00 and
            // 9:00, which gives 7, so the poll that resolves the period is counted too.
            ClassicAssert.AreEqual(7, processedAlert.PollingEntriesCount);

            // After the update no poll of any device may still hold Change_Paper. Readings folded
            // into an open period are taken out of the grouping; if they stayed,
            // ShrinkGroupedAlerts, which builds periods from whatever the grouping holds, would
            // start a second Change_Paper period from them.
            foreach (GroupedDeviceAlerts d in grouped)
            {
                foreach (GroupingByTime t in d.AlertGrouping)
                {
                    foreach (UnmergedAlertModel x in t.Alerts)
                    {
                        ClassicAssert.AreNotEqual(x.CodeDecoded, DecodedAlert.Change_Paper);
                    }
                }
            }
        }

        /// <summary>
        /// The readings match the previous test except that Change_Paper is present at 7:00, 8:00
        /// and 9:00, so the open period must stay open.
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void UpdateFinishedUsing_CleansUnfinishedFromGroupAndUpdatesPollingCount()
        {
            // This Change_Paper reading at 7:00 matches the open period and is absorbed into it.
            UnmergedAlertModel alertEarly1 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._03_ADF_Cover_Open,
                CodeDecoded = DecodedAlert.Change_Paper,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 7, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 715
            };

            UnmergedAlertModel alertEarly2 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x325_Printer_door_is_open,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 7, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 715
            };

            UnmergedAlertModel alertSecondToEnd = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._020_Device_Out_Of_Memory,
                CodeDecoded = DecodedAlert.Change_Paper,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 8, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 775
            };

            // This reading is ID2's 8:00 poll, which is not counted toward the ID1 period.
            UnmergedAlertModel alertSecondToEnd2 = new UnmergedAlertModel
            {
                DeviceId = "ID2",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x44D_Output_bin_is_full,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 8, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 775
            };

            // Unlike the previous test, the 9:00 ID1 poll still reports Change_Paper, so no poll
            // shows the code gone and nothing can resolve the period.
            UnmergedAlertModel alertEnd = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._020_Device_Out_Of_Memory,
                CodeDecoded = DecodedAlert.Change_Paper,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 9, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 775
            };

            UnmergedAlertModel alertEnd2 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x44D_Output_bin_is_full,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 9, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 775
            };

            // The list order is the same as in the previous test, and the readings differ only in
            // the 9:00 poll.
            List<UnmergedAlertModel> input = new List<UnmergedAlertModel> {
                alertEarly1, alertEarly2, alertSecondToEnd, alertSecondToEnd2, alertEnd, alertEnd2 };

            // The starting count is 1 here, so the increment is easy to read off: three ID1 polls
            // raise it to 4.
            ProcessedAlertModel currentFinished = new ProcessedAlertModel
            {
                Alert = DecodedAlert.Change_Paper,
                DeviceId = "ID1",
                Detected = new DateTime(2010, 1, 23, 6, 0, 0),
                Resolved = null,
                SysUpTimeWhenDetected = 400,
                TotalPagesWhenDetected = 50,
                DeviceStatusWhenDetected = DeviceStatus.Printing,
                PollingEntriesCount = 1,
                IsAdjusted = false,
                QualityRating = 0,
                Weight = 0
            };

            List<ProcessedAlertModel> alreadyFinishedForIDandAlert = new List<ProcessedAlertModel>();

            alreadyFinishedForIDandAlert.Add(currentFinished);

            List<GroupedDeviceAlerts> grouped = MaintenanceHelper.GroupByDeviceAndTime(input).ToList();

            // The result still has one entry: the open period is updated instead of a new one
            // being added, even though it stays unresolved.
            List<ProcessedAlertModel> result = MaintenanceHelper.UpdateFinishedUsing(alreadyFinishedForIDandAlert, grouped).ToList();

            ClassicAssert.AreEqual(result.Count, 1);
            ProcessedAlertModel processedAlert = result.First();

            ClassicAssert.AreEqual("ID1", processedAlert.DeviceId);
            ClassicAssert.AreEqual(DecodedAlert.Change_Paper, processedAlert.Alert);
            ClassicAssert.AreEqual(new DateTime(2010, 1, 23, 6, 0, 0), processedAlert.Detected);
            // An unresolved period keeps Resolved and all three resolution snapshot fields null. A
            // partial fill would mean a code that is still present was treated as gone.
            ClassicAssert.AreEqual(null, processedAlert.Resolved);
            ClassicAssert.AreEqual(400, processedAlert.SysUpTimeWhenDetected);
            ClassicAssert.AreEqual(50, processedAlert.TotalPagesWhenDetected);
            ClassicAssert.AreEqual(DeviceStatus.Printing, processedAlert.DeviceStatusWhenDetected);
            ClassicAssert.AreEqual(null, processedAlert.SysUpTimeWhenResolved);
            ClassicAssert.AreEqual(null, processedAlert.TotalPagesWhenResolved);
            ClassicAssert.AreEqual(null, processedAlert.DeviceStatusWhenResolved);
            // 4 is 1 plus the ID1 polls at 7:00, 8:00 and 9:00. ID2's 8:00 poll is not counted.
            ClassicAssert.AreEqual(4, processedAlert.PollingEntriesCount);

            // Matching readings are removed even though the period stays open, so this clean-up
            // does not depend on the period being resolved.
            foreach (GroupedDeviceAlerts d in grouped)
            {
                foreach (GroupingByTime t in d.AlertGrouping)
                {
                    foreach (UnmergedAlertModel x in t.Alerts)
                    {
                        ClassicAssert.AreNotEqual(x.CodeDecoded, DecodedAlert.Change_Paper);
                    }
                }
            }
        }

        /// <summary>
        /// No open periods are passed here, so ShrinkGroupedAlerts works from the grouping alone.
        /// Change_Paper is present in every ID1 poll and must collapse into one unresolved period.
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void ShrinkGroupedAlerts_CombinesAlertsCorrectly()
        {
            // The first ID1 poll at 7:00 provides the 50 pages and up-time 715 that the merged
            // period must keep as its detection values.
            UnmergedAlertModel alertEarly1 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._03_ADF_Cover_Open,
                CodeDecoded = DecodedAlert.Change_Paper,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 7, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Printing,
                SysUpTime = 715
            };

            UnmergedAlertModel alertEarly2 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x325_Printer_door_is_open,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 7, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Printing,
                SysUpTime = 715
            };

            // Later Change_Paper readings move pages to 55 and change the status, and the asserts
            // below require the detection snapshot to ignore these.
            UnmergedAlertModel alertSecondToEnd = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._020_Device_Out_Of_Memory,
                CodeDecoded = DecodedAlert.Change_Paper,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 8, 0, 0),
                TotalPages = 55,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 775
            };

            // This reading shares 8:00 with alertSecondToEnd, so both fall into ID1's second
            // bucket.
            UnmergedAlertModel alertSecondToEnd2 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._020_Device_Out_Of_Memory,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 8, 0, 0),
                TotalPages = 55,
                Status = DeviceStatus.Printing,
                SysUpTime = 775
            };

            // ID2 reports at 8:30, a time that no ID1 poll has, which adds a separate bucket under
            // ID2 only.
            UnmergedAlertModel alertOtherDevice = new UnmergedAlertModel
            {
                DeviceId = "ID2",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x44D_Output_bin_is_full,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 8, 30, 0),
                TotalPages = 55,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 775
            };

            // Change_Paper is still present in the final ID1 poll at 9:00, so no poll shows it
            // gone and the period stays open.
            UnmergedAlertModel alertEnd = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._020_Device_Out_Of_Memory,
                CodeDecoded = DecodedAlert.Change_Paper,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 9, 0, 0),
                TotalPages = 60,
                Status = DeviceStatus.Printing,
                SysUpTime = 775
            };

            UnmergedAlertModel alertEnd2 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x44D_Output_bin_is_full,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 9, 0, 0),
                TotalPages = 60,
                Status = DeviceStatus.Printing,
                SysUpTime = 775
            };

            // alertOtherDevice sits between ID1's 8:00 and 9:00 readings in the list.
            List<UnmergedAlertModel> input = new List<UnmergedAlertModel> {
                alertEarly1, alertEarly2, alertSecondToEnd, alertSecondToEnd2, alertOtherDevice, alertEnd, alertEnd2 };

            // This is a fresh grouping with no UpdateFinishedUsing step, so every Change_Paper
            // reading is still in it.
            List<GroupedDeviceAlerts> grouped = MaintenanceHelper.GroupByDeviceAndTime(input).ToList();

            List<ProcessedAlertModel> result = MaintenanceHelper.ShrinkGroupedAlerts(grouped).ToList();

            // There is only one result. The three Change_Paper readings merge into a single
            // period, and the test expects the Dev00000007 readings of both devices to produce no
            // entry.
            ClassicAssert.AreEqual(result.Count, 1);
            ProcessedAlertModel processedAlert = result.First();

            ClassicAssert.AreEqual("ID1", processedAlert.DeviceId);
            ClassicAssert.AreEqual(DecodedAlert.Change_Paper, processedAlert.Alert);
            // Detection values come from the earliest reading: 7:00, 50 pages and up-time 715.
            ClassicAssert.AreEqual(new DateTime(2010, 1, 23, 7, 0, 0), processedAlert.Detected);
            ClassicAssert.AreEqual(null, processedAlert.Resolved);
            ClassicAssert.AreEqual(50, processedAlert.TotalPagesWhenDetected);
            ClassicAssert.AreEqual(null, processedAlert.TotalPagesWhenResolved);
            ClassicAssert.AreEqual(715, processedAlert.SysUpTimeWhenDetected);
            ClassicAssert.AreEqual(null, processedAlert.SysUpTimeWhenResolved);
            // 3 is one for each ID1 poll that holds the code, at 7:00, 8:00 and 9:00.
            ClassicAssert.AreEqual(3, processedAlert.PollingEntriesCount);
        }

        /// <summary>
        /// Change_Paper appears, vanishes at 9:00 and reappears at 10:00, so it must yield two
        /// separate ID1 periods: the first closed and the second open.
        /// </summary>
        [Test]
        [OBROVIKTestCaseId("OBROVIK-975_21")]
        [OBROVIKTestCaseId("OBROVIK-975_22")]
        [OBROVIKTestCaseId("OBROVIK-975_24")]
        public void ShrinkGroupedAlerts_DistinguishSeparateAlertCorrectly()
        {
            // These values form the first period's detection snapshot: 7:00, 50 pages and up-time
            // 715.
            UnmergedAlertModel alertEarly1 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._03_ADF_Cover_Open,
                CodeDecoded = DecodedAlert.Change_Paper,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 7, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Printing,
                SysUpTime = 715
            };

            UnmergedAlertModel alertEarly2 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x325_Printer_door_is_open,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 7, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Printing,
                SysUpTime = 715
            };

            UnmergedAlertModel alertSecondToEnd = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._020_Device_Out_Of_Memory,
                CodeDecoded = DecodedAlert.Change_Paper,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 8, 0, 0),
                TotalPages = 55,
                Status = DeviceStatus.Printing,
                SysUpTime = 775
            };

            UnmergedAlertModel alertSecondToEnd2 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x44D_Output_bin_is_full,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 8, 0, 0),
                TotalPages = 55,
                Status = DeviceStatus.Printing,
                SysUpTime = 775
            };

            // ID2 at 8:00 shares its timestamp with ID1's second poll but is grouped under its own
            // device.
            UnmergedAlertModel alertOtherDevice = new UnmergedAlertModel
            {
                DeviceId = "ID2",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x44D_Output_bin_is_full,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 8, 0, 0),
                TotalPages = 55,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 775
            };

            // The 9:00 ID1 poll carries only Dev00000007. Change_Paper's absence there closes the
            // first period with this poll's 60 pages and up-time 815.
            UnmergedAlertModel alertEnd = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x44D_Output_bin_is_full,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 9, 0, 0),
                TotalPages = 60,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 815
            };

            // Change_Paper returns at 10:00 with 70 pages and up-time 975. The earlier period is
            // already closed, so this reading starts a new period instead of reopening it.
            UnmergedAlertModel alertAfterEnd1 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._020_Device_Out_Of_Memory,
                CodeDecoded = DecodedAlert.Change_Paper,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 10, 0, 0),
                TotalPages = 70,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 975
            };

            UnmergedAlertModel alertAfterEnd2 = new UnmergedAlertModel
            {
                DeviceId = "ID1",
                SeverityLevel = AlertSeverityLevel.Required_Attempt,
                TrainingLevel = AlertTrainingLevel.Required_Record,
                Group = AlertGroup.ERA_Sensor_Status,
                GroupIndex = 1,
                Location = 1,
                Code = AlertCode._0x44D_Output_bin_is_full,
                CodeDecoded = DecodedAlert.Dev00000007,
                Description = "",
                ReceiveTime = new DateTime(2010, 1, 23, 10, 0, 0),
                TotalPages = 70,
                Status = DeviceStatus.Powering_On,
                SysUpTime = 975
            };

            // The readings are listed in time order, with ID2's single reading placed among ID1's
            // polls.
            List<UnmergedAlertModel> input = new List<UnmergedAlertModel> {
                alertEarly1, alertEarly2, alertSecondToEnd, alertSecondToEnd2, alertOtherDevice, alertEnd,
                alertAfterEnd1, alertAfterEnd2 };

            List<GroupedDeviceAlerts> grouped = MaintenanceHelper.GroupByDeviceAndTime(input).ToList();

            List<ProcessedAlertModel> result = MaintenanceHelper.ShrinkGroupedAlerts(grouped).ToList();

            // Both results are Change_Paper periods, and once again the Dev00000007 readings
            // produce no entry.
            ClassicAssert.AreEqual(result.Count, 2);
            ProcessedAlertModel firstProcessedAlert = result.First();

            ClassicAssert.AreEqual("ID1", firstProcessedAlert.DeviceId);
            ClassicAssert.AreEqual(DecodedAlert.Change_Paper, firstProcessedAlert.Alert);
            ClassicAssert.AreEqual(new DateTime(2010, 1, 23, 7, 0, 0), firstProcessedAlert.Detected);
            // The first period closes at the 9:00 poll where Change_Paper was missing and takes
            // that poll's 60 pages and up-time 815.
            ClassicAssert.AreEqual(new DateTime(2010, 1, 23, 9, 0, 0), firstProcessedAlert.Resolved);
            ClassicAssert.AreEqual(50, firstProcessedAlert.TotalPagesWhenDetected);
            ClassicAssert.AreEqual(60, firstProcessedAlert.TotalPagesWhenResolved);
            ClassicAssert.AreEqual(715, firstProcessedAlert.SysUpTimeWhenDetected);
            ClassicAssert.AreEqual(815, firstProcessedAlert.SysUpTimeWhenResolved);
            // 3 counts the 7:00 and 8:00 polls that hold the code plus the 9:00 poll that closed
            // it, the same counting rule the UpdateFinishedUsing test shows.
            ClassicAssert.AreEqual(3, firstProcessedAlert.PollingEntriesCount);

            // Results are read by position, so they are expected in detection order: the 7:00
            // period first and the 10:00 period last.
            ProcessedAlertModel lastProcessedAlert = result.Last();

            ClassicAssert.AreEqual("ID1", lastProcessedAlert.DeviceId);
            ClassicAssert.AreEqual(DecodedAlert.Change_Paper, lastProcessedAlert.Alert);
            ClassicAssert.AreEqual(new DateTime(2010, 1, 23, 10, 0, 0), lastProcessedAlert.Detected);
            ClassicAssert.AreEqual(null, lastProcessedAlert.Resolved);
            ClassicAssert.AreEqual(70, lastProcessedAlert.TotalPagesWhenDetected);
            ClassicAssert.AreEqual(null, lastProcessedAlert.TotalPagesWhenResolved);
            ClassicAssert.AreEqual(975, lastProcessedAlert.SysUpTimeWhenDetected);
            ClassicAssert.AreEqual(null, lastProcessedAlert.SysUpTimeWhenResolved);
            // A period seen in only one poll has a count of 1 and no resolution values.
            ClassicAssert.AreEqual(1, lastProcessedAlert.PollingEntriesCount);
        }

        /// <summary>
        /// A poll holding only an open period's code is emptied by UpdateFinishedUsing; it must not
        /// close a new period of the same device, nor throw.
        /// </summary>
        [Test]
        public void PackUsing_PollEmptiedByOpenPeriodDoesNotCloseNewPeriod()
        {
            // This local factory sets only device, code, time and the snapshot fields. Every
            // reading has 50 pages, Printing and up-time 715, so only the code and the hour vary.
            UnmergedAlertModel Reading(DecodedAlert code, int hour) => new UnmergedAlertModel
            {
                DeviceId = "ID1",
                CodeDecoded = code,
                ReceiveTime = new DateTime(2010, 1, 23, hour, 0, 0),
                TotalPages = 50,
                Status = DeviceStatus.Printing,
                SysUpTime = 715
            };
            // At 7:00, ID1 reports Change_Paper and Remove_Job; at 8:00 it reports only
            // Change_Paper. Once Change_Paper is folded into the open period, the 8:00 poll holds
            // nothing.
            var input = new List<UnmergedAlertModel>
            {
                Reading(DecodedAlert.Change_Paper, 7), Reading(DecodedAlert.Remove_Job, 7), Reading(DecodedAlert.Change_Paper, 8)
            };
            // This open Change_Paper period for ID1 dates from 6:00 and absorbs both Change_Paper
            // readings, so neither becomes a new alert.
            var open = new List<ProcessedAlertModel>
            {
                new ProcessedAlertModel { Alert = DecodedAlert.Change_Paper, DeviceId = "ID1", Detected = new DateTime(2010, 1, 23, 6, 0, 0), PollingEntriesCount = 1 }
            };

            // The grouping is materialized with ToList before PackUsing is called on it together
            // with the open periods.
            var packed = MaintenanceHelper.GroupByDeviceAndTime(input).ToList().PackUsing(open);

            // Only Remove_Job is new; the Change_Paper readings go to the open period instead of
            // NewAlerts.
            ClassicAssert.AreEqual(1, packed.NewAlerts.Count());
            ClassicAssert.AreEqual(DecodedAlert.Remove_Job, packed.NewAlerts.First().Alert);
            // Remove_Job is missing from the 8:00 poll only because that poll was emptied, so
            // Resolved must stay null. If the empty poll counted as an absence, Remove_Job would
            // close at 8:00.
            ClassicAssert.AreEqual(null, packed.NewAlerts.First().Resolved);
        }
    }
}
