namespace VELRITIX.Analytics.DataModel.Task.Enums
{
    /// <summary>
    /// Starts at 1, so a default (0) value is not a named status.
    /// </summary>
    public enum CompletionStatus
    {
        Success = 1,
        PartialSuccess,
        CompleteFailure,
        // The names 030's processor (Fail, Incomplete) and 028's converter (Finished, Terminated,
        // Canceled) give the same three statuses: all devices done, none done, some done.
        Fail = CompleteFailure,
        Incomplete = PartialSuccess,
        Finished = Success,
        Terminated = CompleteFailure,
        Canceled = PartialSuccess
    }
}
