namespace OBROVIK.Worker.Base.Models
{
    /// <summary>
    /// Outcome of an operation executed by a worker. Names that mean the same outcome share one
    /// value: 0 succeeded, 1 succeeded with warnings or partial errors, 2 failed, 3 skipped,
    /// 4 still pending.
    /// </summary>
    public enum OperationExecutionStatus
    {
        Success = 0,
        Successful = 0,
        Successfull = 0,
        Succeed = 0,
        SUCCEEDED = 0,
        Ok = 0,
        OkDone = 0,
        Completed = 0,
        Executed = 0,
        Finished = 0,
        FinishWithNoError = 0,
        Info = 0,

        Completed_with_warnings = 1,
        CompletedWithError = 1,
        FinishWithError = 1,
        OperationFinishWithError = 1,

        Failed = 2,
        FAILED = 2,
        Fail = 2,
        Failure = 2,
        Error = 2,
        ExecutionFailed = 2,
        FatalError = 2,

        Skipped = 3,
        Ignored = 3,

        Pending = 4
    }
}
