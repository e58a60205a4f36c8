namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Kind of a device-list view, stored as the view_type column. Default, Static and Dynamic take
    /// the numbers of AccountViewType; no stored data fixes the others, chosen in sequence. The
    /// callers name some kinds twice: the default view is the all-devices view (All,
    /// DefaultResources), the deleted-devices view is the recycle bin (Deleted, Recycle), and the
    /// data access layer says DynamicView and StaticView; those names are aliases of the same values.
    /// </summary>
    public enum ViewType
    {
        Default = 1,
        Static = 2,
        Dynamic = 3,
        DeletedDevices = 4,
        NotAssigned = 5,
        All = Default,
        DefaultResources = Default,
        StaticView = Static,
        DynamicView = Dynamic,
        Deleted = DeletedDevices,
        Recycle = DeletedDevices,
        // Members the callers use.
        FreePlacement = 6,
        // Member the first-commit tests name.
        Export = 7
    }
}
