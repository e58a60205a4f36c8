/*
 * Import states; Refreshed is 0, so an unset status reads Refreshed.
 */
namespace VELRITIX.Utility.DomainModel.ImportMinezo
{
    public enum Status
    {
        Refreshed = 0,
        Imported = 1,
        // Members the callers use.
        FINISHED = 2,
        None = 3,
        Waiting = 4
    }
}
