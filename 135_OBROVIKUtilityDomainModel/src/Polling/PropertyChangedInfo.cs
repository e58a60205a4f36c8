namespace OBROVIK.Utility.DomainModel.Polling
{
    /// <summary>
    /// PropertyChangedInfo.
    /// </summary>
    public class PropertyChangedInfo
    {
    }
}
