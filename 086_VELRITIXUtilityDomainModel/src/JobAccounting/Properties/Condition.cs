/*
 * How conditions combine; OR is 0, so it is the default.
 */
namespace VELRITIX.Utility.DomainModel.JobAccounting.Properties
{
    public enum Condition
    {
        OR = 0,
        AND = 1
    }
}
