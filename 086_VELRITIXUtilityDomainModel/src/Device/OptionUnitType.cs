namespace VELRITIX.Utility.DomainModel.Device;

public enum OptionUnitType
{
    /// <summary>
    /// Values start at 1, so 0 is not a valid unit type.
    /// </summary>
    Input = 1,
    Output,
    Scanner,
    // Members the callers use.
    FinisherUnit = 4,
    FixedUnit = 5,
    OutputSubunit = 6
}
