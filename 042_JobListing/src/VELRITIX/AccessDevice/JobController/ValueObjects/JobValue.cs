/*
 * Holds the full detail of one job as mutable properties filled in by other code, plus two getters
 * that turn stored times into display text. The job number, list type and model-specific support
 * properties are fixed at construction. Dts and EndTimeDTS each prefer a stored date string,
 * reformatting it with the "g" pattern and writing it back into its field, and otherwise convert a
 * seconds-since-1970 value to local time.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.JobController.ModelHandling;

namespace VELRITIX.AccessDevice.JobController.ValueObjects
{
  public class JobValue
  {
    private readonly int _number;
    private long _startTime;
    private long _endTime;
    private string _type;
    private string _fileName;
    private string _accountName;
    private string _userName;
    private string _userLogin;
    private int _totalPages;
    private int _completedPages;
    private string _senderInfo;
    private string _startTimeString;
    private string _endTimeString;
    private string _jobStatus;
    private int _copies;
    private int _completedCopies;
    private string _colorMode;
    private string _boxType;
    private string _scheduledTime;
    private int _destinationsCount;
    private List<DestinationValue> _destinations;
    private int _cancelID;
    private JobController.JobListTypes _jobType;
    private readonly SupportProperties _supportProperties;

    /// <summary>
    /// The model name is used only here, together with the job type, to look up support properties
    /// from the shared ModelHandler; it is not stored.
    /// </summary>
    public JobValue(int number, string modelName, JobController.JobListTypes jobType)
    {
      this._number = number;
      // DestinationsCount is a separate number from the Destinations list and is not updated when
      // the list changes.
      this._destinationsCount = 0;
      this._destinations = new List<DestinationValue>();
      this._jobType = jobType;
      this._supportProperties = ModelHandler.GetModelHandler().JobGroupModelHandler.GetSupportProperties(modelName, jobType);
    }

    public int Number
    {
      get
      {
        return this._number;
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

    public string AccountName
    {
      get
      {
        return this._accountName;
      }
      set
      {
        this._accountName = value;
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

    public string UserLogin
    {
      get
      {
        return this._userLogin;
      }
      set
      {
        this._userLogin = value;
      }
    }

    public int TotalPages
    {
      get
      {
        return this._totalPages;
      }
      set
      {
        this._totalPages = value;
      }
    }

    public int CompletedPages
    {
      get
      {
        return this._completedPages;
      }
      set
      {
        this._completedPages = value;
      }
    }

    public string SenderInfo
    {
      get
      {
        return this._senderInfo;
      }
      set
      {
        this._senderInfo = value;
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

    public string EndTimeString
    {
      get
      {
        return this._endTimeString;
      }
      set
      {
        this._endTimeString = value;
      }
    }

    /// <summary>Gets the DTS.</summary>
    /// <value>The DTS.</value>
    public virtual string Dts
    {
      get
      {
        // Scheduled jobs show their scheduled time as set, even when it is null, and both start
        // time fields are ignored.
        if (this._jobType == JobController.JobListTypes.TimerStatus)
          return this._scheduledTime;
        if (this._startTimeString == null)
        {
          // A non-positive StartTime yields an empty string rather than the 1970 date.
          if (this.StartTime <= 0L)
            return "";
          DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0);
          // StartTime is read as seconds after 1970-01-01 and shifted by the local offset at the
          // current moment, not at the job's time; for example 3600 with a +02:00 offset gives
          // 1970-01-01 03:00:00 in the current culture's format.
          return dateTime.AddSeconds((double) this.StartTime).AddTicks(TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).Ticks).ToString();
        }
        // The string is parsed and written back in short date and time form, so seconds are
        // dropped and StartTimeString returns the reformatted text afterwards; a string
        // DateTime.Parse cannot read makes this getter throw, since nothing catches it here.
        this._startTimeString = string.Format("{0:g}", (object) DateTime.Parse(this._startTimeString));
        return this._startTimeString;
      }
    }

    /// <summary>Gets the job status.</summary>
    /// <value>The job status.</value>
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

    public int Copies
    {
      get
      {
        return this._copies;
      }
      set
      {
        this._copies = value;
      }
    }

    public int CompletedCopies
    {
      get
      {
        return this._completedCopies;
      }
      set
      {
        this._completedCopies = value;
      }
    }

    public string ColorMode
    {
      get
      {
        return this._colorMode;
      }
      set
      {
        this._colorMode = value;
      }
    }

    public string BoxType
    {
      get
      {
        return this._boxType;
      }
      set
      {
        this._boxType = value;
      }
    }

    public int DestinationsCount
    {
      get
      {
        return this._destinationsCount;
      }
      set
      {
        this._destinationsCount = value;
      }
    }

    public List<DestinationValue> Destinations
    {
      get
      {
        return this._destinations;
      }
      set
      {
        this._destinations = value;
      }
    }

    /// <summary>Gets or sets the end time.</summary>
    /// <value>The end time.</value>
    public long EndTime
    {
      get
      {
        return this._endTime;
      }
      set
      {
        this._endTime = value;
      }
    }

    /// <summary>Gets the end time DTS.</summary>
    /// <value>The end time DTS.</value>
    public string EndTimeDTS
    {
      get
      {
        DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0);
        // A stored end-time string takes precedence over the numeric EndTime, as in Dts.
        if (this.EndTimeString == null)
        {
          if (this._endTime <= 0L)
            return "";
          // Same conversion as Dts: seconds after 1970 plus the current local UTC offset.
          return epoch.AddSeconds((double) this._endTime).AddTicks(TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).Ticks).ToString();
        }
        DateTime dateTime;
        try
        {
          dateTime = DateTime.Parse(this._endTimeString);
        }
        catch (Exception)
        {
          // An unreadable string falls back to the epoch, which the next check turns into empty
          // text instead of an exception.
          dateTime = epoch;
        }
        // A string that parses to exactly 1970-01-01 00:00:00 is treated the same as an unreadable
        // one and cleared; otherwise it is parsed again and stored in "g" form, so later reads see
        // the shortened text.
        if (dateTime.Equals(epoch))
          this._endTimeString = "";
        else
          this._endTimeString = string.Format("{0:g}", (object) DateTime.Parse(this._endTimeString));
        return this._endTimeString;
      }
    }

    /// <summary>Gets or sets the scheduled time.</summary>
    /// <value>The scheduled time.</value>
    public string ScheduledTime
    {
      get
      {
        return this._scheduledTime;
      }
      set
      {
        this._scheduledTime = value;
      }
    }

    /// <summary>Gets or sets the cancel id.</summary>
    /// <value>The cancel id.</value>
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

    public JobController.JobListTypes JobType
    {
      get
      {
        return this._jobType;
      }
    }

    /// <summary>
    /// Fixed at construction from the model name and job type; there is no setter to refresh it.
    /// </summary>
    public SupportProperties SupportProperties
    {
      get
      {
        return this._supportProperties;
      }
    }
  }
}
