/*
 * Holds the short summary of one job shown in a list; JobListValue finds and removes entries by
 * comparing Number. Number, Index and list type are fixed at construction, while the other fields
 * are set afterwards.
 */
using System;

namespace VELRITIX.AccessDevice.JobController.ValueObjects
{
  /// <summary>
  /// Class JobViewValue.
  /// </summary>
  public class JobViewValue
  {
    private readonly int _number;
    private readonly int _index;
    private string _jobStatus;
    private long _startTime;
    private string _startTimeString;
    private string _scheduledTime;
    private string _type;
    private string _fileName;
    private string _userName;
    private int _cancelID;
    private JobController.JobListTypes _jobType;

    /// <summary>
    /// Index is stored alongside Number but is not used by any member here.
    /// </summary>
    public JobViewValue(int number, int index, JobController.JobListTypes jobType)
    {
      this._number = number;
      this._index = index;
      this._jobType = jobType;
    }

    public int Number
    {
      get
      {
        return this._number;
      }
    }

    /// <summary>
    /// Set the scheduled time
    /// </summary>
    /// <param name="sTime">The scheduled time</param>
    internal void SetScheduledDts(string sTime)
    {
      // Only Dts reads this value, and only when the job type is TimerStatus.
      this._scheduledTime = sTime;
    }


    public int Index
    {
      get
      {
        return this._index;
      }
    }

    public JobController.JobListTypes JobType
    {
      get
      {
        return this._jobType;
      }
    }

    public long StartTime
    {
      get
      {
        return this._startTime;
      }
      set
      {
        this._startTime = value;
      }
    }

    public string StartTimeString
    {
      get
      {
        return this._startTimeString;
      }
      set
      {
        this._startTimeString = value;
      }
    }

    public string Type
    {
      get
      {
        return this._type;
      }
      set
      {
        this._type = value;
      }
    }

    public string FileName
    {
      get
      {
        return this._fileName;
      }
      set
      {
        this._fileName = value;
      }
    }

    public string UserName
    {
      get
      {
        return this._userName;
      }
      set
      {
        this._userName = value;
      }
    }

    public int CancelID
    {
      get
      {
        return this._cancelID;
      }
      set
      {
        this._cancelID = value;
      }
    }

    public string JobStatus
    {
      get
      {
        return this._jobStatus;
      }
      set
      {
        this._jobStatus = value;
      }
    }

    /// <summary>
    /// Read-only view of the same field JobStatus sets.
    /// </summary>
    public string Status
    {
      get
      {
        return this._jobStatus;
      }
    }

    public string Dts
    {
      get
      {
        if (this._jobType == JobController.JobListTypes.TimerStatus)
          return this._scheduledTime;
        // A stored start-time string is returned exactly as set, without the parsing or
        // reformatting JobValue.Dts applies.
        if (this._startTimeString != null)
          return this._startTimeString;
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0);
        // Unlike JobValue, no local offset is added and zero is not special-cased, so StartTime 0
        // gives 1970-01-01 00:00:00 and 3600 gives 01:00:00 on that day, in the current culture's
        // format.
        return dateTime.AddSeconds((double) this._startTime).ToString();
      }
    }
  }
}
