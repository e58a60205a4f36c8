/*
 * Queries and sets the device's job-list locks. Every list maps onto one of three lock keys: the
 * Print, Send and Storage status lists share the status-table key, the three log lists share the
 * log-table key, and the timer list has its own. Locking one list therefore locks every list that
 * shares its key. SetLock and ClearLock write one of two label byte arrays to that key, while
 * IsListLocked and IsAnyLocked read the key back and compare the reply with "L".
 */
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.JobController.Operators;
using System;
using System.Collections.Generic;

namespace JobListing {
    class JobListLockOperator : JobOperator {
        /// <summary>
        /// Compared against the upper-cased reply, so "l" and "L" both count as locked; any other
        /// reply, including an empty one, counts as unlocked.
        /// </summary>
        private const string LockedStatus = "L";
        private readonly byte[] lockLabel;
        private readonly byte[] unlockLabel;
        /// <summary>
        /// Must be assigned before IsListLocked runs, because Wakeup dereferences it; IsAnyLocked
        /// and SetLock do not use it.
        /// </summary>
        internal VELRITIX.AccessDevice.DeviceController.Operators.WakeupOperator DeviceWakeup;

        public JobListLockOperator(Dictionary<String, String> properties, JobController.DeviceGenerations generation) : base(properties, generation) {
            // SetLock and ClearLock differ only in which of these two label arrays they write.
            lockLabel = new System.Text.UTF8Encoding().GetBytes("lock");
            unlockLabel = new System.Text.UTF8Encoding().GetBytes("FFFFFFFFFFFFFFF");
        }

        public Boolean SetLock(JobController.JobListTypes type) {
            return SetLock(type, lockLabel);
        }

        public Boolean ClearLock(JobController.JobListTypes type) {
            return SetLock(type, unlockLabel);
        }

        /// <summary>
        /// Returns on the first locked key and skips the rest. Because lock keys are shared,
        /// PrintStatus, TimerStatus and PrintLog between them cover all three keys.
        /// </summary>
        public Boolean IsAnyLocked() {
            Boolean status = false;

            if (GetLockStatus(JobController.JobListTypes.PrintStatus).ToUpper().Equals(LockedStatus)) {
                return true;
            }
            if (GetLockStatus(JobController.JobListTypes.TimerStatus).ToUpper().Equals(LockedStatus)) {
                return true;
            }
            if (GetLockStatus(JobController.JobListTypes.PrintLog).ToUpper().Equals(LockedStatus)) {
                return true;
            }

            return status;
        }

        public Boolean IsListLocked(JobController.JobListTypes type) {
            Wakeup();
            Boolean status = false;

            if (GetLockStatus(type).ToUpper().Equals(LockedStatus)) {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Returns the raw reply read at index 1 of the list's lock key; a type outside the switch
        /// leaves the empty string, which callers treat as unlocked.
        /// </summary>
        private String GetLockStatus(JobController.JobListTypes type) {
            String command = String.Empty;

            switch (type) {
                case JobController.JobListTypes.PrintStatus:
                case JobController.JobListTypes.SendStatus:
                case JobController.JobListTypes.StorageStatus:
                    command = SendGetMessage(KM_JOB_STATUS_TABLE_LOCK, 1);
                    break;
                case JobController.JobListTypes.PrintLog:
                case JobController.JobListTypes.SendLog:
                case JobController.JobListTypes.StorageLog:
                    command = SendGetMessage(KM_JOB_LOG_TABLE_LOCK, 1);
                    break;
                case JobController.JobListTypes.TimerStatus:
                    command = SendGetMessage(KM_TIMER_JOB_LIST_LOCK, 1);
                    break;
            }

            return command;
        }

        /// <summary>
        /// Uses the same key mapping as GetLockStatus, so locking SendStatus also locks PrintStatus
        /// and StorageStatus; a type outside the switch returns false without sending anything.
        /// </summary>
        private Boolean SetLock(JobController.JobListTypes type, Byte[] setLockLabel) {
            Boolean success = false;

            switch (type) {
                case JobController.JobListTypes.PrintStatus:
                case JobController.JobListTypes.SendStatus:
                case JobController.JobListTypes.StorageStatus:
                    success = SendSetMessage(KM_JOB_STATUS_TABLE_LOCK, setLockLabel, 1, 30000);
                    break;
                case JobController.JobListTypes.PrintLog:
                case JobController.JobListTypes.SendLog:
                case JobController.JobListTypes.StorageLog:
                    success = SendSetMessage(KM_JOB_LOG_TABLE_LOCK, setLockLabel, 1, 30000);
                    break;
                case JobController.JobListTypes.TimerStatus:
                    success = SendSetMessage(KM_TIMER_JOB_LIST_LOCK, setLockLabel, 1, 30000);
                    break;
            }

            return success;
        }

        /// <summary>
        /// Translates device-layer wake failures into job-layer exceptions that carry only the
        /// original message.
        /// </summary>
        private void Wakeup() {
            try {
                this.DeviceWakeup.Wakeup();
            } catch (VELRITIX.AccessDevice.DeviceController.DeviceControllerCannotWakeUpException ex1) {
                throw new JobControllerException(ex1.Message);
            } catch (VELRITIX.AccessDevice.DeviceController.DeviceControllerTimeoutException ex1) {
                throw new JobTimeoutException(ex1.Message);
            } catch (Exception ex1) {
                throw new Exception(ex1.Message);
            }
        }

    }
}
