/*
 * Shared base for typed job-list operators: it holds the device connection settings, a
 * LogInformationService session and a list of JobValue records, and serves rows from that list by
 * 1-based index or by job number. Construction reads a device property that decides how Login
 * obtains a user token, builds the service, logs in once and logs out again, so later work must
 * call Login itself. LockTable and EndSession toggle a flag that reports whether an operation is
 * in progress, and EndSession also ends the login. The remaining helpers turn device enums, status
 * codes and timestamps into resource keys, labels and culture-formatted text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Exceptions;
using VELRITIX.AccessDevice.JobController.ModelHandling;
using VELRITIX.AccessDevice.JobController.ValueObjects;
using OBROVIK.Utility.Ioc;
using DATE_TIME_ENTRY = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.DATE_TIME_ENTRY;
using ModelHandler = VELRITIX.AccessDevice.JobController.ModelHandling.ModelHandler;

namespace JobListing;

internal abstract class TypedJobOperator3 : ITypedJobOperator
{
    #region Fields
    protected const int MaxJobEntries = 100;

    /// <summary>
    /// Property value that switches off the token request in Login.
    /// </summary>
    private const string NotSupported = "NotSupported";

    protected readonly AdaptorParams adaptorParams = null;

    protected readonly string modelName = null;

    protected readonly SoapParams soapParams = null;
    protected readonly JobController.JobListTypes jobListType;

    /// <summary>
    /// Only read by GetJobStatusText, where it replaces the text for the 50100 status band.
    /// </summary>
    private readonly bool _isRamDiskMode = false;

    private readonly JobModelGroupHandler _jobGroupModelHandler = null;

    /// <summary>
    /// Key looked up in the status table when a code is not found there.
    /// </summary>
    private readonly int _unknownStatusCode = -1;

    /// <summary>
    /// Set by LockTable and cleared by EndSession; CheckIsTableLocked reports it.
    /// </summary>
    private bool _setOperationState;

    /// <summary>
    /// True when the device property read in the constructor is anything other than NotSupported;
    /// then Login asks the login controller for a real token, otherwise it installs an empty
    /// USERTOKEN_ENTRY.
    /// </summary>
    private readonly bool _isSetUserNameEmpty;

    private ILoginController _loginController;

    /// <summary>
    /// Resolved from the IoC container on the first use of log, not when the type is initialised.
    /// </summary>
    private static readonly Lazy<ILogger<TypedJobOperator3>> _logger = IoC.Instance().GetLazy<ILogger<TypedJobOperator3>>();
    #endregion

    #region Properties
    /// <summary>
    /// Service whose UserToken carries the current login; null until SettingService runs, and Login
    /// throws while it is null.
    /// </summary>
    protected LogInformationService logService = null;

    private static ILogger<TypedJobOperator3> log => _logger.Value;
    #endregion
    /// <summary>
    /// Records served by GetViewJob and GetJob; created empty in the constructor, and this class
    /// only reads it.
    /// </summary>
    protected List<JobValue> jobs = null;
    public abstract int GetRecordsCount();
    public abstract int GetAvailableRecordsCount();

    #region Constructor 
    public TypedJobOperator3(AdaptorParams parms, string modelName, JobController.JobListTypes jobListType, bool isRamDiskMode)
    {
        adaptorParams = parms;
        this.modelName = modelName;
        this.jobListType = jobListType;
        _isRamDiskMode = isRamDiskMode;
        _loginController = LoginController.GetLoginController(parms, modelName, string.Empty);
        // A result other than NotSupported turns on the token path in Login.
        var result = ((IDeviceController)VELRITIX.AccessDevice.DeviceController.DeviceController.GetController(modelName, parms)).GetProperty(1053740) as RequestResult;
        _isSetUserNameEmpty = !result.StringValue.Equals(NotSupported);
        #region Attribute Corresponding Process

        soapParams = parms.AdaptorSoapParams;
        jobs = new List<JobValue>();

        _jobGroupModelHandler = ModelHandler.GetModelHandler().JobGroupModelHandler;

        // SettingService needs soapParams for the endpoint and timeout and _loginController and
        // _isSetUserNameEmpty for Login, so it must follow those assignments; the Logout after it
        // closes that first session and leaves the object logged out.
        SettingService();
        Logout();
        #endregion
    }

    /// <summary>
    /// Get job list by index
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    public JobViewValue GetViewJob(int number)
    {
        // Index is 1-based: number 1 reads jobs[0], and a number greater than the count throws
        // JobOperatorException. The view carries only the job number, position, list type and four
        // display fields.
        if (jobs.Count > number - 1)
        {
            return new JobViewValue(jobs[number - 1].Number, number, jobListType)
            {
                FileName = jobs[number - 1].FileName,
                JobStatus = jobs[number - 1].JobStatus,
                Type = jobs[number - 1].Type,
                UserName = jobs[number - 1].UserName
            };
        }

        throw new JobOperatorException("Cannot get job list.");
    }
    
    /// <summary>
    /// Linear search by job number; the first match wins, and no match throws JobOperatorException.
    /// </summary>
    public JobValue GetJob(JobViewValue viewValue)
    {
        foreach (var item in jobs)
        {
            if (item.Number == viewValue.Number)
            {
                return item;
            }
        }

        throw new JobOperatorException("Cannot get job list.");
    }

    /// <summary>
    /// Get job list by index
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    public JobValue GetJob(int number)
    {
        // Same 1-based rule as GetViewJob, but returns the stored JobValue object itself.
        if (jobs.Count > number - 1)
        {
            return jobs[number - 1];
        }

        throw new JobOperatorException("Cannot get job list.");
    }

    /// <summary>
    /// The job log for an index is the same JobValue that GetJob returns.
    /// </summary>
    JobValue ITypedJobOperator.GetJobLog(int number) => GetJob(number);

    /// <summary>
    /// Unlocking goes through EndSession, so it also logs out.
    /// </summary>
    bool ITypedJobOperator.UnlockTable() => EndSession();

    #region Hide Operation Buttons when operator performs any operations.
	/// <summary>
	/// The method for setting any operations has began.
	/// </summary>
	/// <returns></returns>
	public bool LockTable()
	{
		_setOperationState = true;
		return true;
	}

	/// <summary>
	/// The method for setting any operations has finished.
	/// </summary>
	/// <returns></returns>
	public bool EndSession()
	{
        // Logs out before clearing the flag, so ending a session also releases the device login.
        Logout();
        _setOperationState = false;
	    return true;
	}

	/// <summary>
	///     The method for getting if there is any operation is in progress.
	/// </summary>
	public bool CheckIsTableLocked()
	{
		return _setOperationState;
	}
	#endregion

	/// <summary>
	/// Reports success and changes no state.
	/// </summary>
	public bool SetInitalStateAfterLogging()
    {
        return true;
    }

    #endregion

    #region Utility Method

    #region Login and Logout Process

    /// <summary>
    /// Login to the Machine
    /// </summary>
    protected void Login()
	{
		log.LogDebug("TorlelinTypedOperator.Login(): Started");
        // Without a service there is no token to set, so the call fails with a timeout message.
        if (logService == null) 
        {
            log.LogError("TorlelinTypedOperator.Login(): service == null.");
            throw new JobOperatorException("Timeout expired.");
        }
        // The previous token is dropped first so that a failed login never leaves an old token in
        // place.
        logService.UserToken = null;
        try
        {
            if (_isSetUserNameEmpty)
            {
                // Only a Success result stores the controller's token; any other result throws,
                // and that exception is caught below and replaced with the same authentication
                // message.
                var loginResponse = _loginController.Login(true);
                if (loginResponse.ResultCode == LoginResult.LoginResultCodeType.Success)
                {
                    logService.UserToken = loginResponse.UserToken;
                }
                else
                {
                    log.LogError("TorlelinTypedOperator.Login(): loginResponse.result = {0}", loginResponse.ResultCode.ToString());
                    throw new JobOperatorException("Authentication failed. Verify the User list user name and password in Communication Settings and try again.");
                }
            }
        }
        catch (Exception ex)
        {
            // Every failure, including the controller itself throwing, clears the token again and
            // surfaces as one authentication JobOperatorException.
            logService.UserToken = null;
            log.LogError("TorlelinTypedOperator.Login(): Exeption caught:", ex);
            throw new JobOperatorException("Authentication failed. Verify the User list user name and password in Communication Settings and try again.");
        }
        finally
        {
            // When the token path is off, the try block does nothing and the service gets a fresh
            // empty USERTOKEN_ENTRY, so Logout later sees a non-null token and still calls the
            // controller.
            if (!_isSetUserNameEmpty)
            {
                logService.UserToken = new USERTOKEN_ENTRY();
            }
        }
        log.LogDebug("TorlelinTypedOperator.Login(): Finished");
    }

    #endregion

    /// <summary>
    /// Logout to the Machine
    /// </summary>
    protected void Logout()
    {
        log.LogDebug("TorlelinTypedOperator.Logout(): Started");
        // Before SettingService has run there is no session to end.
        if (logService == null)
        {
            return;
        }
        // Controller failures are swallowed so that Logout, which runs from finally blocks and
        // EndSession, does not throw; the token is cleared either way.
        try
        {
            if (logService.UserToken != null)
            {
                _loginController.Logout(logService.UserToken);
            }
        }
        catch (Exception)
        {
        }	

        logService.UserToken = null;
        log.LogDebug("TorlelinTypedOperator.Logout(): Finished");
    }

    #region Service Setting

    /// <summary>
    /// Service Setting Method
    /// </summary>
    private void SettingService()
    {
        logService = new LogInformationService();
        // Swaps the fixed local host in the service's default URL for the configured SOAP URI,
        // then applies the configured timeout before logging in.
        logService.Url = logService.Url.Replace("http://127.0.0.1:9090", soapParams.Uri);
        logService.Timeout = soapParams.SoapTimeout;

        Login();
    }

    #endregion
    #region Translate Values

    /// <summary>
    /// Maps a color mode to its resource key; modes not listed give the literal Unknown.
    /// </summary>
    public string GetColorModeKey(COLOR_MODE_TYPE colorMode)
    {
        switch (colorMode)
        {
            case COLOR_MODE_TYPE.AUTO:
                return "job_cm_auto";
            case COLOR_MODE_TYPE.AUTO_COLOR_MONO:
                return "job_cm_auto_mono";
            case COLOR_MODE_TYPE.AUTO_GRAY:
                return "job_cm_auto_gray";
            case COLOR_MODE_TYPE.MONO:
                return "job_cm_mono";
            case COLOR_MODE_TYPE.FULL:
                return "job_cm_full";
            case COLOR_MODE_TYPE.GRAY:
                return "job_cm_gray";
            case COLOR_MODE_TYPE.MIXED:
                return "job_cm_mixed";
            case COLOR_MODE_TYPE.SINGLE:
                return "job_cm_single";
            case COLOR_MODE_TYPE.TWO:
                return "job_cm_two";
            default:
                return "Unknown";
        }
    }

    /// <summary>
    /// LOST shares job_code_other with every unlisted code, and WAITING_FOR_REPORT maps to a
    /// job_status key rather than a job_code key.
    /// </summary>
    public string GetJobCodeKey(string jobCode)
    {
        switch (jobCode)
        {
            case "BUSY":
                return "job_code_busy";
            case "CANCEL":
                return "job_code_cancel";
            case "LOST":
                return "job_code_other";
            case "NG":
                return "job_code_NG";
            case "OK":
                return "job_code_ok";
            case "WAITING_FOR_REPORT":
                return "job_status_waiting_for_report";
            default:
                return "job_code_other";
        }
    }

    /// <summary>
    /// Unknown recipient options get an empty prefix.
    /// </summary>
    public string GetRecipientPrefix(string recipientOption)
    {
        switch (recipientOption)
        {
            case "TO":
                return "To:";
            case "CC":
                return "Cc:";
            case "BCC":
                return "Bcc:";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Only the two ports have names; any other kind yields an empty string.
    /// </summary>
    public string GetFaxPortName(FAX_PORT_KIND_TYPE faxlPortKind)
    {
        switch (faxlPortKind)
        {
            case FAX_PORT_KIND_TYPE.PORT_1:
                return "Port 1";
            case FAX_PORT_KIND_TYPE.PORT_2:
                return "Port 2";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// FILE_SERVER1 and FILE_SERVER2 share job_type_smb, and UNKNOWN gives the same key as any
    /// unlisted kind.
    /// </summary>
    public string GetAddressTypeKey(ADDRESS_KIND_TYPE addressType)
    {
        switch (addressType)
        {
            case ADDRESS_KIND_TYPE.EMAIL:
                return "job_type_email";
            case ADDRESS_KIND_TYPE.FAX:
                return "job_type_fax";
            case ADDRESS_KIND_TYPE.FILE_SERVER1:
                return "job_type_smb";
            case ADDRESS_KIND_TYPE.FOLDER_CAPTURE:
                return "job_type_capture";
            case ADDRESS_KIND_TYPE.INTERNET_FAX:
                return "job_type_internet_fax";
            case ADDRESS_KIND_TYPE.FILE_SERVER2:
                return "job_type_smb";
            case ADDRESS_KIND_TYPE.UNKNOWN:
                return "job_type_unknown";
            default:
                return "job_type_unknown";
        }
    }

    #region Protected

    /// <summary>
    /// Method of changing time format besets.
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    public string FormatDateTime(DATE_TIME_ENTRY dateTime)
    {
        // The year arrives as an offset from 1900 and the month counts from zero, so a year field
        // of 100 becomes 2000 and a month field of 0 becomes 1; day and time fields are used as
        // sent, and out-of-range values make the DateTime constructor throw
        // ArgumentOutOfRangeException.
        var date = new DateTime(
            dateTime.year + 1900,
            dateTime.month + 1,
            dateTime.day,
            dateTime.hour,
            dateTime.minute,
            dateTime.second
            );

        // The text follows the current culture of the calling thread.
        return date.ToString(CultureInfo.CurrentCulture);
    }
    #endregion

    /// <summary>
    /// Method of get job status.
    /// </summary>
    /// <param name="key"></param>
    public string GetJobStatusText(int key)
    {
        log.LogInformation("TorlelinTypedOperator.GetJobStatus(): Key = {0}", key);
        log.LogInformation("TorlelinTypedOperator.GetJobStatus(): modelName = {0}", modelName);
        log.LogInformation("TorlelinTypedOperator.GetJobStatus(): jobType = {0}", jobListType);
        log.LogInformation("TorlelinTypedOperator.GetJobStatus(): isRamDiskMode = {0}", _isRamDiskMode);
        // Status texts come from the model handler for this model and list type.
        var jobStatuses = _jobGroupModelHandler.GetJobStatuses(modelName, jobListType);
        int jobStatusCode = key;
        // Codes inside one of four hundred-wide bands share a single entry, so 20157 is looked up
        // as 20100 and 50243 as 50200; codes outside these bands are looked up as they are.
        if (key >= 20100 && key <= 20199)
        {
            jobStatusCode = 20100;
        }
        else if (key >= 50100 && key <= 50199)
        {
            jobStatusCode = 50100;
        }
        else if (key >= 50200 && key <= 50299)
        {
            jobStatusCode = 50200;
        }
        else if (key >= 60300 && key <= 60399)
        {
            jobStatusCode = 60300;
        }

        if (jobStatuses.ContainsKey(jobStatusCode))
        {
            // A device code of -1 is still answered from the table but is logged as unknown.
            if (jobStatusCode == -1)
            {
                log.LogError("TorlelinTypedOperator.GetJobStatus(): Unknown Key = {0}", key);
                log.LogError("TorlelinTypedOperator.GetJobStatus(): Unknown code = {0}", jobStatusCode);
            }
            else if (jobStatusCode == 50100 && _isRamDiskMode)
            {
                return "RAM disk error";
            }
            return jobStatuses[jobStatusCode];
        }
        else
        {
            // Unmatched codes are logged and answered with the table's entry for
            // _unknownStatusCode.
            log.LogError("TorlelinTypedOperator.GetJobStatus(): Unknown Key = {0}", key);
            log.LogError("TorlelinTypedOperator.GetJobStatus(): Unknown code = {0}", jobStatusCode);
            return jobStatuses[_unknownStatusCode];
        }
    }

    /// <summary>
    /// Maps a job kind to its resource key; both file-server kinds share job_type_smb, both
    /// internet fax kinds share job_type_internet_fax, and OTHER_FUNCTION gives the same key as an
    /// unlisted kind.
    /// </summary>
    public string GetJobTypeKey(JOB_KIND_TYPE jobType)
    {
        string type;
        switch (jobType)
        {
            case JOB_KIND_TYPE.CAPTURE:
                type = "job_type_capture";
                break;
            case JOB_KIND_TYPE.FILE_BOX:
                type = "job_type_box";
                break;
            case JOB_KIND_TYPE.COPY:
                type = "job_type_copy";
                break;
            case JOB_KIND_TYPE.COPY_BOX_DOCUMENT:
                type = "job_type_copy_box_documents";
                break;
            case JOB_KIND_TYPE.EMAIL:
                type = "job_type_email";
                break;
            case JOB_KIND_TYPE.EXTRA_MEDIA:
                type = "job_type_extra_media";
                break;
            case JOB_KIND_TYPE.FAX:
                type = "job_type_fax";
                break;
            case JOB_KIND_TYPE.FILE_SERVER1:
                type = "job_type_smb";
                break;
            case JOB_KIND_TYPE.INTERNET_FAX:
                type = "job_type_internet_fax";
                break;
            case JOB_KIND_TYPE.JOIN_BOX_DOCUMENT:
                type = "job_type_join_box_documents";
                break;
            case JOB_KIND_TYPE.MULTI_SEND:
                type = "job_type_multi_sending";
                break;
            case JOB_KIND_TYPE.PRINTER:
                type = "job_type_printer";
                break;
            case JOB_KIND_TYPE.REPORT:
                type = "job_type_report";
                break;
            case JOB_KIND_TYPE.SCANNER:
                type = "job_type_scanner";
                break;
            case JOB_KIND_TYPE.FILE_SERVER2:
                type = "job_type_smb";
                break;
            case JOB_KIND_TYPE.OTHER_FUNCTION:
                type = "job_type_unknown";
                break;
            case JOB_KIND_TYPE.INTERNET_FAX_LEADTOOLS:
                type = "job_type_internet_fax";
                break;
            case JOB_KIND_TYPE.FAX_SERVER:
                type = "job_type_fax_server";
                break;
            case JOB_KIND_TYPE.CLOUD_PRINT:
                type = "job_type_cloud_print";
                break;
            case JOB_KIND_TYPE.CLOUD_MFP:
                type = "job_type_cloud_send";
                break;
            default:
                type = "job_type_unknown";
                break;
        }

        return type;
    }

    #endregion

    #endregion
}
