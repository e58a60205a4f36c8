/*
 * Pairs a job id and job size with the PollingInterval details; PollingConverter builds one per
 * row from job_id, job_size and the interval columns.
 */
namespace VELRITIX.DataAccess.Data.Polling.Models
{
    public class PollingJob
    {
        private string _jobId;
        private PollingInterval _jobDetails;
        private int _jobSize;

        public string JobId
        {
            get
            {
                return _jobId;
            }
            set
            {
                _jobId = value;
            }
        }

        /// <summary>
        /// Stays null until assigned, so callers that read JobDetails members need an instance set
        /// first.
        /// </summary>
        public PollingInterval JobDetails
        {
            get
            {
                return _jobDetails;
            }
            set
            {
                _jobDetails = value;
            }
        }

        public int JobSize
        {
            get { return _jobSize; }
            set { _jobSize = value; }
        }
    }
}
