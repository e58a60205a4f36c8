/*
 * Records the outcome of an operation as a Result plus a Reason, starting as NoResult with Reason
 * None. Each Set method overwrites both together, so the pair always comes from a single call and
 * the last call wins. IsSuccess and IsFailed read only Result, so Cancelled and NoResult leave
 * both false. DeviceStatus is written only by SetDeviceStatusError and is never cleared by the
 * other setters.
 */
namespace VELRITIX.AccessDevice.OptionalFunctionsController.Data
{
    /// <summary>  </summary>
    public sealed class ResultObject
    {
        /// <summary> Constructor accesor </summary>
        public ResultObject()
        {
            SetNone();
        }

        /// <summary> Property accessor </summary>
        public Result Result { get; private set; }

        /// <summary> Property accessor </summary>
        public Reason Reason { get; private set; }

        /// <summary> Property accessor </summary>
        public string DeviceStatus { get; private set; }

        /// <summary> </summary>
        public bool IsSuccess
        {
            get { return this.Result == Result.Success; }
        }

        /// <summary> </summary>
        public bool IsFailed
        {
            get { return this.Result == Result.Failed; }
        }

        /// <summary>
        /// </summary>
        public void SetCancelState()
        {
            // Cancelled is its own Result rather than Failed, so IsFailed stays false after a
            // cancel.
            this.Result = Result.Cancelled;
            this.Reason = Reason.Cancel;
        }

        /// <summary>
        /// </summary>
        /// <param name="deviceStatus"></param>
        public void SetDeviceStatusError(string deviceStatus)
        {
            // Sets the failure in the same call as the status text, so Reason and DeviceStatus
            // agree.
            this.Result = Result.Failed;
            this.Reason = Reason.DeviceStatusError;
            // This value survives any later Set call, so read it only while Reason is
            // DeviceStatusError.
            DeviceStatus = deviceStatus;
        }

        /// <summary> </summary>
        public void SetSuccess()
        {
            this.Result = Result.Success;
            this.Reason = Reason.None;
        }

        /// <summary> </summary>
        public void SetUnknown()
        {
            this.Result = Result.Failed;
            this.Reason = Reason.Unknown;
        }

        /// <summary> </summary>
        public void SetNone()
        {
            // This is also the constructor's starting state; it resets Result and Reason but
            // leaves any earlier DeviceStatus in place.
            this.Result = Result.NoResult;
            this.Reason = Reason.None;
        }

        /// <summary> </summary>
        public void SetAuthenticationError()
        {
            this.Result = Result.Failed;
            this.Reason = Reason.AuthenticationError;
        }

        /// <summary> </summary>
        public void SetCommunicationError()
        {
            this.Result = Result.Failed;
            this.Reason = Reason.CommunicationError;
        }

        public void SetTrialModeNotSupportedError()
        {
            this.Result = Result.Failed;
            this.Reason = Reason.TrialModeNotSupportedError;
        }

        /// <summary> </summary>
        public void SetTimeoutError()
        {
            this.Result = Result.Failed;
            this.Reason = Reason.Timeout;
        }

        /// <summary> </summary>
        public void SetFailEnhancedWSDoverSSL()
        {
            this.Result = Result.Failed;
            this.Reason = Reason.FailedToSendDataWithEnhancedWSDoverSSL;
        }

        /// <summary> </summary>
        public void SetInvalidLicenseKeyError()
        {
            this.Result = Result.Failed;
            this.Reason = Reason.InvalidLicenseKey;
        }

        /// <summary> </summary>
        public void SetNotSupportedError()
        {
            this.Result = Result.Failed;
            this.Reason = Reason.NotSupportedError;
        }

        /// <summary> </summary>
        public void SetAlreadyActivated()
        {
            this.Result = Result.Failed;
            this.Reason = Reason.AlreadyActivated;
        }

        /// <summary> </summary>
        public void SetNoMoreTrialIsRemained()
        {
            this.Result = Result.Failed;
            this.Reason = Reason.NoMoreTrialIsRemained;
        }

        /// <summary>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Joins the two parts with a semicolon and a space; if both are enums, after
            // SetTimeoutError this gives "Failed; Timeout".
            return string.Format(@"{0}; {1}", this.Result, this.Reason);
        }

    }
}
