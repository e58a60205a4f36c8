/*
 * Holds one device's job-accounting state: identity, model and address details, accounting
 * settings kept as strings, and lists of per-account counters and media.
 */
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Data
{
    public class AccountingDevice
    {
        public string DeviceID;

        public string DeviceStatus;

        public string DisplayName;

        public string HostName;

        public string ModelName;

        public string BaseModelName;

        public string IPAddress;

        public string IPAddressForSorting;

        public int Manage;

        public string NumberAccounts;

        public string LimitCounterUnit;

        public string LimitCounterMax;

        public string AccountModeMain;

        public string AccountMode;

        public string ManagementType;

        public string ErrorReport;

        public string LimitReport;

        public string JobError;

        public string JobLimit;

        public string PrintPermission;

        public string CopyCounter;

        /// <summary>
        /// Starts as an empty list, so accounts can be added without a null check.
        /// </summary>
        public List<Account> AccountsCounters { get; set; } = new List<Account>();

        /// <summary>
        /// Wraps a private field that starts as an empty list. The setter stores whatever it is
        /// given, null included, so after a null assignment later reads return null.
        /// </summary>
        public List<DeviceMedia> Medias
        {
            get => _medias;
            set => _medias = value;
        }

        private List<DeviceMedia> _medias = new List<DeviceMedia>();

    }
}
