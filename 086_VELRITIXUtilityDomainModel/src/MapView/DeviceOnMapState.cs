namespace VELRITIX.Utility.DomainModel.MapView
{
    /// <summary>
    /// Where a device stands with respect to a map. No stored data fixes the numbers; they were
    /// chosen in sequence.
    /// </summary>
    public enum DeviceOnMapState
    {
        NotPlaced,
        Placed,
        PlacedOnOtherMap
    }
}
