using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Common.Model;
using OBROVIK.Worker.Base.Model.Worker;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.ReportsDispatcher;
using OBROVIK.Worker.Base.ReportsDispatcher.Abstract;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Base.Service;
using OBROVIK.Worker.Manager;

namespace OBROVIK.Worker.Base.Controllers
{
    /// <summary>
    /// Base of the controllers of services that execute task operations. The task manager posts an
    /// operation to <see cref="WorkerRoutes.ExecuteOperation"/>; it waits in the request container
    /// until a slot is free, then runs in <see cref="ExecuteRequestedOperation"/> (or its async
    /// variant) while progress and the result go back to the task manager.
    /// </summary>
    /// <typeparam name="T">The concrete controller (for its logger category).</typeparam>
    public abstract class WorkerDependendController<T> : Controller where T : WorkerDependendController<T>
    {
        /// <summary>The controller logger.</summary>
        protected readonly ILogger<T> logger;

        private readonly IRequestContainer requestContainer;
        private IReportsDispatcher reportsDispatcher;

        /// <summary>
        /// Initializes the controller with the container holding the accepted operations.
        /// </summary>
        protected WorkerDependendController(IRequestContainer requestContainer, ILogger<T> logger)
        {
            this.requestContainer = requestContainer;
            this.logger = logger;
        }

        /// <summary>
        /// Where progress and results are sent; the task manager unless set otherwise.
        /// </summary>
        protected IReportsDispatcher ReportsDispatcher
        {
            get { return reportsDispatcher ??= new TaskManagerReportsDispatcher(); }
            set { reportsDispatcher = value; }
        }

        /// <summary>
        /// The service of type TService from the program's container.
        /// </summary>
        protected TService GetServiceProvider<TService>() where TService : class
        {
            return IoC.Instance().Get<TService>();
        }

        /// <summary>
        /// The language the caller's lists are localized and sorted in: the first entry of the
        /// Accept-Language header, without its quality suffix ("de-DE,en;q=0.8" gives "de-DE").
        /// </summary>
        protected string GetCustomizationId()
        {
            var header = HttpContext?.Request?.Headers["Accept-Language"].ToString();
            return header?.Split(',').FirstOrDefault()?.Split(';').FirstOrDefault()?.Trim();
        }

        /// <summary>
        /// Answers with what the reading gives: 200 with the value, or 204 when it gives null.
        /// </summary>
        protected Task<IActionResult> GetResult<TResult>(Func<TResult> read)
        {
            var value = read();
            return Task.FromResult<IActionResult>(value == null ? NoContent() : new ObjectResult(value));
        }

        /// <summary>
        /// Answers 200 with the value the call gives, whatever it is; a caller may change the
        /// status of the ObjectResult afterwards.
        /// </summary>
        protected Task<IActionResult> Get<TResult>(Func<TResult> call)
        {
            return Task.FromResult<IActionResult>(new ObjectResult(call()) { StatusCode = StatusCodes.Status200OK });
        }

        /// <summary>
        /// Answers a result that is not paged: 204 when it is null or an empty collection, else
        /// 200 with the value.
        /// </summary>
        protected IActionResult NoPageResult(object value)
        {
            if (value == null || (value is System.Collections.IEnumerable items && !(value is string) && !items.GetEnumerator().MoveNext()))
            {
                return NoContent();
            }

            return Ok(value);
        }

        /// <summary>
        /// Accepts an operation from the task manager. It runs in the background; 202 means it is
        /// queued, its progress and result are posted back to the task manager.
        /// </summary>
        [HttpPost]
        [Route(WorkerRoutes.ExecuteOperation)]
        public IActionResult ExecuteOperation([FromBody] ExecuteOperationRequest request)
        {
            if (request?.Operation == null)
                return BadRequest();

            var operation = request.Operation;
            var executor = new OperationExecutor(ReportsDispatcher, logger);
            requestContainer.Add(new WorkerRequest
            {
                Operation = operation,
                Priority = request.Priority,
                Execute = async () =>
                {
                    // Operations accepted while the process is still starting wait for the engine.
                    await ServiceRequestWorkerManager.Instance.WaitUntilRunning(CancellationToken.None).ConfigureAwait(false);
                    await executor.Execute(operation, ExecuteRequestedOperationAsync).ConfigureAwait(false);
                }
            });
            logger?.LogDebug("ExecuteOperation() accepted operation {0} of task {1}: {2}, target {3}",
                operation.OperationId, operation.TaskId, operation.OperationType, operation.Target);
            return Accepted();
        }

        /// <summary>
        /// Executes one operation. Controllers override this or <see cref="ExecuteRequestedOperationAsync"/>;
        /// the base reports the operation type as not supported.
        /// </summary>
        protected virtual OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails,
            OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            logger?.LogWarning("ExecuteRequestedOperation(): operation type {0} is not handled by {1}",
                operationDetails.OperationType, typeof(T).Name);
            return TaskResultHelper.GetInvalidOperationType();
        }

        /// <summary>
        /// Executes one operation asynchronously. The base runs <see cref="ExecuteRequestedOperation"/>.
        /// </summary>
        protected virtual Task<OperationExecutionResult> ExecuteRequestedOperationAsync(OperationDetails operationDetails,
            OperationProgressUpdateAsyncCallback operationProgressUpdateCallback)
        {
            return Task.Run(() => ExecuteRequestedOperation(operationDetails,
                progress => operationProgressUpdateCallback(progress).GetAwaiter().GetResult()));
        }
    }
}
