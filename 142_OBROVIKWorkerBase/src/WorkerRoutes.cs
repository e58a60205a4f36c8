namespace OBROVIK.Worker.Base
{
    /// <summary>
    /// Routes every worker controller offers below its own service route.
    /// </summary>
    public static class WorkerRoutes
    {
        /// <summary>
        /// The task manager posts an operation to execute here.
        /// </summary>
        public const string ExecuteOperation = "worker/operations";

        /// <summary>
        /// Builds the full address of <see cref="ExecuteOperation"/> on a service endpoint.
        /// </summary>
        public static string GetExecuteOperationRoute(string serviceEndpoint)
        {
            return $"{serviceEndpoint.TrimEnd('/')}/{ExecuteOperation}";
        }
    }
}
