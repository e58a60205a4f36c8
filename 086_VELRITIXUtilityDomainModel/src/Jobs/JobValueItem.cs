/*
 * Carries one job's values as a flat record that ASP.NET Core binds from posted form fields and
 * that a DataContract serializer reads and writes. Each property uses the same key for both, so a
 * form post and a serialized payload share field names. Codes such as status, type, color mode and
 * box type travel as plain ints rather than enums. Times appear both as DateTime values and as
 * separate strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc;

namespace VELRITIX.Utility.DomainModel.Jobs
{
    [DataContract(Name = "jobValueItem")]
    public class JobValueItem
    {
        [FromForm(Name = "number")] [DataMember(Name = "number")]
        public int Number { get; set; }

        [FromForm(Name = "index")] [DataMember(Name = "index")]
        public int Index { get; set; }

        [FromForm(Name = "status")] [DataMember(Name = "status")]
        public int Status { get; set; }

        [FromForm(Name = "type")] [DataMember(Name = "type")]
        public int Type { get; set; }

        [FromForm(Name = "accountName")] [DataMember(Name = "accountName")]
        public string AccountName { get; set; }

        [FromForm(Name = "userName")] [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so a missing startTime field leaves DateTime.MinValue rather than
        /// null; the same holds for EndTime and ScheduledTime. The separate StartTimeString and
        /// EndTimeString properties are plain auto-properties and are not derived from these
        /// values.
        /// </summary>
        [FromForm(Name = "startTime")] [DataMember(Name = "startTime")]
        public DateTime StartTime { get; set; }

        [FromForm(Name = "endTime")] [DataMember(Name = "endTime")]
        public DateTime EndTime { get; set; }

        [FromForm(Name = "totalPages")] [DataMember(Name = "totalPages")]
        public int TotalPages { get; set; }

        [FromForm(Name = "colorMode")] [DataMember(Name = "colorMode")]
        public int ColorMode { get; set; }

        [FromForm(Name = "completedPages")] [DataMember(Name = "completedPages")]
        public int CompletedPages { get; set; }

        [FromForm(Name = "copies")] [DataMember(Name = "copies")]
        public int Copies { get; set; }

        [FromForm(Name = "completedCopies")] [DataMember(Name = "completedCopies")]
        public int CompletedCopies { get; set; }

        [FromForm(Name = "senderInfo")] [DataMember(Name = "senderInfo")]
        public string SenderInfo { get; set; }

        [FromForm(Name = "startTimeString")] [DataMember(Name = "startTimeString")]
        public string StartTimeString { get; set; }

        [FromForm(Name = "endTimeString")] [DataMember(Name = "endTimeString")]
        public string EndTimeString { get; set; }

        [FromForm(Name = "boxType")] [DataMember(Name = "boxType")]
        public int BoxType { get; set; }

        [FromForm(Name = "scheduledTime")] [DataMember(Name = "scheduledTime")]
        public DateTime ScheduledTime { get; set; }

        /// <summary>
        /// DestinationsCount is stored separately from Destinations, and nothing in this class
        /// keeps it equal to the list's length.
        /// </summary>
        [FromForm(Name = "destinationsCount")] [DataMember(Name = "destinationsCount")]
        public int DestinationsCount { get; set; }

        [FromForm(Name = "destinations")] [DataMember(Name = "destinations")]
        public List<DestinationValueItem> Destinations { get; set; }

        /// <summary>
        /// Serialized and bound as "cancelID", with capital ID, unlike the "cancelId" key used by
        /// JobViewValueItem, so the two types do not share this key.
        /// </summary>
        [FromForm(Name = "cancelID")] [DataMember(Name = "cancelID")]
        public int CancelID { get; set; }

        [FromForm(Name = "fileName")] [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        [FromForm(Name = "userLogin")] [DataMember(Name = "userLogin")]
        public string UserLogin { get; set; }

        [FromForm(Name = "jobType")] [DataMember(Name = "jobType")]
        public int JobType { get; set; }
    }
}
