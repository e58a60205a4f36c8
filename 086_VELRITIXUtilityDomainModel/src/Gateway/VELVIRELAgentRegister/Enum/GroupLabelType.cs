/*
 * Group label levels, implicitly numbered RHQ 0 to GENERIC 4.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    public enum GroupLabelType
    {
        RHQ,
        SC,
        DEALER,
        CUSTOMER,
        GENERIC
    }
}
