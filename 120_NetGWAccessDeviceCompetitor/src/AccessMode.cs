/*
 * Defines three access orders as enum values: FIFO, LIFO and Circular.
 */
namespace NetGW.AccessDevice.Competitor
{
    public enum AccessMode
    {
        FIFO,
        LIFO,
        Circular
    }
}
