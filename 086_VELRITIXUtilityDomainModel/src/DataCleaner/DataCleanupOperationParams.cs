/*
 * Carries the settings for one data cleanup run: how long logs are kept and whether the run is a
 * single operation.
 */
#region Using Directives

using OBROVIK.Utility.DomainModel.AuditLog;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

#endregion

namespace VELRITIX.Utility.DomainModel.DataCleaner
{
    [DataContract(Name = "dataCleanupOperationParams")]
    public class DataCleanupOperationParams
    {
        private LogStoragePeriod _logStoragePeriod;
       
        public DataCleanupOperationParams(LogStoragePeriod logStoragePeriod, bool isSingleOperation = true)
        {
            // Enum.IsDefined rejects an integer cast to LogStoragePeriod that matches no member,
            // e.g. (LogStoragePeriod)999, and such input falls back to ForeverStore. Only the
            // constructor runs this check; the property setter stores any value as given.
            if (Enum.IsDefined(typeof(LogStoragePeriod), logStoragePeriod))
            {
                LogStoragePeriod = logStoragePeriod;
            }
            else
            {
                LogStoragePeriod = LogStoragePeriod.ForeverStore;
            }

            IsSingleOperation = isSingleOperation;
        }

        [Required]
        [DataMember(Name = "logStoragePeriod")]
        public LogStoragePeriod LogStoragePeriod
        {
            get { return _logStoragePeriod; }
            set { _logStoragePeriod = value; }
        }

        [DataMember(Name = "isSingleOperation")]
        public bool IsSingleOperation { get; set; }
    }
}
