namespace OBROVIK.Utility.DomainModel.Clustering
{
    /// <summary>
    /// DownloadInstanceLogsRequest.
    /// </summary>
    public class DownloadInstanceLogsRequest
    {
    }
}
