namespace OBROVIK.Utility.DomainModel.Event
{
    /// <summary>
    /// ApplicationEvent.
    /// </summary>
    public class ApplicationEvent
    {
    }
}
