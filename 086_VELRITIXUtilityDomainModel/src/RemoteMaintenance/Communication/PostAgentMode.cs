namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

/// <summary>
/// Explicit numbers keep each mode's value fixed if members are reordered.
/// </summary>
public enum PostAgentMode
{
    UpdateOnly = 0,
    Delete = 1,
    // Members the callers use.
    BackOff = 2,
    Unregist = 3
}
