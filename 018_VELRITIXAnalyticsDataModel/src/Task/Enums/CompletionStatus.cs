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
        // Members the callers use.
        Finished,
        Terminated,
        Canceled,
        Fail = CompleteFailure,
        Incomplete = PartialSuccess
    }
}
