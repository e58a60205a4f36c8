/*
 * One setup step: yields next and previous TStep, validates a TModel into Reasons, processes it,
 * and builds a SetupResponse.
 */
using NetGW.Utility.DomainModel.GWSetup;
using NetGW.Utility.DomainModel.GWSetup.Enum;

namespace NetGW.Service.Gateway.GWSetup.Step.Abstract
{
    public interface IStep<TStep, TModel>
    {
        TStep NextStep();

        TStep PrevStep();

        void Process(TModel model);

        Reasons Validate(TModel model, Steps step);

        SetupResponse GetResponse();
    }
}
