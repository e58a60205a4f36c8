/*
 * Provides a base job-list operator over the device's SOAP job management service. The constructor
 * builds the service client from the adaptor's SOAP settings, logs in and then straight back out,
 * so each instance starts unlocked. LockTable and UnlockTable set and clear the service's user
 * token and track that in a flag. Job lookups read the jobValues list, which this class only reads
 * and which starts empty; the record counts are left abstract. The remaining public methods map
 * device enum names and status codes to resource keys, the status codes through the per-model
 * tables of the shared JobModelGroupHandler.
 */
namespace JobListing
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement;
    using VELRITIX.AccessDevice.JobController;
    using VELRITIX.AccessDevice.JobController.Exceptions;
    using VELRITIX.AccessDevice.JobController.ModelHandling;
    using VELRITIX.AccessDevice.JobController.ValueObjects;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.Ioc;
    using DATE_TIME_ENTRY = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement.DATE_TIME_ENTRY;

    internal abstract class TypedJobOperator2 : ITypedJobOperator
    {
        protected readonly AdaptorParams adaptorParams;

        protected readonly string modelName;

        protected readonly SoapParams soapParams;

        /// <summary>
        /// Fallback key that every table returned by JobModelGroupHandler contains, used when a
        /// status code has no entry of its own.
        /// </summary>
        private readonly int unknownCode = -1;

        protected readonly JobController.JobListTypes jobListType;

        private readonly JobModelGroupHandler modelGroupHandler;

        protected JobManagementService jobService;

        /// <summary>
        /// True between LockTable and UnlockTable, that is, while this class has left a user token
        /// on the service.
        /// </summary>
        private bool bLoadedState = false;

        /// <summary>
        /// Starts empty; GetViewJob and GetJob read it, and a 1-based index maps to position index
        /// minus one.
        /// </summary>
        protected List<JobValue> jobValues;

        private static readonly Lazy<ILogger<TypedJobOperator2>> s_log_lazy = IoC.Instance().GetLazy<ILogger<TypedJobOperator2>>();

        /// <summary>
        /// Fields are set before Initialize because Initialize reads soapParams. Initialize logs in
        /// and the following Logout clears the token again, so a new instance matches bLoadedState
        /// being false until LockTable is called. Building an instance also creates the shared
        /// ModelHandler if it does not exist yet.
        /// </summary>
        public TypedJobOperator2(AdaptorParams adaptorParams, string model, JobController.JobListTypes type)
        {
            this.adaptorParams = adaptorParams;
            this.modelName = model;
            this.jobListType = type;
            this.soapParams = adaptorParams.AdaptorSoapParams;
            this.jobValues = new List<JobValue>();
            this.modelGroupHandler = ModelHandler.GetModelHandler().JobGroupModelHandler;
            this.Initialize();
            this.Logout();
        }

        public abstract int GetRecordsCount();

        public abstract int GetAvailableRecordsCount();

        /// <summary>
        /// Takes a 1-based index: with three stored jobs, index 3 reads jobValues[2] and index 4
        /// throws JobOperatorException. The view copies number, file name, status, type and user
        /// name from the stored job and carries this operator's list type.
        /// </summary>
        public virtual JobViewValue GetViewJob(int aIndex)
        {
            if (this.jobValues.Count > aIndex - 1)
            {
                return new JobViewValue(this.jobValues[aIndex - 1].Number, aIndex, this.jobListType) { FileName = this.jobValues[aIndex - 1].FileName, JobStatus = this.jobValues[aIndex - 1].JobStatus, Type = this.jobValues[aIndex - 1].Type, UserName = this.jobValues[aIndex - 1].UserName };
            }
            else
            {
                throw new JobOperatorException("Cannot get records");
            }
        }

        /// <summary>
        /// Returns the first stored job whose Number equals the view's Number, and throws
        /// JobOperatorException when none matches.
        /// </summary>
        public virtual JobValue GetJob(JobViewValue jobView)
        {
            foreach (JobValue job in this.jobValues)
            {
                if (job.Number == jobView.Number)
                {
                    return job;
                }
            }

            throw new JobOperatorException("Cannot get records");
        }

        /// <summary>
        /// Always throws here, since this operator offers no job log.
        /// </summary>
        public JobValue GetJobLog(int aIndex)
        {
            throw new JobControllerException("Invalid job type. Job logs are available for Print, Send or Storage.");
        }

        /// <summary>
        /// Login throws JobOperatorException when the service is missing; in that case the flag
        /// stays unchanged.
        /// </summary>
        public bool LockTable()
        {
            this.Login();
            this.bLoadedState = true;
            return true;
        }

        /// <summary>
        /// Logout returns quietly when there is no service, so this always clears the flag and
        /// reports true.
        /// </summary>
        public bool UnlockTable()
        {
            this.Logout();
            this.bLoadedState = false;
            return true;
        }

        public bool CheckIsTableLocked()
        {
            return this.bLoadedState;
        }

        /// <summary>
        /// Needs no state change for this operator and always reports success.
        /// </summary>
        public bool SetInitalStateAfterLogging()
        {
            return true;
        }

        /// <summary>
        /// Signs in by giving the service a newly constructed USERTOKEN_ENTRY; no service call is
        /// made here.
        /// </summary>
        protected void Login()
        {
            s_log_lazy.Value.LogDebug("TorlelinTypedOperator.Login(): Started");
            if (this.jobService == null)
            {
                s_log_lazy.Value.LogError("TorlelinTypedOperator.Login(): service == null.");
                throw new JobOperatorException("Timeout expired.");
            }

            this.jobService.UserToken = new USERTOKEN_ENTRY();

            s_log_lazy.Value.LogDebug("TorlelinTypedOperator.Login():Finished");
        }

        protected void Logout()
        {
            s_log_lazy.Value.LogDebug("TorlelinTypedOperator.Logout(): Started");

            if (this.jobService == null)
            {
                return;
            }

            this.jobService.UserToken = null;

            s_log_lazy.Value.LogDebug("TorlelinTypedOperator.Logout(): Finished");
        }

        /// <summary>
        /// Points the client at the device by swapping the default local address in its URL for the
        /// configured URI. It then applies the configured SOAP timeout and logs in.
        /// </summary>
        private void Initialize()
        {
            this.jobService = new JobManagementService();
            this.jobService.Url = jobService.Url.Replace(@"http://127.0.0.1:9090", this.soapParams.Uri);
            this.jobService.Timeout = this.soapParams.SoapTimeout;
            this.Login();
        }

        /// <summary>
        /// Copies the thread's current culture into its UI culture and returns the text unchanged.
        /// On an exception it logs and still returns the text.
        /// </summary>
        protected static string GetLocalized(string orig)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                return orig;
            }
            catch (Exception)
            {
                s_log_lazy.Value.LogError("TorlelinTypedOperator.GetLocalized(): Exception caught wing orig = '{0}'", orig);
                return orig;
            }
        }

        /// <summary>
        /// Maps a color-mode name to its resource key; names not listed give the literal "Unknown".
        /// </summary>
        public string GetColorResourceKey(string status)
        {
            switch (status)
            {
                case "AUTO_COLOR":
                    return "job_cm_auto";
                case "AUTO_COLOR_BLACK_AND_WHITE":
                    return "job_cm_auto_mono";
                case "AUTO_COLOR_GRAYSCALE":
                    return "job_cm_auto_gray";
                case "BLACK_AND_WHITE":
                    return "job_cm_mono";
                case "FULL_COLOR":
                    return "job_cm_full";
                case "GRAYSCALE":
                    return "job_cm_gray";
                case "MIXED":
                    return "job_cm_mixed";
                case "ONE_WAY_COLOR":
                    return "job_cm_single";
                case "TWO_WAY_COLOR":
                    return "job_cm_two";
            }

            return "Unknown";
        }

        /// <summary>
        /// Maps a job result name to a status key; LOST and any unlisted name both give
        /// job_code_other.
        /// </summary>
        public string GetStatusResourceKey(string result)
        {
            switch (result)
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
            }

            return "job_code_other";
        }

        /// <summary>
        /// Only the two port names have display text; any other value, null included, gives an
        /// empty string.
        /// </summary>
        public string GetPortDisplayName(string port)
        {
            switch (port)
            {
                case "PORT_1":
                    return "Port 1";
                case "PORT_2":
                    return "Port 2";
            }

            return string.Empty;
        }

        /// <summary>
        /// FTP and SMB share the job_type_smb key, and unlisted names fall back to
        /// job_type_unknown, the same as UNKNOWN.
        /// </summary>
        public string GetDestinationResourceKey(string type)
        {
            switch (type)
            {
                case "EMAIL_ADDRESS":
                    return "job_type_email";
                case "FAX_NUMBER":
                    return "job_type_fax";
                case "FTP":
                    return "job_type_smb";
                case "HOST_NAME":
                    return "job_type_capture";
                case "IFAX_ADDRESS":
                    return "job_type_internet_fax";
                case "SMB":
                    return "job_type_smb";
                case "UNKNOWN":
                    return "job_type_unknown";
            }

            return "job_type_unknown";
        }

        /// <summary>
        /// Adds 1900 to the year and 1 to the month, so a year field of 100 and a month field of 0
        /// give year 2000, month 1. The text uses the current culture's default format. Fields out
        /// of range make the DateTime constructor throw.
        /// </summary>
        public string FormatDateTime(DATE_TIME_ENTRY datetimeEntry)
        {
            DateTime date = new DateTime(datetimeEntry.year + 1900, datetimeEntry.month + 1, datetimeEntry.day, datetimeEntry.hour, datetimeEntry.minute, datetimeEntry.second);

            return date.ToString();
        }

        /// <summary>
        /// Looks the code up in the per-model table for this list type. It first collapses whole
        /// ranges to one key: 20100-20199, 50100-50199, 50200-50299 and 60300-60399 each map to
        /// their lowest value, so 50217 is looked up as 50200.
        /// </summary>
        public string GetJobStatus(int jobStatus)
        {
            s_log_lazy.Value.LogInformation("TorlelinTypedOperator.GetJobStatus(): Key = {0}", jobStatus);
            s_log_lazy.Value.LogInformation("TorlelinTypedOperator.GetJobStatus(): modelName = {0}", this.modelName);
            s_log_lazy.Value.LogInformation("TorlelinTypedOperator.GetJobStatus(): jobType = {0}", this.jobListType);

            Dictionary<int, string> statusDic = modelGroupHandler.GetJobStatuses(this.modelName, this.jobListType);

            int codeKey = jobStatus;
            if (jobStatus >= 20100 && jobStatus <= 20199)
            {
                codeKey = 20100;
            }
            else if (jobStatus >= 50100 && jobStatus <= 50199)
            {
                codeKey = 50100;
            }
            else if (jobStatus >= 50200 && jobStatus <= 50299)
            {
                codeKey = 50200;
            }
            else if (jobStatus >= 60300 && jobStatus <= 60399)
            {
                codeKey = 60300;
            }

            // A code of -1 is found directly but is still logged as unknown. Codes missing from
            // the table fall through to the -1 entry, which every JobModelGroupHandler table
            // contains, so the final lookup does not fail.
            if (statusDic.ContainsKey(codeKey))
            {
                if (codeKey == unknownCode)
                {
                    s_log_lazy.Value.LogError("TorlelinTypedOperator.GetJobStatus(): Unknown Key = {0}", jobStatus);
                    s_log_lazy.Value.LogError("TorlelinTypedOperator.GetJobStatus(): Unknown code = {0}", codeKey);
                }
                return statusDic[codeKey];
            }
            s_log_lazy.Value.LogError("TorlelinTypedOperator.GetJobStatus(): Unknown Key = {0}", jobStatus);
            s_log_lazy.Value.LogError("TorlelinTypedOperator.GetJobStatus(): Unknown code = {0}", codeKey);
            return statusDic[unknownCode];
        }

        /// <summary>
        /// Maps a job type name to its resource key. APPLICATION shares job_type_capture with
        /// HOST_NAME, FTP and SMB share job_type_smb, and unlisted names give job_type_unknown.
        /// </summary>
        public string GetJobTypeResourceKey(string type)
        {
            switch (type)
            {
                case "APPLICATION":
                    return "job_type_capture";
                case "BOX":
                    return "job_type_box";
                case "COPY":
                    return "job_type_copy";
                case "COPY_BOX_DOCUMENTS":
                    return "job_type_copy_box_documents";
                case "EMAIL":
                    return "job_type_email";
                case "EXTRA_MEDIA":
                    return "job_type_extra_media";
                case "FAX":
                    return "job_type_fax";
                case "FTP":
                    return "job_type_smb";
                case "IFAX":
                    return "job_type_internet_fax";
                case "JOIN_BOX_DOCUMENTS":
                    return "job_type_join_box_documents";
                case "MULTI":
                    return "job_type_multi_sending";
                case "PRINTER":
                    return "job_type_printer";
                case "REPORT":
                    return "job_type_report";
                case "SCAN":
                    return "job_type_scanner";
                case "SMB":
                    return "job_type_smb";
                case "FAX_SERVER":
                    return "job_type_fax_server";
                case "CLOUD_PRINT":
                    return "job_type_cloud_print";
                case "CLOUD_SEND":
                    return "job_type_cloud_send";
                case "UNKNOWN":
                    return "job_type_unknown";
            }

            return "job_type_unknown";
        }
    }
}
