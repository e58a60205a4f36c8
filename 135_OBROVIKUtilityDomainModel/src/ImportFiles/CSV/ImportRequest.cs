namespace OBROVIK.Utility.DomainModel.ImportFiles.CSV
{
    /// <summary>
    /// ImportRequest.
    /// </summary>
    public class ImportRequest
    {
    }
}
