/*
 * Three period lengths, with byte values 0, 1 and 2 in declared order.
 */
namespace VELRITIX.Service.TonerReplacementPrediction.Components;
public enum Frequency : byte
{
    Weekly,
    Monthly,
    Yearly
}
