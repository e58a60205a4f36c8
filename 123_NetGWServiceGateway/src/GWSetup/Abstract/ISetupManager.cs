/*
 * Setup-flow contract: checks and marks completion, resets, records registering or a registration
 * error with optional Reasons, and moves between steps, returning SetupResponse.
 */
using NetGW.Utility.DomainModel.GWSetup;
using NetGW.Utility.DomainModel.GWSetup.Enum;

namespace NetGW.Service.Gateway.GWSetup.Abstract
{
    public interface ISetupManager
    {
        bool IsSetupFinished();

        void Reset();

        void Finished();

        void Registering();

        SetupResponse GoBack();

        SetupResponse GoNext(StepModel model, Steps step);

        public SetupResponse GetCurrentStep();

        public void Resetting();

        void RegistrationError(Reasons? reason = null);
    }
}
