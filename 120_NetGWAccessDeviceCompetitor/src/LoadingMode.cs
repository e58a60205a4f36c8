/*
 * Defines three loading strategies as enum values: Eager, Lazy and LazyExpanding.
 */
namespace NetGW.AccessDevice.Competitor
{
    public enum LoadingMode
    {
        Eager,
        Lazy,
        LazyExpanding
    }
}
