/*
 * Turns the rows of a job query, read through an IDataReader, into lists of JobValueItem objects,
 * with one method per job kind and view. The print, send and scheduled methods expect one row per
 * job and destination. They group rows by job_number in a dictionary, fill the job's own fields
 * from the first row seen for that number, and add a DestinationValueItem for each row whose
 * status column is not NULL. The store methods do no grouping and emit one item per row. Every
 * method reads the reader to its end and leaves closing it to the caller.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.Utility.DomainModel.Jobs;
using OBROVIK.DataAccess.DbController.Extensions;

namespace VELRITIX.DataAccess.Data.JobLogs.Converters
{
    /// <summary>
    /// Holds only stateless static methods; each call works on the reader it is given and shares
    /// nothing with other calls.
    /// </summary>
    public static class JobLogsConverter
    {
        /// <summary>
        /// Builds print jobs for the status view, reading index and cancel_id along with page and
        /// copy counts. Example: rows (job 7, status 1), (job 7, status NULL), (job 7, status 2)
        /// and (job 9, status NULL) give two items. Job 7 gets two destinations, and job 9 gets an
        /// empty Destinations list.
        /// </summary>
        public static List<JobValueItem> GetAllPrintJobStatus(IDataReader dataReader)
        {
            // Keyed by job_number so that later rows for the same job attach their destinations to
            // the item built from its first row.
            var jobValueItems = new Dictionary<int, JobValueItem>();
            while (dataReader.Read())
            {
                // GetOrdinal throws when the named column is absent, so the query must return
                // every column this method reads, including the destination columns, even for jobs
                // that have no destination.
                var jobNumber = dataReader.GetInt32(dataReader.GetOrdinal("job_number"));
                // Job-level columns are read only once per job number; if later rows for the same
                // job hold different values in them, those values are ignored.
                if (!jobValueItems.ContainsKey(jobNumber))
                {
                    // Job-level fields other than user and account name use the plain typed
                    // getters, so those columns must hold non-NULL values of the matching type.
                    // SenderInfo takes job_address from the first row, the same column each
                    // destination reads.
                    var jobValueItem = new JobValueItem
                    {
                        Number = jobNumber,
                        Index = dataReader.GetInt32(dataReader.GetOrdinal("index")),
                        CancelID = dataReader.GetInt32(dataReader.GetOrdinal("cancel_id")),
                        Status = dataReader.GetInt32(dataReader.GetOrdinal("job_status")),
                        JobType = dataReader.GetInt32(dataReader.GetOrdinal("job_type")),
                        FileName = dataReader.GetString(dataReader.GetOrdinal("job_name")),
                        UserName = dataReader.GetStringNullable("job_user_name"),
                        AccountName = dataReader.GetStringNullable("job_account_name"),
                        SenderInfo = dataReader.GetStringNullable("job_address"),
                        StartTime = dataReader.GetDateTime(dataReader.GetOrdinal("job_start_time")),
                        TotalPages = dataReader.GetInt32(dataReader.GetOrdinal("job_original_pages")),
                        ColorMode = dataReader.GetInt32(dataReader.GetOrdinal("job_color")),
                        CompletedPages = dataReader.GetInt32(dataReader.GetOrdinal("job_printed_pages")),
                        Copies = dataReader.GetInt32(dataReader.GetOrdinal("job_copies")),
                        CompletedCopies = dataReader.GetInt32(dataReader.GetOrdinal("job_completed_copies")),
                        Destinations = new List<DestinationValueItem>()
                    };
                    jobValueItems[jobNumber] = jobValueItem;
                }

                var jobResultIndex = dataReader.GetOrdinal("status");
                if (!dataReader.IsDBNull(jobResultIndex))
                {
                    // The dictionary lookup is needed here rather than the local built above,
                    // because on later rows for the same job that local was never assigned.
                    jobValueItems[jobNumber].Destinations.Add(new DestinationValueItem
                    {
                        JobResult = dataReader.GetInt32(dataReader.GetOrdinal("status")),
                        Type = dataReader.GetInt32(dataReader.GetOrdinal("type")),
                        Destination = dataReader.GetString(dataReader.GetOrdinal("job_address"))
                    });
                }
            }
            // The list holds one entry per distinct job number, taken from the dictionary's
            // values, so callers should not rely on its order matching the reader's row order.
            return jobValueItems.Values.ToList();
        }

        /// <summary>
        /// Uses the same grouping as the print status method, but without the page-progress and
        /// copy fields or SenderInfo. Each destination also carries job_port, which must be
        /// non-NULL whenever status is non-NULL.
        /// </summary>
        public static List<JobValueItem> GetAllSendJobStatus(IDataReader dataReader)
        {
            var jobValueItems = new Dictionary<int, JobValueItem>();
            while (dataReader.Read())
            {
                var jobNumber = dataReader.GetInt32(dataReader.GetOrdinal("job_number"));
                if (!jobValueItems.ContainsKey(jobNumber))
                {
                    var jobValueItem = new JobValueItem
                    {
                        Number = jobNumber,
                        Index = dataReader.GetInt32(dataReader.GetOrdinal("index")),
                        CancelID = dataReader.GetInt32(dataReader.GetOrdinal("cancel_id")),
                        Status = dataReader.GetInt32(dataReader.GetOrdinal("job_status")),
                        JobType = dataReader.GetInt32(dataReader.GetOrdinal("job_type")),
                        FileName = dataReader.GetString(dataReader.GetOrdinal("job_name")),
                        UserName = dataReader.GetStringNullable("job_user_name"),
                        AccountName = dataReader.GetStringNullable("job_account_name"),
                        StartTime = dataReader.GetDateTime(dataReader.GetOrdinal("job_start_time")),
                        TotalPages = dataReader.GetInt32(dataReader.GetOrdinal("job_original_pages")),
                        ColorMode = dataReader.GetInt32(dataReader.GetOrdinal("job_color")),
                        Destinations = new List<DestinationValueItem>()
                    };
                    jobValueItems[jobNumber] = jobValueItem;
                }

                // Only the status column is tested for NULL. The destination's own columns are
                // read only when that test passes, so they may be NULL on rows that carry no
                // destination.
                var jobResultIndex = dataReader.GetOrdinal("status");
                if (!dataReader.IsDBNull(jobResultIndex))
                {
                    jobValueItems[jobNumber].Destinations.Add(new DestinationValueItem
                    {
                        JobResult = dataReader.GetInt32(dataReader.GetOrdinal("status")),
                        Type = dataReader.GetInt32(dataReader.GetOrdinal("type")),
                        Destination = dataReader.GetString(dataReader.GetOrdinal("job_address")),
                        Port = dataReader.GetInt32(dataReader.GetOrdinal("job_port"))
                    });
                }
            }
            return jobValueItems.Values.ToList();
        }


        /// <summary>
        /// Store jobs are not grouped: each row becomes its own item, so two rows with the same
        /// job_number give two items. No destination columns are read, Destinations is not set
        /// here, and job_box_type is read as an integer.
        /// </summary>
        public static List<JobValueItem> GetAllStoreJobStatus(IDataReader dataReader)
        {
            // A plain list keeps the items in reader row order, unlike the dictionary-based
            // methods.
            var jobValueItems = new List<JobValueItem>();
            while (dataReader.Read())
            {
                var jobValueItem = new JobValueItem
                {
                    Number = dataReader.GetInt32(dataReader.GetOrdinal("job_number")),
                    Index = dataReader.GetInt32(dataReader.GetOrdinal("index")),
                    CancelID = dataReader.GetInt32(dataReader.GetOrdinal("cancel_id")),
                    Status = dataReader.GetInt32(dataReader.GetOrdinal("job_status")),
                    JobType = dataReader.GetInt32(dataReader.GetOrdinal("job_type")),
                    FileName = dataReader.GetString(dataReader.GetOrdinal("job_name")),
                    UserName = dataReader.GetStringNullable("job_user_name"),
                    AccountName = dataReader.GetStringNullable("job_account_name"),
                    StartTime = dataReader.GetDateTime(dataReader.GetOrdinal("job_start_time")),
                    TotalPages = dataReader.GetInt32(dataReader.GetOrdinal("job_original_pages")),
                    ColorMode = dataReader.GetInt32(dataReader.GetOrdinal("job_color")),
                    BoxType = dataReader.GetInt32(dataReader.GetOrdinal("job_box_type"))
                };

                jobValueItems.Add(jobValueItem);
            }
            return jobValueItems;
        }


        /// <summary>
        /// Scheduled jobs carry job_scheduled_time in place of a start time and read no page
        /// counts. Their destinations include a port, as in the send methods.
        /// </summary>
        public static List<JobValueItem> GetAllScheduledJobStatus(IDataReader dataReader)
        {
            var jobValueItems = new Dictionary<int, JobValueItem>();
            while (dataReader.Read())
            {
                var jobNumber = dataReader.GetInt32(dataReader.GetOrdinal("job_number"));
                if (!jobValueItems.ContainsKey(jobNumber))
                {
                    // ScheduledTime is read with GetDateTime, so every scheduled job row needs a
                    // non-NULL job_scheduled_time of a date type.
                    var jobValueItem = new JobValueItem
                    {
                        Number = jobNumber,
                        Index = dataReader.GetInt32(dataReader.GetOrdinal("index")),
                        CancelID = dataReader.GetInt32(dataReader.GetOrdinal("cancel_id")),
                        Status = dataReader.GetInt32(dataReader.GetOrdinal("job_status")),
                        JobType = dataReader.GetInt32(dataReader.GetOrdinal("job_type")),
                        FileName = dataReader.GetString(dataReader.GetOrdinal("job_name")),
                        UserName = dataReader.GetStringNullable("job_user_name"),
                        AccountName = dataReader.GetStringNullable("job_account_name"),
                        ScheduledTime = dataReader.GetDateTime(dataReader.GetOrdinal("job_scheduled_time")),
                        ColorMode = dataReader.GetInt32(dataReader.GetOrdinal("job_color")),
                        Destinations = new List<DestinationValueItem>()
                    };
                    jobValueItems[jobNumber] = jobValueItem;
                }

                var jobResultIndex = dataReader.GetOrdinal("status");
                if (!dataReader.IsDBNull(jobResultIndex))
                {
                    jobValueItems[jobNumber].Destinations.Add(new DestinationValueItem
                    {
                        JobResult = dataReader.GetInt32(dataReader.GetOrdinal("status")),
                        Type = dataReader.GetInt32(dataReader.GetOrdinal("type")),
                        Destination = dataReader.GetString(dataReader.GetOrdinal("job_address")),
                        Port = dataReader.GetInt32(dataReader.GetOrdinal("job_port"))
                    });
                }
            }
            return jobValueItems.Values.ToList();
        }

        /// <summary>
        /// Log variant of the print status method. It drops index and cancel_id, adds job_end_time
        /// and does not set SenderInfo, although destinations still read job_address.
        /// </summary>
        public static List<JobValueItem> GetAllPrintJobLog(IDataReader dataReader)
        {
            var jobValueItems = new Dictionary<int, JobValueItem>();
            while (dataReader.Read())
            {
                var jobNumber = dataReader.GetInt32(dataReader.GetOrdinal("job_number"));
                if (!jobValueItems.ContainsKey(jobNumber))
                {
                    // EndTime is read with GetDateTime like StartTime, so a job still running with
                    // no end time stored would not fit this reader; the query must supply a value
                    // for each row.
                    var jobValueItem = new JobValueItem
                    {
                        Number = jobNumber,
                        Status = dataReader.GetInt32(dataReader.GetOrdinal("job_status")),
                        JobType = dataReader.GetInt32(dataReader.GetOrdinal("job_type")),
                        FileName = dataReader.GetString(dataReader.GetOrdinal("job_name")),
                        UserName = dataReader.GetStringNullable("job_user_name"),
                        AccountName = dataReader.GetStringNullable("job_account_name"),
                        StartTime = dataReader.GetDateTime(dataReader.GetOrdinal("job_start_time")),
                        EndTime = dataReader.GetDateTime(dataReader.GetOrdinal("job_end_time")),
                        TotalPages = dataReader.GetInt32(dataReader.GetOrdinal("job_original_pages")),
                        ColorMode = dataReader.GetInt32(dataReader.GetOrdinal("job_color")),
                        CompletedPages = dataReader.GetInt32(dataReader.GetOrdinal("job_printed_pages")),
                        Copies = dataReader.GetInt32(dataReader.GetOrdinal("job_copies")),
                        CompletedCopies = dataReader.GetInt32(dataReader.GetOrdinal("job_completed_copies")),
                        Destinations = new List<DestinationValueItem>()
                    };
                    jobValueItems[jobNumber] = jobValueItem;
                }

                // Follows the same destination rule as the status methods: rows with a NULL status
                // add nothing, but the job still appears once.
                var jobResultIndex = dataReader.GetOrdinal("status");
                if (!dataReader.IsDBNull(jobResultIndex))
                {
                    jobValueItems[jobNumber].Destinations.Add(new DestinationValueItem
                    {
                        JobResult = dataReader.GetInt32(dataReader.GetOrdinal("status")),
                        Type = dataReader.GetInt32(dataReader.GetOrdinal("type")),
                        Destination = dataReader.GetString(dataReader.GetOrdinal("job_address"))
                    });
                }
            }
            return jobValueItems.Values.ToList();
        }

        /// <summary>
        /// Log variant of the send status method, adding job_end_time and dropping index and
        /// cancel_id. Destination rows need a non-NULL job_port as well.
        /// </summary>
        public static List<JobValueItem> GetAllSendJobLog(IDataReader dataReader)
        {
            var jobValueItems = new Dictionary<int, JobValueItem>();
            while (dataReader.Read())
            {
                var jobNumber = dataReader.GetInt32(dataReader.GetOrdinal("job_number"));
                if (!jobValueItems.ContainsKey(jobNumber))
                {
                    var jobValueItem = new JobValueItem
                    {
                        Number = jobNumber,
                        Status = dataReader.GetInt32(dataReader.GetOrdinal("job_status")),
                        JobType = dataReader.GetInt32(dataReader.GetOrdinal("job_type")),
                        FileName = dataReader.GetString(dataReader.GetOrdinal("job_name")),
                        UserName = dataReader.GetStringNullable("job_user_name"),
                        AccountName = dataReader.GetStringNullable("job_account_name"),
                        StartTime = dataReader.GetDateTime(dataReader.GetOrdinal("job_start_time")),
                        EndTime = dataReader.GetDateTime(dataReader.GetOrdinal("job_end_time")),
                        TotalPages = dataReader.GetInt32(dataReader.GetOrdinal("job_original_pages")),
                        ColorMode = dataReader.GetInt32(dataReader.GetOrdinal("job_color")),
                        Destinations = new List<DestinationValueItem>()
                    };
                    jobValueItems[jobNumber] = jobValueItem;
                }

                var jobResultIndex = dataReader.GetOrdinal("status");
                if (!dataReader.IsDBNull(jobResultIndex))
                {
                    jobValueItems[jobNumber].Destinations.Add(new DestinationValueItem
                    {
                        JobResult = dataReader.GetInt32(dataReader.GetOrdinal("status")),
                        Type = dataReader.GetInt32(dataReader.GetOrdinal("type")),
                        Destination = dataReader.GetString(dataReader.GetOrdinal("job_address")),
                        Port = dataReader.GetInt32(dataReader.GetOrdinal("job_port"))
                    });
                }
            }
            return jobValueItems.Values.ToList();
        }

        /// <summary>
        /// Log variant of the store status method: one item per row, with the end time added and
        /// index and cancel_id left unread.
        /// </summary>
        public static List<JobValueItem> GetAllStoreJobLog(IDataReader dataReader)
        {
            var jobValueItems = new List<JobValueItem>();
            while (dataReader.Read())
            {
                var jobValueItem = new JobValueItem
                {
                    Number = dataReader.GetInt32(dataReader.GetOrdinal("job_number")),
                    Status = dataReader.GetInt32(dataReader.GetOrdinal("job_status")),
                    JobType = dataReader.GetInt32(dataReader.GetOrdinal("job_type")),
                    FileName = dataReader.GetString(dataReader.GetOrdinal("job_name")),
                    UserName = dataReader.GetStringNullable("job_user_name"),
                    AccountName = dataReader.GetStringNullable("job_account_name"),
                    StartTime = dataReader.GetDateTime(dataReader.GetOrdinal("job_start_time")),
                    EndTime = dataReader.GetDateTime(dataReader.GetOrdinal("job_end_time")),
                    TotalPages = dataReader.GetInt32(dataReader.GetOrdinal("job_original_pages")),
                    ColorMode = dataReader.GetInt32(dataReader.GetOrdinal("job_color")),
                    BoxType = dataReader.GetInt32(dataReader.GetOrdinal("job_box_type"))
                };
                jobValueItems.Add(jobValueItem);
            }
            // An empty reader yields an empty list rather than null, as with every method here.
            return jobValueItems;
        }
    }
}
