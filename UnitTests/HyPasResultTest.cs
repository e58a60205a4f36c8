/*
 * Checks how the operation result builder reports a HyPAS deactivate task. The task's parameters
 * go in as JSON, and a failed result must list one Deactivate sub-operation for each application,
 * in the order given. A failed HyPasResult whose reason is a connection problem must map to the
 * status info of the same name. Each test installs its own logging container in the static IoC
 * before it uses the builder.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using NUnit.Framework;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using OperationStatusMapping;
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.Utility.DomainModel.HyPASApplications;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// 100's result builder on a deactivate task as 073 schedules it (HyPasDeactivate): each
    /// application of the task's parameters gets its own sub-operation in the result.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class HyPasResultTest
    {
        [Test]
        public void AFailedDeactivateReportsEachApplication()
        {
            // The static IoC is shared by the whole process, and the fixture is NonParallelizable,
            // so one test's container cannot replace another's while that test is running.
            var services = new ServiceCollection();
            services.AddLogging();
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));
            // The parameters are passed as the serialized JSON string that a task carries, so the
            // builder has to parse them back into the two applications.
            var parameters = JsonConvert.SerializeObject(new DeactivateParameters(new[]
            {
                new DeactivateHypasApplication { ApplicationName = "first", ApplicationVersion = "1.0" },
                new DeactivateHypasApplication { ApplicationName = "second", ApplicationVersion = "2.0" },
            }));
            // Only the status is set here; the assertions read OperationOutputResult after the
            // builder has filled it in.
            var result = new OperationExecutionResult { Status = OperationExecutionStatus.Failed };

            new OperationResultBuilder().ApplyOperation(result, OperationType.HyPasDeactivate, parameters);

            // If the builder stored any other output type, this cast would throw and the test
            // would fail.
            var subOperations = ((OperationDetailedJSONResult)result.OperationOutputResult).SubOperation;
            // The comparison is ordered: the sub-operations must follow the applications' order in
            // the parameters.
            Assert.That(subOperations.Select(s => s.Name), Is.EqualTo(new[] { "first", "second" }));
            Assert.That(subOperations.Select(s => s.Type), Is.All.EqualTo(SubOperationType.Deactivate));
        }

        [Test]
        public void ADeviceConnectionProblemIsReportedAsSuch()
        {
            var services = new ServiceCollection();
            services.AddLogging();
            IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

            // The application name and version are passed along, but only the HyPasResult's reason
            // is checked against the resulting StatusInfo.
            var result = new OperationResultBuilder().BuildFromHyPasResult(
                new HyPasResult { Result = Result.Failed, Reason = Reason.AbConnectionProblem }, SubOperationType.Deactivate, "first", "1.0");

            Assert.That(result.StatusInfo, Is.EqualTo(OperationStatusInfo.AbConnectionProblem));
        }
    }
}
