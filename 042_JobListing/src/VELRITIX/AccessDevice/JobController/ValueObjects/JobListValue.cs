using System.Collections.Generic;

namespace VELRITIX.AccessDevice.JobController.ValueObjects
{
  /// <summary>Class JobListValue.</summary>
  public class JobListValue
  {
    /// <summary>
    /// Jobs are looked up by Number, not by list position or Index.
    /// </summary>
    private List<JobViewValue> _jobs;

    /// <summary>Initializes a new instance of the JobListValue class.</summary>
    public JobListValue()
    {
      this._jobs = new List<JobViewValue>();
    }

    /// <summary>Initializes a new instance of the JobListValue class.</summary>
    /// <param name="jobs">The jobs.</param>
    public JobListValue(List<JobViewValue> jobs)
    {
      // Keeps the caller's list rather than copying it, so changes through either reference are
      // seen by both; a null list makes AddJob and the lookups throw.
      this._jobs = jobs;
    }

    /// <summary>Gets or sets the jobs.</summary>
    /// <value>The jobs.</value>
    public List<JobViewValue> Jobs
    {
      get
      {
        return this._jobs;
      }
      set
      {
        this._jobs = value;
      }
    }

    /// <summary>Adds the job.</summary>
    /// <param name="job">The job.</param>
    public void AddJob(JobViewValue job)
    {
      this._jobs.Add(job);
    }

    /// <summary>Gets the job.</summary>
    /// <param name="jobNumber">The job number.</param>
    /// <returns>JobViewValue.</returns>
    public JobViewValue GetJob(int jobNumber)
    {
      return this.FindJobByNumber(jobNumber);
    }

    /// <summary>Gets the job.</summary>
    /// <param name="job">The job.</param>
    /// <returns>JobViewValue.</returns>
    public JobViewValue GetJob(JobViewValue job)
    {
      return this.FindJobByNumber(job.Number);
    }

    /// <summary>Removes the job.</summary>
    /// <param name="removedJobNumber">The removed job number.</param>
    public void RemoveJob(int removedJobNumber)
    {
      JobViewValue job = this.FindJobByNumber(removedJobNumber);
      if (job != null)
        this._jobs.Remove(job);
    }

    /// <summary>Removes the job.</summary>
    /// <param name="removedJob">The removed job.</param>
    public void RemoveJob(JobViewValue removedJob)
    {
      // Removes the stored entry with the same Number, which may be a different object from
      // removedJob.
      JobViewValue job = this.FindJobByNumber(removedJob.Number);
      if (job != null)
        this._jobs.Remove(job);
    }

    /// <summary>Finds the job by number.</summary>
    /// <param name="jobNumber">The job number.</param>
    /// <returns>JobViewValue.</returns>
    private JobViewValue FindJobByNumber(int jobNumber)
    {
      JobViewValue jobViewValue = (JobViewValue) null;
      // Linear scan returning the first match; with duplicate numbers only the first is found or
      // removed, and no match returns null.
      foreach (JobViewValue job in this._jobs)
      {
        if (job.Number == jobNumber)
        {
          jobViewValue = job;
          break;
        }
      }
      return jobViewValue;
    }
  }
}
