using System.Collections.Generic;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Operators;

namespace JobListing
{
  /// <summary>
  /// Sends job cancel requests to the device.
  /// </summary>
  internal class JobCancelOperator : JobOperator, ICancelJobs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="T:JobListing.JobCancelOperator" /> class.
    /// </summary>
    /// <param name="nameToOID">Dictionary of MIB Names and OIDs</param>
    /// <param name="deviceGeneration">Generation of the Device</param>
    public JobCancelOperator(Dictionary<string, string> nameToOID, JobController.DeviceGenerations deviceGeneration)
      : base(nameToOID, deviceGeneration)
    {
    }

    /// <summary>
    /// Cancel Jobs
    /// </summary>
    /// <param name="jobType">Type of the job.</param>
    /// <param name="cancelIds">id list which is assigned for each job</param>
    /// <returns>true if cancel request is succeeded</returns>
    public bool CancelJobs(JobController.JobListTypes jobType, List<int> cancelIds)
    {
      bool okToGo = true;

      // Every id is tried even after a failure; an empty list returns true with nothing sent.
      foreach (int id in cancelIds)
      {
        // Scheduled jobs use the reservation delete MIB, all other types the job cancel MIB; the
        // list type decides this, not the id.
        if (!CancelMode2(jobType == JobController.JobListTypes.TimerStatus, id))
        {
          if (okToGo)
            okToGo = false;
        }
      }

      return okToGo;
    }

    /// <summary>
    /// Cancel jobs
    /// </summary>
    /// <param name="scheduled">true to delete a scheduled job</param>
    /// <param name="id">cancel id of the job</param>
    /// <returns>true if the request succeeded</returns>
    private bool CancelMode2(bool scheduled, int id)
    {
      bool result;
      if (scheduled)
      {
        result = this.SendSetMessage(KM_DELETE_RESERVATION, id, 1);
      }
      else
      {
        result = this.SendSetMessage(KM_JOB_CANCEL, id, 1);
      }
      return result;
    }
  }
}
