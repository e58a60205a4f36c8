namespace OBROVIK.Utility.DomainModel.Analytics
{
    /// <summary>
    /// What identifies this installation to the analytics tracking. No caller reads or sets a member of it, so none is declared here.
    /// </summary>
    public class ApplicationTrackingInformation
    {
    }
}
