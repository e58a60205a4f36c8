/*
 * Declares data-only types with no behaviour. ExportJobModel pairs each of its properties with its
 * own LocalizationKey string. The other two types are DataContract types that hold an entry limit,
 * serialized under the shared name "maxEntries". ExportJobParameters also carries a user language,
 * while ExportJobRequest carries the limit alone.
 */
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Jobs.Enum;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.Jobs.Export
{
    /// <summary>
    /// Every property here is paired with its own label key. StartTime and EndTime are already held
    /// as text, so this class does no date parsing or formatting of its own.
    /// </summary>
    public class ExportJobModel
    {
        [LocalizationKey("str_lbl_job_property_number")]
        public int JobNumber { get; set; }

        [LocalizationKey("str_lbl_job_property_status")]
        public JobStatusType Status { get; set; }

        [LocalizationKey("str_lbl_job_property_type")]
        public JobKindType JobType { get; set; }

        [LocalizationKey("str_lbl_job_property_name")]
        public string JobName { get; set; }
        
        [LocalizationKey("str_lbl_job_property_username")]
        public string Username { get; set; }

        [LocalizationKey("str_lbl_job_property_account_name")]
        public string AccountName { get; set; }

        [LocalizationKey("str_lbl_job_property_start_time")]
        public string StartTime { get; set; }

        [LocalizationKey("str_lbl_job_property_end_time")]
        public string EndTime { get; set; }

        [LocalizationKey("str_lbl_job_property_original_pages")]
        public int OriginalPages { get; set; }

        /// <summary>
        /// PrintedPages, Copies, NumberOfCompletedCopies and PortNumber are nullable, so null marks
        /// a value that is absent, distinct from a count of 0. OriginalPages and JobNumber cannot
        /// be null and default to 0.
        /// </summary>
        [LocalizationKey("str_lbl_job_property_printed_pages")]
        public int? PrintedPages { get; set; }

        [LocalizationKey("str_lbl_job_property_sender_information")]
        public string SenderInformation { get; set; }

        [LocalizationKey("str_lbl_job_property_color_mode")]
        public ColorMode ColorMode { get; set; }

        [LocalizationKey("str_lbl_job_property_copies")]
        public int? Copies { get; set; }

        [LocalizationKey("str_lbl_job_property_completed_copies")]
        public int? NumberOfCompletedCopies { get; set; }

        [LocalizationKey("str_lbl_job_property_destination_type")]
        public AddressType DestinationType { get; set; }

        [LocalizationKey("str_lbl_job_property_destination_address")]
        public string DestinationAddress { get; set; }

        [LocalizationKey("str_lbl_job_property_port")]
        public int? PortNumber { get; set; }

        [LocalizationKey("str_lbl_job_property_destination_status")]
        public JobDestinationStatus DestinationStatus { get; set; }
    }
	
	/// <summary>
	/// Marked DataContract, so only the DataMember properties are serialized, under the camel-case
	/// names given. An unset MaxEntries stays 0 and an unset UserLanguage stays null.
	/// </summary>
	[DataContract]
    public class ExportJobParameters
    {
        [DataMember(Name = "maxEntries")] public int MaxEntries { get; set; }
        [DataMember(Name = "userLanguage")] public string UserLanguage { get; set; }
    }
    
	[DataContract]
    public class ExportJobRequest
    {
         [DataMember(Name = "maxEntries")] public int MaxEntries { get; set; }
    }
}
