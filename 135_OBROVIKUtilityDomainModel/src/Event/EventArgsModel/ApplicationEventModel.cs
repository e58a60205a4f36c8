namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// ApplicationEventModel.
    /// </summary>
    public class ApplicationEventModel
    {
    }
}
