namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Id of a built-in device-list view; the data layer binds the values as view ids (view_id IN (@viewIds)).
    /// No caller names a member and no stored data fixes one, so none is declared here.
    /// </summary>
    public enum BasicListViewValue
    {
    }
}
